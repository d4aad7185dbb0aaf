using UnityEngine;

public class UIPanel : MonoBehaviour {
    

	public enum ConsideYReposition{
	  None,
	  Left,
	  Right,
	  Top,
	  Down,
	  VCenter
	}

	public ConsideYReposition consideYReposition;

	void Start(){
		switch(consideYReposition){
		  case ConsideYReposition.Left: break;
		  case ConsideYReposition.Right: break;
		  case ConsideYReposition.Top: break;
		  case ConsideYReposition.Down: 
			if(UIManager.instance){
			float r_delta= UIManager.instance.GetRatio();
			float s_delta=(float)Screen.width/(float)Screen.height;

			// A screen of 1.5 against a target of 1.33 gives a delta of about 0.17, which raises y
			// by about 47 units.
			float ui_delta=s_delta-r_delta;
				
				transform.localPosition=new Vector3(transform.localPosition.x, transform.localPosition.y+ui_delta*280,transform.localPosition.z);
				}
			break;
		  case ConsideYReposition.VCenter:
			if(UIManager.instance){
			float r_delta= UIManager.instance.GetRatio();
			float s_delta=(float)Screen.width/(float)Screen.height;

			// Half the ratio difference, scaled by 100. The same 1.5 against 1.33 gives about 8
			// units.
			float ui_delta=(s_delta-r_delta)/2;
				
				transform.localPosition=new Vector3(transform.localPosition.x, transform.localPosition.y+ui_delta*100,transform.localPosition.z);	
			}
			break;
			
        }

	}
	
	 /// <summary>
	 /// Whether the input position (pixels, origin bottom left) falls in the rect that the panel's own
	 /// UI element is drawn in, read in GUI space as a GUI button's click is.
	 /// </summary>
	 public bool ClickIsContains(Vector3 inputPosition){
	     UIBase element=GetComponent<UIBase>();
	     return element!=null && element.RectElement.Contains(new Vector2(inputPosition.x, Screen.height-inputPosition.y));
      }

     void CheckUIElements(float scale){
		
	   }

       bool SetYReposition(){

           // True only for Top.
           return  consideYReposition==ConsideYReposition.Top;
    }
   

	
}
