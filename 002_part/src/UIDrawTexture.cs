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
	
	 // A resize happens only when the width differs from the screen width, so the height is not
	 // kept in step if only the height changes.
	 if(sizeSate==SizeSate.FullScreen){
	    if(RectElement.width !=Screen.width ){
	         RectElement.width=Screen.width;
	        RectElement.height=Screen.height;
	      }
	 }else if (sizeSate==SizeSate.Width){
	     if(RectElement.width !=Screen.width ){
	         RectElement.width=Screen.width;
	         // This keeps a 3:4 portrait shape. A width of 720 gives a height of 960.
	         RectElement.height=Screen.width*4/3f;
	      }
	 }else if (sizeSate==SizeSate.Height){
        if(RectElement.width !=Screen.width )	{
	         RectElement.height= Screen.height;
	         RectElement.width=Screen.height*3/4f;
	      }
	 }
	
	    if(UI_Data!=null)
		   GUI.DrawTexture(RectElement,UI_Data.Image);
	}
}
