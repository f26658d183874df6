/*
 * Multiplies every GUITexture inset value by Screen.width*0.002083 in Awake, so a screen 480
 * pixels wide leaves the values at about their original size.
 */
using UnityEngine;

[System.Serializable]
public class FitScreen : MonoBehaviour {
	
private GUITexture gui;
public void Awake () 
{
	gui=(GUITexture)GetComponent(typeof(GUITexture));
	Rect inset = gui.pixelInset;
	inset.x *=Screen.width*0.002083f;
	inset.y *=Screen.width*0.002083f;
	inset.width *=Screen.width*0.002083f;
	inset.height *=Screen.width*0.002083f;
	gui.pixelInset = inset;
}
}
