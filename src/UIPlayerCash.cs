/*
 * Every two seconds, starting two seconds after Start, copies the first row's Money and Bloodstone
 * values of the shared inventory table into the two labels.
 */
using UnityEngine;
using System;

//主UI中用于实时显示元宝与金币值的对象
[System.Serializable]
public class UIPlayerCash : MonoBehaviour
{
	public UILabel LGold;
	//游戏币
	public UILabel LBlood;
	// 环保币
	public virtual void Start()
	{
		InvokeRepeating("SetText", 2, 2);
	}
	
	public virtual void SetText()
	{
		LGold.text		=	InventoryControl.yt.Rows[0]["Money"].YuanColumnText;
		LBlood.text		=	InventoryControl.yt.Rows[0]["Bloodstone"].YuanColumnText;
	}
	
	public virtual void Main()
	{
		
	}
}
