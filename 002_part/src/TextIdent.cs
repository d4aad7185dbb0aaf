using UnityEngine;



public class TextIdent : MonoBehaviour {




  public string[] ListText;
  public int RootIndex=0;
  public int TextIndex =0;

  public string  Text;

  public string rezultText=string.Empty;
  public string resultRoot = string.Empty;
  GUIText guiText1;
  Localisation localisation;

  /// <summary>
  /// Copies Text into the GUIText each time the object is enabled. Nothing is done without a
  /// GUIText.
  /// </summary>
  void OnEnable(){

    guiText1=GetComponent<GUIText>();

	if(guiText1){
		guiText1.text=Text;
		}
  	}
}
