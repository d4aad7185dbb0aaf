/*
 * Picks a language at start and parses the matching XML text asset from LandXML into static fields
 * that all instances share. Manual uses langState's index. Automatic maps the system language to
 * an index: English to 0, Russian to 1, anything else to 0. Awake stores this instance in the
 * static local.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;


public  class Localisation : MonoBehaviour {

	public enum State{
		Automatic=0,
		Manual=1
	}	

	public enum LangState{
		Eng=0
	}

	public static Localisation local;

	public State state;

	public LangState langState;

	public  UnityEngine.Object[]  LandXML;

	static XmlDocument xmlDocument;

    static 	XmlElement rootElement;
	
	static XmlNode rootNode;

	static Dictionary<string, int> af;


	void Awake () {
		local=this;
	}

	void Start () {
	   IdentLang();
	}

	void IdentLang()	{

		if(state==State.Manual){
			if(xmlDocument==null)
				xmlDocument=new XmlDocument();
			
			IdentXML((int)langState);		
		    }
    	else{
    		IdentXML(IdentSystemLang());
	      }
    }


	void IdentXML(int index){
	    
        string s=LandXML[index].ToString();
		if(xmlDocument==null)
			xmlDocument=new XmlDocument();
		// A null resolver stops the parser from fetching external resources named in the document.
		xmlDocument.XmlResolver=null;
		xmlDocument.Load(new StringReader(s));

		rootElement= xmlDocument.DocumentElement;
		rootNode=rootElement;
	 }


	 int IdentSystemLang(){
	 	int i=0;
	 	 var 	 s=	 Application.systemLanguage.ToString();

		switch(s){
			case "English":i=0;break;
			case "Russian":i=1;break;
		}
	 	return i;
	 }


}
