/*
 * Shows one inventory item as a selectable row. setInv copies the item's name, type, profession,
 * level and hole state into the labels and picks a quality border. GoSelect reports a click to the
 * build controller, and SelectMe and DontSelectMe toggle the row's arrow sprite. setInv must run
 * before GoSelect, because inv is only assigned there.
 */
using System;
using System.Runtime.CompilerServices;
using static AllManage;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EquepmentBuildItem : MonoBehaviour
{
	public InventoryItem inv;

	public UISprite invSprite;

	public UILabel Labelname;

	public UILabel Labeltype;

	public UILabel LabelisEqu;

	public UILabel Labelzhiye;

	public UILabel Labeldengji;

	public UISprite SpriteBiankuang;

	public EquepmentBuildControl ebCL;

	public UISlicedSprite jiantou;

	public EquepmentBuildItem()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// For slot types below 12, all three branches pick the same colour. Quality 6 or more is
	/// shifted down by 4, so quality 7 reads useColor[3]. Other slot types leave text null, so the
	/// name gets no colour prefix.
	/// </summary>
	public virtual void setInv(InventoryItem iv)
	{
		inv = iv;
		string text = null;
		if ((int)inv.slotType < 12)
		{
			if (inv.slotType != SlotType.Weapon1)
			{
				if (inv.slotType != SlotType.Weapon2)
				{
					if (inv.itemQuality >= 6)
					{
						text = EquepmentItemInfo.useColor[inv.itemQuality - 4];
					}
					else
					{
						text = EquepmentItemInfo.useColor[inv.itemQuality];
					}
				}
				else if (inv.itemQuality >= 6)
				{
					text = EquepmentItemInfo.useColor[inv.itemQuality - 4];
				}
				else
				{
					text = EquepmentItemInfo.useColor[inv.itemQuality];
				}
			}
			else if (inv.itemQuality >= 6)
			{
				text = EquepmentItemInfo.useColor[inv.itemQuality - 4];
			}
			else
			{
				text = EquepmentItemInfo.useColor[inv.itemQuality];
			}
		}
		invSprite.spriteName = inv.atlasStr;
		Labelname.text = RuntimeServices.op_Addition(text, (object)inv.itemName);
		// Both lookups index a string array by the enum's integer value.
		Labeltype.text = AllMge.Loc.Get(inv.weaponTypeStr[(int)inv.slotType]);
		Labelzhiye.text = AllMge.Loc.Get(inv.professionTypeStr[(int)inv.professionType]);
		// AllMge.Keys is a shared list, so it is cleared before each label to keep out keys from
		// earlier calls.
		AllMge.Keys.Clear();
		AllMge.Keys.Add("messages060");
		AllMge.Keys.Add(RuntimeServices.op_Addition((object)inv.itemLevel, string.Empty));
		AllMge.SetLabelLanguageAsID(Labeldengji);
		if (inv.itemHole > 0)
		{
			AllMge.Keys.Clear();
			AllMge.Keys.Add("[a0ffff]");
			AllMge.Keys.Add("messages116");
			AllMge.SetLabelLanguageAsID(LabelisEqu);
		}
		else
		{
			AllMge.Keys.Clear();
			AllMge.Keys.Add("[a0ffff]");
			AllMge.Keys.Add("info851");
			AllMge.SetLabelLanguageAsID(LabelisEqu);
		}
		// The border uses the same quality shift, so quality 7 gives yanse3. Soul hides the border
		// and Digest uses yanse1. Other types at 12 or above keep their previous sprite.
		if ((int)inv.slotType < 12)
		{
			if (inv.slotType != SlotType.Weapon1)
			{
				if (inv.slotType != SlotType.Weapon2)
				{
					if (inv.itemQuality < 6)
					{
						SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)inv.itemQuality);
					}
					else
					{
						SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)(inv.itemQuality - 4));
					}
				}
				else if (inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)inv.itemQuality);
				}
				else
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)(inv.itemQuality - 4));
				}
			}
			else if (inv.itemQuality < 6)
			{
				SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)inv.itemQuality);
			}
			else
			{
				SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)(inv.itemQuality - 4));
			}
		}
		else if (inv.slotType != SlotType.Soul)
		{
			if (inv.slotType == SlotType.Digest)
			{
				SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object)1);
			}
		}
		else
		{
			SpriteBiankuang.enabled = false;
		}
	}

	public virtual void GoSelect()
	{
		// Passes this row along with its item.
		ebCL.SelectOneInv(this, inv);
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
