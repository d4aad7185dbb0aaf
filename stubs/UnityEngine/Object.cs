// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the engine's fake null after Destroy and Instantiate copying components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public enum SendMessageOptions
	{
		DontRequireReceiver
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name. Unity's Object.ToString appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject clone = source.Clone();
			return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
		}

		/// <summary>
		/// Takes effect at the end of the frame in which the delay runs out.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component component in go.components)
					{
						if (type.IsInstanceOfType(component) && component)
						{
							return component;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing in this stub. Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.activeInHierarchy && go.tag == tag);
		}

		/// <summary>
		/// OnEnable or OnDisable for the object and its descendants whose active state in the
		/// hierarchy changes. Scripts see the object still active in OnDisable, and already active in
		/// OnEnable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			if (value)
			{
				active = true;
			}
			foreach (GameObject go in Engine.objects.FindAll(go => Engine.loaded && go.activeInHierarchy && go.IsWithin(this)))
			{
				foreach (Component component in go.components.ToArray())
				{
					if (value)
					{
						Engine.Enable(component);
					}
					else
					{
						Engine.Disable(component);
					}
				}
			}
			active = value;
		}

		bool IsWithin(GameObject ancestor)
		{
			return ReferenceEquals(this, ancestor) || (transform.parent != null && transform.parent.gameObject.IsWithin(ancestor));
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (Engine.loaded && activeInHierarchy && Engine.objects.Contains(this))
			{
				Engine.Enable(component);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T && component)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}

		/// <summary>
		/// Copies the transform and each component's public fields; references to this object or its
		/// components point to the clone's, and fields of serializable classes are copied, not shared.
		/// </summary>
		internal GameObject Clone()
		{
			// The clone keeps the source's exact name, whereas Unity names it with a "(Clone)"
			// suffix.
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.active = false;
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clone.transform.localScale = transform.localScale;
			Dictionary<object, object> map = new Dictionary<object, object>();
			map[this] = clone;
			map[transform] = clone.transform;
			// Only this object's own components are copied. Unity's Instantiate also clones the
			// child objects under it.
			foreach (Component component in components)
			{
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Component component in components)
			{
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Public fields only. Unity also copies private fields marked
						// SerializeField and skips public ones marked NonSerialized.
						if (field.IsPublic)
						{
							field.SetValue(map[component], CopyValue(field.GetValue(component), map));
						}
					}
				}
			}
			clone.active = active;
			if (Engine.loaded && active)
			{
				foreach (Component copy in clone.components.ToArray())
				{
					Engine.Enable(copy);
				}
			}
			return clone;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (map.ContainsKey(value))
			{
				return map[value];
			}
			if (value is IList && !(value is Object))
			{
				IList list = (IList)value;
				IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
				for (int i = 0; i < list.Count; i++)
				{
					if (copy is Array)
					{
						copy[i] = CopyValue(list[i], map);
					}
					else
					{
						copy.Add(CopyValue(list[i], map));
					}
				}
				return copy;
			}
			if (!(value is Object) && value.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					field.SetValue(copy, CopyValue(field.GetValue(value), map));
				}
				return copy;
			}
			return value;
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				if (!value && gameObject.activeInHierarchy && Engine.loaded)
				{
					Engine.Disable(this);
				}
				isEnabled = value;
				if (value && gameObject.activeInHierarchy && Engine.loaded)
				{
					Engine.Enable(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; the loop resumes it after Update.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, routine = routine };
			if (Engine.Step(coroutine))
			{
				Engine.coroutines.Add(coroutine);
			}
		}
	}

	/// <summary>
	/// The parent passes on only its object's active state: positions stay world positions, and
	/// localPosition is position.
	/// </summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
