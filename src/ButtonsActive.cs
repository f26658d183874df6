/*
 * Serializable data pairing an ActiveType with an integer and a string attribute.
 */
using UnityEngine;

[System.Serializable]
public class ButtonsActive
{	
	public  ActiveType   activeType ;
	public  int attr1 ;
	public  string attr2;
}
