using System;
using UnityEngine;

/// <summary>A store button: the item it sells, its prices, its discount and when the offer ends.</summary>
[Serializable]
public class BtnItem : MonoBehaviour
{
	public string ItemID = string.Empty;
	public string storeItemID = string.Empty;
	public int ItemNeedBlood;
	public int ItemNeedCash;
	public bool IsFavorable;
	public DateTime DtEnd;
	public UILabel lblName;
	public UILabel lblFavorable;
	public UISprite spriteBackground;
}
