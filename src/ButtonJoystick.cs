/*
 * Holds a joystick, an atlas and an atlas name for the inspector; its handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ButtonJoystick : MonoBehaviour{
	
	public NGUIJoystick UIjoy;
	
	public UIAtlas SongSprite;
	
	public string StrAtlas;
	
	public void  Start (){
	}

	public void  Update (){
	}
	
	public void OnPress(){
		
	}
	public void OnClick(){
		
	}
}
