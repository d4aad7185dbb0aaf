// Stand-in for the engine's camera, colliders and physics: an orthographic camera looking along +z
// (its rotation ignored), raycasts against the bounds of active box colliders, and rigidbodies that
// collect forces without any simulation.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = position - transform.position;
			return new Vector3((local.x / halfWidth + 1f) * Screen.width / 2f, (local.y / orthographicSize + 1f) * Screen.height / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x * 2f / Screen.width - 1f) * halfWidth, (position.y * 2f / Screen.height - 1f) * orthographicSize, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public override Bounds bounds
		{
			get { return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z)); }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// What the forces added so far have given; nothing integrates it.
		/// </summary>
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>
		/// The nearest active box collider that the ray enters.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.activeInHierarchy ? go.GetComponent<BoxCollider>() : null;
				float distance;
				if (box != null && box.bounds.IntersectRay(ray, out distance) && distance < nearest)
				{
					nearest = distance;
					hit = new RaycastHit { point = ray.origin + ray.direction * distance, collider = box };
				}
			}
			return hit.collider != null;
		}
	}
}
