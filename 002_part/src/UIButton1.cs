/*
 * Draws a texture button near the bottom centre, twice as large on screens taller than 2000
 * pixels. A click sends SetPress to this object's scripts without needing a receiver. Style's font
 * size is set each frame, but the button draws with no style.
 */
using UnityEngine;

public class UIButton1 : MonoBehaviour
{

    public GUIStyle Style;
    public Texture2D Tex;

    SendMessageOptions messageOptions=SendMessageOptions.DontRequireReceiver;
    

    

    void OnGUI()
    {
        
        if(Screen.height>2000 ){
            Style.fontSize=50;
            if (GUI.Button(new Rect(Screen.width/2-100,Screen.height-150,400,200), Tex,GUIStyle.none))
            {
               Press();
            }

        }else{
             Style.fontSize=25;
              if (GUI.Button(new Rect(Screen.width/2-100,Screen.height-150,200,100), Tex,GUIStyle.none))
            {
               Press();
            }
        }
            
    }

 
    void Press()
    {
        gameObject.SendMessage("SetPress", messageOptions);
    }

}
