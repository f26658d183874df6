/*
 * Turns talk objects and a collider on or off. Start adjusts them by scene name, ShowObjAction
 * turns all seven objects off and disables the collider, and NextOneByOne starts
 * camStoryStatic.MonsterOnebyOne on this component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class MapTalkControl : MonoBehaviour
{

	public GameObject TalkObj;

	public GameObject TalkObj1;

	public GameObject TalkObj5;

	public GameObject TalkObj6;

	public GameObject TalkObj7;

	public GameObject TalkObj8;

	public GameObject TalkObj9;

	public BoxCollider TalkObjBox;

	public virtual void  Start (){
		// Scenes other than these two keep every object as it was set in the scene.
		if ( ( Application.loadedLevelName == "Map200" ) )
		{
			TalkObj8.SetActive(false);
			TalkObj9.SetActive(false);
		}
		if ( ( Application.loadedLevelName == "Map212" ) )
		{
			TalkObj7.SetActive(false);
			( TalkObjBox ).enabled = true;
		}
	}

	public virtual void  ShowObjAction (){
		TalkObj.SetActive(false);
		TalkObj1.SetActive(false);
		TalkObj5.SetActive(false);
		TalkObj6.SetActive(false);
		TalkObj7.SetActive(false);
		TalkObj8.SetActive(false);
		TalkObj9.SetActive(false);
		( TalkObjBox ).enabled = false;
	}

	public virtual void  NextOneByOne (){ StartCoroutine_Auto(AllManage.camStoryStatic.MonsterOnebyOne()); }
}
