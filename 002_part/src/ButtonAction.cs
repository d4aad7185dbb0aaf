/*
 * Stores one of three button roles in a public field set in the Inspector.
 */
using UnityEngine;

public class ButtonAction : MonoBehaviour {

	public enum ButtonInit
	{
		AddGC_Data,
		ListGC_Data,
		FB_PostMessage
	}

	public ButtonInit buttonInit;

	public void SetPress()
	{
	}

}
