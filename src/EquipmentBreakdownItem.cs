/*
 * Fills one row of an equipment breakdown list from an InventoryItem and passes clicks to the
 * shared breakdown controller. setInv writes the icon, the quality-tinted name, the type,
 * profession, level and hole text, and the frame sprite. GoSelect hands this row and its item to
 * AllManage.equipBreakCL.SelectOneInv, and SelectMe and DontSelectMe toggle the jiantou sprite as
 * the selection marker.
 */
using System;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class EquipmentBreakdownItem
	:
	MonoBehaviour
{
	public InventoryItem inv;
	
	public UISprite invSprite;
	
	public UILabel Labelname;
	
	public UILabel Labeltype;
	
	public UILabel LabelisEqu;
	
	public UILabel Labelzhiye;
	
	public UILabel Labeldengji;
	
	public UISprite SpriteBiankuang;
	
	public UISlicedSprite jiantou;
	
	public virtual void Update()
	{
	}
	
	public virtual void setInv(InventoryItem iv)
	{
		inv = iv;
		String translate = null;
		// Only slot values below 12 get a quality color prefix; for other slots translate stays
		// null and Concat yields the bare name. Qualities of 6 and up are shifted down by 4, so
		// quality 7 reads useColor[3].
		if ((int)(inv.slotType) < 12)
		{
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if (inv.itemQuality < 6)
				{
					translate = EquepmentItemInfo.useColor[inv.itemQuality];
				}
				else
				{
					translate = EquepmentItemInfo.useColor[inv.itemQuality - 4];
				}
			}
			else if (inv.itemQuality < 6)
			{
				translate = EquepmentItemInfo.useColor[inv.itemQuality];
			}
			else
			{
				translate = EquepmentItemInfo.useColor[inv.itemQuality - 4];
			}
		}
		invSprite.spriteName = inv.atlasStr;
		Labelname.text = String.Concat(translate, inv.itemName);
		Labeltype.text = AllManage.AllMge.Loc.Get((string)inv.weaponTypeStr[(int)(inv.slotType)]);
		Labelzhiye.text = AllManage.AllMge.Loc.Get((string)inv.professionTypeStr[(int)(inv.professionType)]);
		// Keys is a list shared through AllManage.AllMge, so it is cleared before each fill; the
		// level label gets messages060 plus the level as text, for example "12".
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages060");
		AllManage.AllMge.Keys.Add(inv.itemLevel + string.Empty);
		AllManage.AllMge.SetLabelLanguageAsID(Labeldengji);
		// A positive itemHole picks messages116; zero or less picks info851, both after the same
		// tag key.
		if (inv.itemHole > 0)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("messages116");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu);
		}
		else
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("info851");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu);
		}
		// The frame uses the same quality shift as the name, so quality 6 gives yanse2; among
		// slots 12 and up only Digest gets yanse1, and the rest hide the frame.
		if ((int)(inv.slotType) < 12)
		{
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if (inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = "yanse" + inv.itemQuality;
				}
				else
				{
					SpriteBiankuang.spriteName = "yanse" + (inv.itemQuality - 4);
				}
			}
			else if (inv.itemQuality < 6)
			{
				SpriteBiankuang.spriteName = "yanse" + inv.itemQuality;
			}
			else
			{
				SpriteBiankuang.spriteName = "yanse" + (inv.itemQuality - 4);
			}
		}
		else if (inv.slotType != SlotType.Soul && inv.slotType == SlotType.Digest)
		{
			SpriteBiankuang.spriteName = "yanse" + 1;
		}
		else
		{
			SpriteBiankuang.enabled = false;
		}
	}
	
	public virtual void GoSelect()
	{
		AllManage.equipBreakCL.SelectOneInv(this, inv);
	}
	
	public virtual void SelectMe()
	{
		jiantou.enabled = true;
	}
	
	public virtual void DontSelectMe()
	{
		jiantou.enabled = false;
	}
	
	public virtual void Main()
	{
	}
}
