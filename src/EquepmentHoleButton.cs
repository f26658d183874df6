/*
 * Forwards a click on a hole button to the punch control. While the sprite is UIB_Punch it calls
 * DaKong; otherwise it starts XiangQian as a coroutine with myID.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EquepmentHoleButton : MonoBehaviour
{
	public UISprite btnSprite;

	public UISlicedSprite SlSprite;

	public EquepmentPunchControl equepmentPC;

	public int myID;
	public EquepmentHoleButton() => myID = 1;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void clickMe()
	{
		if (btnSprite.spriteName == "UIB_Punch")
		{
			equepmentPC.DaKong();
		}
		else
		{
			StartCoroutine(equepmentPC.XiangQian((UISlicedSprite)btnSprite, myID));
		}
	}

	public virtual void Main()
	{
	}
}
