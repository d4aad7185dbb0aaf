/*
 * Moves the object along its local z axis at one unit per second, scaled by deltaTime so speed
 * ignores frame rate.
 */
using UnityEngine;
using System;

[Serializable]
public class fishmov : MonoBehaviour
{
	public fishmov()
	{
	}

	public virtual void Start()
	{
		Debug.Log(transform.position.z);
   
	}

	public virtual void Update()
	{
		transform.Translate(0, 0, Time.deltaTime);
		// Once world x passes -6, it teleports to a fixed restart point.
		if (transform.position.x < -6)
		{
			transform.position = new Vector3(7.155866F, 13.38448F, 0.6835724F);

		}
	}



	public virtual void Main()
	{
	}
}
