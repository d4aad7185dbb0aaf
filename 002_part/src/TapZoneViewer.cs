/*
 * Blinks this object's MeshRenderer, toggling it once a second while untouched. SetTouch(false)
 * hides it and stops the blinking; SetTouch(true) restarts the one-second timer.
 */
using UnityEngine;

//******************************
// This script used for viewer TapZone
//******************************

public class TapZoneViewer : MonoBehaviour {

	MeshRenderer render = null;

	[HideInInspector]
	public bool IsTouch = false;


	float startViewerTime = 0.0f;
	
	void Start()
	{
		render = GetComponent<MeshRenderer>();

	}

	void Update()
	{
		if( !IsTouch && startViewerTime + 1.0f <= Time.time )
		{
			render.enabled = !render.enabled;
			startViewerTime = Time.time;
		}
	}

	public void SetTouch( bool enable )
	{
		if( !enable )
		{
			render.enabled = false;
			IsTouch = true;
		}
		else
		{
			startViewerTime = Time.time;
			IsTouch = false;
		}
	}

}
