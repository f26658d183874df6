/*
 * Drives a row of icons with selection rings and registers itself as AllManage.exhbtControl on
 * Awake. OpenMe dims every icon, brightens those flagged in boo1, shows the ring for id and hides
 * the tutorial parent button. Each OnButtonsN starts DoOpenAsID(N), which acts only while that
 * ring is shown.
 */
using System;
using UnityEngine;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class ExhibitionControl : MonoBehaviour
{
	public GameObject AllObj;

	public UISprite[] SpriteIcons;
	
	public UISprite[] SpriteQuan;
	
	public virtual void Awake()
	{
		AllManage.exhbtControl = this;
	}
	
	public virtual void OpenMe(bool[] boo1, int id)
	{
		// Flags beyond the end of SpriteIcons are ignored, because OpenOne only matches indices
		// inside that array.
		CloseAll();
		for (int i = 0; i < (boo1).Length; i++)
		{
			if (boo1[i])
			{
				OpenOne(i);
			}
		}
		NowOpenThis(id);
		AllManage.jiaochengCLStatic.ParentButton.SetActiveRecursively(false);
	}

	public virtual void CloseAll()
	{
		for (int i = 0; i < (SpriteIcons).Length; i++)
		{
			SetIconBrightness(i, 0.5f);
		}
	}
	
	public virtual void OpenOne(int id)
	{
		for (int i = 0; i < (SpriteIcons).Length; i++)
		{
			if (i == id)
			{
				SetIconBrightness(i, 1f);
			}
		}
	}
	
	/// <summary>
	/// Color is a struct, so each channel change is written back to the sprite; alpha is kept, and
	/// 0.5 gives a half-grey tint.
	/// </summary>
	private void SetIconBrightness(int index, float value)
	{
		Color color = SpriteIcons[index].color;
		color.r = value;
		SpriteIcons[index].color = color;
		color = SpriteIcons[index].color;
		color.g = value;
		SpriteIcons[index].color = color;
		color = SpriteIcons[index].color;
		color.b = value;
		SpriteIcons[index].color = color;
	}
	
	public virtual void NowOpenThis(int id)
	{
		for (int i = 0; i < (SpriteQuan).Length; i++)
		{
			if (i == id)
			{
				SpriteQuan[i].enabled = true;
			}
		}
	}
	
	public virtual IEnumerator DoOpenAsID(int id)
	{
		// id indexes SpriteQuan directly, so it must be in range; hiding the ring makes a second
		// press do nothing, and show0 starts after 2 seconds.
		if (SpriteQuan[id].enabled)
		{
			for (int i = 0; i < (SpriteIcons).Length; i++)
			{
				if (i == id)
				{
					SpriteQuan[i].enabled = false;
					SetIconBrightness(i, 1f);
				}
			}
			yield return new WaitForSeconds(2f);
			StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
		}
	}
	
	public virtual void OnButtons0()
	{
		StartCoroutine_Auto(DoOpenAsID(0));
	}
	
	public virtual void OnButtons1()
	{
		StartCoroutine_Auto(DoOpenAsID(1));
	}
	
	public virtual void OnButtons2()
	{
		StartCoroutine_Auto(DoOpenAsID(2));
	}
	
	public virtual void OnButtons3()
	{
		StartCoroutine_Auto(DoOpenAsID(3));
	}
	
	public virtual void OnButtons4()
	{
		StartCoroutine_Auto(DoOpenAsID(4));
	}
	
	public virtual void OnButtons5()
	{
		StartCoroutine_Auto(DoOpenAsID(5));
	}
	
	public virtual void OnButtons6()
	{
		StartCoroutine_Auto(DoOpenAsID(6));
	}
	
	public virtual void Main()
	{
	}
}
