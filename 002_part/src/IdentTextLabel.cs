/*
 * Sets a sibling UILabel's text from LocalBase.xml in StreamingAssets. SetText loads the file once
 * and keeps its root element for later calls. It then finds the first child of the root named
 * resultRoot and takes the inner text of that node's child at the given index. Any exception, such
 * as a missing file or an index past the last child, is swallowed and leaves the label unchanged.
 */
using UnityEngine;
using System;
using System.Xml;

public class IdentTextLabel : MonoBehaviour {




 public string resultRoot=string.Empty;
 public string[] ListText; 
 public int RootIndex=0;
 public int TextIndex =0;
 public string rezultText=string.Empty;

 private XmlDocument textXML;
 private XmlElement element;
 private XmlNode root;



 private void  Load_XML(){

   // Because of the root check, the file is read only on this component's first call.
   if (root==null){
	
	   textXML=new XmlDocument();
	   textXML.Load(Application.streamingAssetsPath+"/LocalBase.xml");

	   element=  textXML.DocumentElement;
	   root=element;
	   }
 }



	  
	  /// <summary>
	  /// Only direct children of root are searched, and the first match ends the loop. Example:
	  /// &lt;menu&gt;&lt;t&gt;A&lt;/t&gt;&lt;t&gt;B&lt;/t&gt;&lt;/menu&gt; with rootNode "menu" and
	  /// index 1 gives "B". No match, or a match with no children, gives an empty string.
	  /// </summary>
	  private string  RecurseXMLDocument( XmlNode root ,  string rootNode, int index){
          			  string value=string.Empty;
      					if ( root == null)
         							return null;
				   
				  		if (root.HasChildNodes) {

								for(int i=0; i < root.ChildNodes.Count; i++) {
                                                     if(root.ChildNodes[i].Name==rootNode)
                                                       {
                                                       XmlNode r=root.ChildNodes[i];
                                                       if(r.HasChildNodes)
                                                               value = r.ChildNodes[index].InnerText;
                                                                       
                                                          break;
                                                         }

					       }	
				  		}
						
			return value;
		  }
		 
	  		/*index укахывает зачение тэга в корневом тэге,наприме root  */
	  		  
	  		  public void SetText (int index){
	  		  				 

	  		  			try{/*обработка эксепшинов*/
	  		  					Load_XML();
	  		  					gameObject.GetComponent<UILabel>().UI_Data.Text=RecurseXMLDocument(root,resultRoot,	 index);
	  		  				}catch(Exception){
	  		  						}
	  		  
	  					  }
 
}
