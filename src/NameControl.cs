/*
 * Every frame turns the object to face the main camera when one is set, and puts it on layer 12.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class NameControl : MonoBehaviour
{

	public UILabel UIName;

	public UISprite UITeam;

	public virtual void  Update (){
		if ( AllManage.mainCameraStatic )
		{
			transform.LookAt(AllManage.mainCameraStatic);
		}
		gameObject.layer = 12;
	}
}
