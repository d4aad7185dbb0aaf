/*
 * Serializable bundle of size, text, image, content and style that UIBase elements read.
 */
using System;
using UnityEngine;


	[Serializable]
	public  class UIData {

	public Vector2 ManualSize;
	public string Text;
	public Texture  Image;
	public GUIContent Content;
	public GUIStyle Style;

	}
