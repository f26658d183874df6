/*
 * On each enable, copies the sprite name of mtwStatic.nowRightSprite into MySprite so both show
 * the same image.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class NowCreatTeam : MonoBehaviour
{

	public UISprite MySprite;

	public virtual void  Start (){}

	public new virtual void  OnEnable (){ MySprite.spriteName = AllManage.mtwStatic.nowRightSprite.spriteName; }
}
