/*
 * Fills a store entry's BtnItem from an inventory item plus price, blood and end-time strings,
 * sets icon and background sprites for a given button, and on click shows an info bar at the
 * entry's position with the item's ID.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StoreItem : MonoBehaviour
{
	public StoreItemControl sicl;

	public GameObject biankuang;

	public InventoryItem inv;

	public int dazhe;

	public string zheshu;

	public BtnItem BtnI;

	public UIToggle cbx;

	public string timeEnd;

	public Transform uid;

	public UISprite SpriteIcon;

	public GameObject infoBar;

	public UISprite spriteBackground;

	public InventoryItem useinv;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void setInv(InventoryItem iv, string gold, string blood, string id)
	{
		inv = iv;
		if (dazhe == 1)
		{
			BtnI.IsFavorable = true;
		}
		else
		{
			BtnI.IsFavorable = false;
		}
		BtnI.lblName.text = inv.itemName;
		BtnI.lblFavorable.text = zheshu;
		// This replaces the favourable flag set from dazhe: a discount of 0 or 10 counts as none
		// and is normalized to "10", but the label above has already taken the raw text.
		int num = UnityBuiltins.parseInt(zheshu);
		if (num == 0 || num == 10)
		{
			BtnI.IsFavorable = false;
			zheshu = "10";
		}
		else
		{
			BtnI.IsFavorable = true;
		}
		// DateTime.Parse throws if timeEnd is null or unparseable, so the ID, prices and sprites
		// below stay unset.
		BtnI.DtEnd = DateTime.Parse(timeEnd);
		BtnI.storeItemID = id;
		BtnI.ItemNeedBlood = UnityBuiltins.parseInt(blood);
		BtnI.ItemNeedCash = UnityBuiltins.parseInt(gold);
		SpriteIcon.spriteName = inv.atlasStr;
		BtnI.spriteBackground.spriteName = spriteBackground.spriteName;
	}

	public virtual void SetBtn(BtnItem btnI)
	{
		// IDs starting with "88" use their first three characters as the icon name, while others
		// are looked up for their atlas sprite; both paths ask invcl to colour the background
		// sprite.
		if (btnI.ItemID.Substring(0, 2) == "88")
		{
			SpriteIcon.spriteName = btnI.ItemID.Substring(0, 3);
			PanelStatic.StaticBtnGameManager.invcl.SendMessage("SetYanSeAsID", new object[2] { btnI.ItemID, spriteBackground }, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			useinv = AllResources.InvmakerStatic.GetItemInfo(btnI.ItemID, useinv);
			SpriteIcon.spriteName = useinv.atlasStr;
			PanelStatic.StaticBtnGameManager.invcl.SendMessage("SetYanSeAsID", new object[2] { btnI.ItemID, spriteBackground }, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void OnClick()
	{
		if ((bool)infoBar)
		{
			infoBar.SetActiveRecursively(true);
			infoBar.transform.position = transform.position;
			infoBar.SendMessage("SetItemID", inv.itemID, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
