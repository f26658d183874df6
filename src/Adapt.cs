/*
 * Rescales this object's GUITexture pixel inset once in Awake from a 960x640 layout by
 * Screen.height/640, pinned to the left edge or, by default, to the right edge.
 */
using UnityEngine;

[System.Serializable]
public class Adapt : MonoBehaviour {

	public GUITexture gui;
	private float x;
	private float y;
	private float w;
	private float h;
	
	public bool left;
	public bool padsmall;

 public void  Awake () 
 {
 	gui= (GUITexture)GetComponent(typeof(GUITexture));
	if(left)
	{
		x=gui.pixelInset.x*1/640.0f*Screen.height;
		y=gui.pixelInset.y*1/640.0f*Screen.height;
	}else
	{
		// This keeps the gap to the right edge. For example, an inset x of 900 on a 1280-tall
		// screen gives Screen.width - 60*2.
		x=Screen.width-(960-gui.pixelInset.x)*1/640.0f*Screen.height;
		y=gui.pixelInset.y*1/640.0f*Screen.height;
	
	}
	
	w=gui.pixelInset.width*1/640.0f*Screen.height;
	h=gui.pixelInset.height*1/640.0f*Screen.height;
	
	if(padsmall)
	{
		// Only exact 4:3 screens, such as 1024x768, get the extra 0.6 shrink.
		if(Screen.width*3==Screen.height*4)
		{
			w=w*0.6f;
			h=h*0.6f;
			x=x*0.6f;
			y=y*0.6f;
		}
	
	}
	
	gui.pixelInset =new Rect(x,y,w,h);

 }
}
