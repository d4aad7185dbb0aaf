/*
 * On each enable, copies the Text field into a GUIText on the same object, when one exists.
 */
using UnityEngine;



public class TextIdent : MonoBehaviour {




  public string[] ListText;
  public int RootIndex=0;
  public int TextIndex =0;

  public string  Text;

  public string rezultText=string.Empty;
  public string resultRoot = string.Empty;
  GUIText guiTextComponent;
  Localisation localisation;

  void OnEnable(){

    guiTextComponent=GetComponent<GUIText>();

	if(guiTextComponent){
		guiTextComponent.text=Text;
		}
  	}
}
