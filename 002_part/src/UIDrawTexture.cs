/*
 * Draws UI_Data.Image in the element's rect. First it resizes the rect by sizeSate: full screen,
 * screen width with a 4:3 height, or screen height with a 3:4 width. None keeps the rect as Check
 * computed it.
 */
using UnityEngine;


public class UIDrawTexture : UIBase {

	public enum SizeSate{
	     None,
	     FullScreen,
	     Width,
	     Height
	}
	
	public SizeSate sizeSate;
	protected override void  CheckElement () {
	
	 // A resize happens when either side differs from what the mode sets.
	 if(sizeSate==SizeSate.FullScreen){
	    if(RectElement.width !=Screen.width || RectElement.height !=Screen.height ){
	         RectElement.width=Screen.width;
	        RectElement.height=Screen.height;
	      }
	 }else if (sizeSate==SizeSate.Width){
	     // Example: a screen 720 pixels wide gives a 720x960 rect, whatever its height.
	     if(RectElement.width !=Screen.width || RectElement.height !=Screen.width*4/3f ){
	         RectElement.width=Screen.width;
	         RectElement.height=Screen.width*4/3f;
	      }
	 }else if (sizeSate==SizeSate.Height){
        if(RectElement.height !=Screen.height || RectElement.width !=Screen.height*3/4f )	{
	         RectElement.height= Screen.height;
	         RectElement.width=Screen.height*3/4f;
	      }
	 }
	
	    if(UI_Data!=null)
		   GUI.DrawTexture(RectElement,UI_Data.Image);
	}
}
