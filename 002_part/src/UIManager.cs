/*
 * Keeps the static, depth-sorted list of UIBase elements and draws them each OnGUI pass from
 * lowest to highest key. OnEnable publishes this component as instance, takes its Camera as
 * UICamera and stores the target aspect ratio. Elements call GetScale and GetRatio to fit the
 * screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public  class UIManager : MonoBehaviour {

    public static UIManager instance;

	 public  static SortedList<float, UIBase> GUIElements =  new SortedList<float, UIBase>();
	 public static Camera UICamera;
 
   	public Vector2 TargetResolution;


	[HideInInspector]
	public float ratio;


	void OnGUI () {
       
 	    if(GUIElements.Count>0){
                // A copy, since a pressed button may show or hide elements, which changes the list.
                foreach(KeyValuePair<float, UIBase> item  in  new List<KeyValuePair<float, UIBase>>(GUIElements))
		               item.Value.Check();     
    }

	}

   void OnEnable()
    {
	    instance=this;
		UICamera=GetComponent<Camera>();
		ratio=TargetResolution.x/TargetResolution.y;

     }

	public 	float GetScale(){
           // Example: a 1280 target width on a 1920-wide screen gives 1.5.
           return (float)Screen.width/TargetResolution.x;
        }

    public float GetRatio(){
        return ratio;
    }
 
 public static void AddGuiElement(float depth, UIBase element){
	
	 AddElement( depth, element);
		
	}

	/// <summary>
	/// Same duplicate-key retry as in UIBase: a taken depth moves up by 0.01 until it fits.
	/// </summary>
	public static void  AddElement( float depth, UIBase element){
       try{
		   GUIElements.Add(depth,element);
                 }catch(System.Exception){
                  depth+=0.01f;
                  AddElement(depth, element);
                 }
	}
 

	public static void RemoveGuiElement(int index){ 
               GUIElements.RemoveAt(index);	
		}

}
