/*
 * Holds one help entry's type number, name and text as a plain serializable data object.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using System.Runtime.CompilerServices;


[Serializable()]
public class HelpClass{

	public int helpType;
	public string helpName;
	public string helpInfo;
	
	public HelpClass(){
	
	}





}
