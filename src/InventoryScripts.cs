/*
 * Plain serializable data types for items. InventoryItem carries an item's identity, level,
 * quality, slot and profession, its stats with display names, socket and attribute data, and up to
 * four FormulaItemNeed material requirements read by the crafting screen. itemABT, HoleAttr and
 * IconNum group smaller sets of values.
 */
using System;
using UnityEngine;

[System.Serializable]
public class itemABT
{
	public abtType iType;
	public int 		iValue;
	public string[] iStr;
}

[System.Serializable]
public class HoleAttr
{
	public holeType hType;
	public int 		hValue;
}

[System.Serializable]
public class FormulaItemNeed
{
	public ConsumablesType consumablesType	;
	/// <summary>
	/// Stored as text and parsed as an int when compared with the held count from the bag entry.
	/// </summary>
	public string consumablesNum;
	/// <summary>
	/// Matched against bag entries by its first four characters only.
	/// </summary>
	public string consumablesID;
}

[System.Serializable]
public class InventoryItem{
	/// <summary>
	/// Characters 3–4 are parsed as the level when formulas are sorted and in DoDaZao, so those IDs
	/// need at least five characters.
	/// </summary>
	public string itemID;
	public string itemName;
	public GameObject	itemmodle1;
	public GameObject	itemmodle2;
	public Texture itemtexture;
	public int itemLevel;
	public int itemAmmont;
	/// <summary>
	/// Indexes EquepmentItemInfo.useColor and the "yanse" border names, shifted down by 4 from 6
	/// up.
	/// </summary>
	public int itemQuality;
	public int itemEndurance;
	public int itemProAbt;
	public string itemBuild;//万能材质制作来的东西
	public int itemHole;
	public string itemHole1, itemHole2, itemHole3;
	public SlotType slotType;
	public int ItemPinZhiLevel;
	public ProfessionType	professionType;
	
	public UIAtlas itemAtlas;
	public string atlasStr;
	public string[] holeItems;
	public HoleAttr holeAttr1, holeAttr2 ,holeAttr3;
	
	public ConsumablesType consumablesType	;
	public string consumablesValue ;
	public int consumablesNum;
	
	public string itemAbt1,itemAbt2,itemAbt3;
	public itemABT ATabt1,ATabt2,ATabt3;
	public FormulaItemNeed formulaItemNeed1 , formulaItemNeed2 , formulaItemNeed3  , formulaItemNeed4;
	public string	costGold	="0";
	public string	costBlood="0";
	/// <summary>
	/// Indexed by the int value of buildItemSlotType, as professionTypeStr is by professionType, to
	/// get the localization keys for the row labels.
	/// </summary>
	public string[] weaponTypeStr;
	public string[] professionTypeStr;
	public SlotType buildItemSlotType;
//	攻击	防御（护甲）	魔防（魔抗）	耐力	力量	敏捷	智力	暴击	转嫁	魔法	回复
	public int 		ATatk;
	public string	ATatkStr = "攻击";
	public int 		ATarmor;
	public string	AtarmorStr = "护甲";
	public int 		ATdef;
	public string	ATdefStr = "魔防";
	public int 		ATmoDef;
	public string	ATmoDefrStr = "防御";
	public int 		ATnaili;
	public string	ATnailiStr = "耐力";
	public int		ATliliang;
	public string	ATliliangStr = "力量";
	public int		ATminjie;
	public string	ATminjieStr = "敏捷";
	public int		ATzhili;
	public string	ATzhiliStr = "智力";
	public int		ATbaoji;
	public string	ATbaojiStr = "暴击";
	public int		ATZhuanZhu;
	public string	ATZhuanZhuStr = "精准";
	public int 		ATmana;
	public string	ATmanaStr = "魔法";
	public int 		AThuifu;
	public string	AThuifuStr = "恢复";	
	public int		ATzongfen;
	public string	ATzongfenStr = "总分";

	public PlayerWeaponType WeaponType;
	public int WeaponPlus;
	
	public string ItemInfo;
	
	public int SoulExp;
	
	public int SkillLevel	;
	
	
	public int needPVPPoint;
	public int needPVEPoint;
	public int needHeroBadge;
	public int needConquerBadge;
	public int LevelNum;
}

[System.Serializable]
public class IconNum {
	public string[] Helmet;
	public string[] Breastplate;
	public string[] Spaulders;
	public string[] Gauntlets;
	public string[] Leggings;
	public string[] Rear;
	public string[] Ring;
	public string[] Collar;
	public string[] Belt;
	public string[] Weapon1;
	public string[] Weapon2;
}
