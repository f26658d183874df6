/*
 * Stores a target name from ButtonMessageControl and at Start points its UIButtonMessage at the
 * object resolved from that name.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMessageItem : MonoBehaviour
{	
	public string myTargetName ;
	public UIButtonMessage bm ;
	
	public void  SetTargetName ( string str  ){
		myTargetName = str;
		bm = (UIButtonMessage)GetComponent(typeof(UIButtonMessage));
	}
	
	public void  Start ()
	{
		bm.target = AllManage.buttonMessCL.GetTargetAsName(myTargetName);
	}
}
