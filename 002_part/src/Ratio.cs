/*
 * At start, moves this object two units back on local z for screens at most 640 pixels tall, and
 * forward for 1500 or more.
 */
using UnityEngine;

public class Ratio : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if( Screen.height <= 640 )
		{
			transform.localPosition = new Vector3( transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 2.0f );
		}
		else if( Screen.height >= 1500 )
		{
			transform.localPosition = new Vector3( transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + 2.0f );
		}
	}
}
