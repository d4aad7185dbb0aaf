using UnityEngine;
using System;

[Serializable]
public class SeaMoving : MonoBehaviour
{
	public Vector3 first_pos;
	public float offset;

	public SeaMoving()
	{
		offset = 1.0F;
	}

	public virtual void Start()
	{
		first_pos = gameObject.transform.position;
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
		if (transform.position.y <= first_pos.y - 2.0F)
		{
			offset = 0.015F;
		}
		
		// Position starts at first_pos.y, so this turns the first step downward; the surface then
		// falls 2 units and rises back, about 134 fixed steps each way.
		if (transform.position.y >= first_pos.y)
		{
			offset = -0.015F;
		}
		
		// Get a copy of the current position.
		Vector3 tempVector = transform.position;
		// Change the component in the copy.
		tempVector.y = transform.position.y + offset;
		// Apply the copy to the transform to change position on map.
		transform.position = tempVector;
	}

	public virtual void Main()
	{
	}
}
