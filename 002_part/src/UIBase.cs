/*
 * Base for immediate-mode GUI elements that UIManager draws in depth order. On enable an element
 * records its start position and font size once, works out its screen rect and registers in
 * UIManager.GUIElements, keyed by its depth. On disable it removes itself. Start scales its size
 * and font by screen width over target width and shifts its position for aspect ratio. On each
 * OnGUI pass UIManager calls Check, which recomputes the rect from the camera before the
 * subclass's CheckElement draws it.
 */
using UnityEngine;

public abstract  class  UIBase : MonoBehaviour {



    public enum RectIdentification{//аспознавание Rect
     Automatic,
    Manual
    }
    float Depth;
    Vector3 pos;
    Rect rect=new Rect(0,0,0,0);
    [HideInInspector]
    public Rect RectElement;

    Vector2 elementSize;
    Vector3 startPosition;
    int startFontSize;
    bool init;
    bool initSize;
   
    
    
  
    public UIData UI_Data; 

    bool reposition;
	
	public RectIdentification rectIdentification;

	Vector3 defaultScale;


    abstract protected  void CheckElement();

    

    
     public void Check(){

    RectElement=CalculateRect();
       

     CheckElement();

     }
    

    void OnEnable(){
	    Init();
      }
    
    
    void OnDisable(){//удаление элемента
    
        if(UIManager.GUIElements.Count>0){

           // IndexOfValue finds this element's slot by reference.
           int index =UIManager.GUIElements.IndexOfValue(this);
           UIManager.RemoveGuiElement(index);

          }
      }
    
    	void Init(){
            if(!init){
            init=true;
			startPosition=transform.localPosition;
			if(UI_Data!=null)
				startFontSize=UI_Data.Style.fontSize;

			pos=transform.position;
			// Depth is the negated world z. An element at z -2 gets key 2 and sorts after one at z
			// -1 (key 1), so it is drawn later, on top.
			Depth=-pos.z;

		    RectElement=CalculateRect();
			}
		// This runs on every enable; the setup above runs only the first time.
		AddElement();

	 }
     void Awake ()  {
		
		defaultScale=transform.localScale;
	}
	void Start(){
		InitSize();
		InitPosition();
	}

    public void InitSize(){
		
		// initSize limits scaling to one pass, because SetScale multiplies the current scale and
		// would compound.
		if(!initSize)	{			
				initSize =true;
					if(UIManager.instance){
						float ui_delta=  UIManager.instance.GetScale();
						SetScale(ui_delta);	
						SetFontSize(ui_delta);
					}
				}
			}

	void InitPosition(){
		if(UIManager.instance){
			float r_delta= UIManager.instance.GetRatio();
			float s_delta=(float)Screen.width/(float)Screen.height;

			// Example: a 1280x720 target gives ratio 1.778. A 1920x1080 screen gives ui_delta 1
			// and no move. A 2160x1080 screen gives 2.0/1.778 = 1.125, so positions spread out by
			// 12.5%.
			float ui_delta=s_delta/r_delta;
			
			if(ui_delta!=1){
				SetPosition(ui_delta);
			}	
		}
	}

		/// <summary>
		/// SortedList throws on a duplicate key, so a taken depth is nudged up by 0.01 and tried
		/// again until a free key is found. Depth keeps the shifted value.
		/// </summary>
		private void AddElement(){
           try{
		   UIManager.GUIElements.Add(Depth,this);
                 }catch(System.Exception){
				  Depth+=0.01f;
                  AddElement();
                 } 

		}

    /// <summary>
    /// x and y are offsets from the screen centre, with y growing downward. On 800x600, a point at
    /// (500,400) gives x 100 and y -100. Without a UICamera, the previous rect comes back
    /// unchanged.
    /// </summary>
    private Rect CalculateRect(){//получим Rect
	 
	    if(UIManager.UICamera){

	         pos= UIManager.UICamera.WorldToScreenPoint(transform.position);	

         if(rectIdentification==RectIdentification.Manual){
           
            // Manual mode takes its size from UI_Data.ManualSize, scaled by the local scale.
            rect=new Rect(pos.x-Screen.width/2, Screen.height/2-pos.y, UI_Data.ManualSize.x*transform.localScale.x, UI_Data.ManualSize.y*transform.localScale.y);
			}
         else{
           
		   	// The automatic size is looked up once and cached; a zero result is looked up again on
		   	// the next call.
		   	if(elementSize==Vector2.zero){
				elementSize=GetElementSize();
	        }
			
            rect=new Rect(pos.x-Screen.width/2, Screen.height/2-pos.y, elementSize.x*transform.localScale.x, elementSize.y*transform.localScale.y);
			}			 

	         }
	 
	            return rect;

    }


    public void SetRect (Rect rect){
        RectElement=rect;
      }

      public Rect GetRect (){
        return   RectElement;
      }

     /// <summary>
     /// Only UIDrawTexture (image size) and UIButton (normal background size) get a size; any other
     /// subclass, or missing data, gives zero.
     /// </summary>
     private Vector2 GetElementSize (){//MonoBehaviour класс ассинхронный,чтоб знать тип который уже загружен

           var _size=Vector2.zero;

           
		   
		   if(GetType()==typeof(UIDrawTexture)){
				 if(UI_Data!=null){
					if(UI_Data.Image)
	           			_size=new Vector2(UI_Data.Image.width,UI_Data.Image.height);
			}

		 }
		 else if(GetType()==typeof(UIButton)){
		 		
				 if(UI_Data!=null){
					if(UI_Data.Style.normal.background)
	           			_size=new Vector2(UI_Data.Style.normal.background.width,UI_Data.Style.normal.background.height);
			}




		 }

        	  return _size;

      }



    public void SetScale(float scale){

            // Multiplies the current x and y scale and keeps z.
            transform.localScale=new Vector3(transform.localScale.x*scale, transform.localScale.y*scale, transform.localScale.z);
 
           }

     public void SetPosition (float delta){
	     	float y_def=0;	
			float x_def=0;
				
					// Scales the start position about the parent's origin: start (100, -50) with
					// delta 1.125 gives (112.5, -56.25). Because it starts from the saved
					// position, repeat calls don't compound.
					y_def= startPosition.y+startPosition.y*(delta-1);
					x_def= startPosition.x+startPosition.x*(delta-1);
				
     				transform.localPosition=new Vector3(x_def,y_def,transform.localPosition.z);
			}

    private void SetFontSize(float scale){

			// Uses the size saved in Init, so a start size of 20 at scale 1.5 gives 30 however
			// often this runs.
			float fontSize= startFontSize;	

			UI_Data.Style.fontSize=(int)( fontSize*scale);

			}
  }
