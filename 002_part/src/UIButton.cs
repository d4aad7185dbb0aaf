/*
 * Draws a GUI button in the element's rect only when UI_Data has a normal background texture. On a
 * click it sends SetPress to the object's scripts, with no error if none handles it.
 */
using UnityEngine;


       
public class UIButton : UIBase {

    SendMessageOptions messageOptions=SendMessageOptions.DontRequireReceiver;
    
	protected override void CheckElement () {

         if(UI_Data!=null){
             if (UI_Data.Style.normal.background)
              if (GUI.Button(RectElement,UI_Data.Text,UI_Data.Style)){
                   Press();
             }
         }

	
	}
	 void Press()
    {
	   gameObject.SendMessage("SetPress", messageOptions);
    }


    
    

}
