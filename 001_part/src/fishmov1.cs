/*
 * Moves the object along its local z axis at one unit per second, scaled by deltaTime so speed
 * ignores frame rate.
 */
using UnityEngine;
using System;

[Serializable]
public class fishmov1 : MonoBehaviour
{
	public fishmov1()
	{
	}

	public virtual void Start()
	{
		Debug.Log(transform.position.z);
   
	}

	public virtual void Update()
	{
		transform.Translate(0, 0, Time.deltaTime);
		// Once world x passes 8, it teleports to a fixed restart point.
		if (transform.position.x > 8)
		{

			transform.position = new Vector3(-7.428637F, 6.4561F, -1.110165F);

		}
	}



	public virtual void Main()
	{
	}
}
