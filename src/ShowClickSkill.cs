/*
 * When enabled and a TipsControl with isClickTips set exists, activates Obj, clears the flag and
 * calls UICLStatic.PlayerSelectSkillMe. Each time the flag is set, this runs once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ShowClickSkill : MonoBehaviour
{

	private TipsControl tipsControl;

	public GameObject Obj;

	public virtual void  Start (){}

	public virtual void  Update (){}

	public new virtual void  OnEnable (){
		// The search runs on every enable and replaces the stored reference; if no TipsControl
		// exists, nothing happens.
		tipsControl = ( TipsControl )UnityEngine.Object.FindObjectOfType(typeof(TipsControl));
		if ( ( tipsControl && tipsControl.isClickTips ) )
		{
			Obj.gameObject.SetActiveRecursively(true);
			tipsControl.isClickTips = false;
			ShowMe();
		}
	}

	public virtual void  ShowMe (){ AllManage.UICLStatic.PlayerSelectSkillMe(); }
}
