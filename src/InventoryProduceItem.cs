/*
 * Shows one recipe row in the crafting list. setInv fills the icon, colored name, type, profession
 * and level labels and the border from an InventoryItem. A click goes back to the owning
 * InventoryProduceControl through GoSelect, and the control toggles the arrow with SelectMe and
 * DontSelectMe.
 */
using UnityEngine;

[System.Serializable]
public class InventoryProduceItem : MonoBehaviour {
	public InventoryItem inv;
	
	public UISprite invSprite;
	
	public UILabel Labelname;
	
	public UILabel Labeltype;
	
	public UILabel LabelisEqu;
	
	//主职业类别标签
	public UILabel Labelzhiye;
	
	//等级类别
	public UILabel Labeldengji;
	
	//边框
	public UISprite SpriteBiankuang;
	
	public UISprite SpriteGround;
	
	public InventoryProduceControl ebCL;
	
	public UISprite jiantou;
	
	/// <summary>
	/// Cleared only by SwitchAlreadyStudy, which is called for rows built from unlearned
	/// blueprints.
	/// </summary>
	public bool alreadyStudy = true;
	
	public void Update()
	{

	}
	
	public void setInv(InventoryItem iv)
	{
		inv = iv;
		invSprite.spriteName = inv.atlasStr ;
		string itemColor = null;
		// Only slot types ordered before Weapon1 get a quality color, and qualities from 6 up are
		// shifted down by 4, so quality 7 uses color 3. Other items keep itemColor null, so their
		// name shows without color.
		if(inv.slotType < SlotType.Weapon1)
		{
			if(inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if(inv.itemQuality < 6)
				{
					itemColor = EquepmentItemInfo.useColor[inv.itemQuality];
				}else{
					itemColor = EquepmentItemInfo.useColor[inv.itemQuality - 4];
				}
			}else{
				if(inv.itemQuality < 6)
				{
					itemColor = EquepmentItemInfo.useColor[inv.itemQuality];
				}else{
					itemColor = EquepmentItemInfo.useColor[inv.itemQuality - 4];
				}
			}
		}
		Labelname.text = itemColor + inv.itemName;
		Labeltype.text = AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)inv.buildItemSlotType]);
		Labelzhiye.text = AllManage.AllMge.Loc.Get(inv.professionTypeStr[(int)inv.professionType]);
		
		// The shared Keys list is cleared before each use so these labels do not pick up keys left
		// by earlier calls.
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages060");
		AllManage.AllMge.Keys.Add(inv.itemLevel + string.Empty);
		AllManage.AllMge.SetLabelLanguageAsID(Labeldengji);

		if(inv.itemHole > 0)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("messages116");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu);
		}else{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("info851");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu);
		}
		LabelisEqu.text = string.Empty;
		// The border follows the same quality mapping, so quality 7 gives "yanse3". Digest items
		// get "yanse1", and all other slot types hide the border.
		if( inv.slotType < SlotType.Weapon1)
		{
			if(inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if(inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = "yanse" + inv.itemQuality;
				}else{
					SpriteBiankuang.spriteName = "yanse" + (inv.itemQuality - 4 );
				}
			}else{
				if(inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = "yanse" + inv.itemQuality;
				}else{
					SpriteBiankuang.spriteName = "yanse" + (inv.itemQuality - 4 );
				}
			}
			
		}else if(inv.slotType != SlotType.Soul && inv.slotType == SlotType.Digest)
		{
			SpriteBiankuang.spriteName = "yanse1";
		}else{
			SpriteBiankuang.enabled = false;
		}
	}
	
	public void GoSelect()
	{
		// Hands this row and its item to the controller, which marks it selected and unmarks the
		// rest.
		ebCL.SelectOneInv(this,inv);
	}
	
	public void SelectMe()
	{
		jiantou.enabled = true;
	}
	
	public void DontSelectMe()
	{
		jiantou.enabled = false;
	}
	
	public void SwitchAlreadyStudy()
	{
		alreadyStudy = false;
		SpriteGround.spriteName = "UIB_Union_Player_O";
	}
}
