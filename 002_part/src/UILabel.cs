/*
 * Draws the image as a label when UI_Data has one, otherwise its non-empty text in its style.
 */
using UnityEngine;


public class UILabel : UIBase {

	protected override void CheckElement () {
          if(UI_Data!=null){
                   if (UI_Data.Image)
                     GUI.Label(RectElement,UI_Data.Image);
                    else if (UI_Data.Text!=string.Empty)
                      GUI.Label(RectElement,UI_Data.Text,UI_Data.Style);
          }
	
	}
}
