/*
 * Fills an item detail panel from an InventoryItem and passes the panel's button actions to the
 * inventory, shop and network managers reached through AllManage. showEquItemInfo,
 * showHoleEquItemInfo and ShouDaoJuItem each rebuild the labels and sprites, store what they show
 * in inv (or the id in DaoJuid) and move InfoObj to the height saved in usey. InfoClose moves it
 * back to y 3000 and restores the bag and equipment parents. The action methods ZhuangBeiItem,
 * MaichuItem, FaLiaoTian, BiJiaoItem and UseDaoJu work on whatever the last show call left in inv,
 * so a show call must come first. Confirmation dialogs receive callback method names as strings,
 * and the item waiting on a dialog is parked in the shared AllManage.inv. Localised text is always
 * built the same way: clear the shared AllManage.AllMge.Keys list, add keys and literal pieces,
 * then call SetLabelLanguageAsID on one label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;
using System;

[Serializable]
public class EquepmentItemInfo : MonoBehaviour
{
	/// <summary>
	/// Frame sprite; showEquItemInfo names it "yanse" followed by the normalised quality digit, or
	/// hides it for quality 0.
	/// </summary>
	public UISprite SpriteBiankuang;
	public float usey;
	[NonSerialized]
	public static string[] useColor;
	/// <summary>
	/// Inspector switch read only by Start: when true the shown height is -450 instead of InfoObj's
	/// own y.
	/// </summary>
	public bool @bool;
	/// <summary>
	/// Item shown last; every action method reads it, and MaichuItem copies it into AllManage.inv.
	/// </summary>
	public InventoryItem inv;
	public UISprite invSprite;
	public UILabel LabelName;
	public UILabel Labelleixing;
	public UILabel Labelzhiye;
	public UILabel Labelshuxing;
	public UILabel labelWhite;
	public UILabel labelGreen;
	public UILabel labelPurple;
	public UILabel Labeldefen;
	public UILabel LabelLevel;
	public UILabel LabelJinBi;
	public UILabel LabelInfo;
	public UILabel LaberQiangHuaHou;
	public string[] hanzi;
	public GameObject InfoObj;
	public BagItem[] BagItems;
	public BagItem OneBagItem;
	public BagItem[] NeedBagItem;
	/// <summary>
	/// When 1, each show call moves bagParent to y 3000. InfoClose returns bagParent to y 0
	/// whatever this value is.
	/// </summary>
	public int oo;
	public Transform ObjBagJiaoYi;
	/// <summary>
	/// Colour prefixes indexed by normalised quality 0..5 and put in front of item names. Qualities
	/// of 6 and above subtract 4, so quality 6 uses index 2 and quality 9 uses index 5.
	/// </summary>
	public string[] colors;
	/// <summary>
	/// Item that the shown one turns into under getNewItemID; its attribute values fill
	/// LaberQiangHuaHou. It is created in the constructor because the show methods write its itemID
	/// before looking it up.
	/// </summary>
	public InventoryItem newInv;
	public GameObject XiaoHaoButton1;
	public GameObject XiaoHaoButton2;
	/// <summary>
	/// Set true by showEquItemInfo when LabelMaiRu exists, and false by ButtonMoveOutBiJiao.
	/// MaichuItem picks between its two branches from this flag.
	/// </summary>
	public bool isMaiChu;
	public UISprite ProduceButton;
	public UILabel[] UILabelNeedNum;
	public GameObject EquepmentButton1;
	public GameObject EquepmentButton2;
	public GameObject EquepmentButton3;
	public GameObject EquepmentButton4;
	public UILabel EquepmentLabel1;
	public UILabel EquepmentLabel2;
	public UILabel EquepmentLabel3;
	public UILabel EquepmentLabel4;
	public UISprite[] spriteHoles;
	public UISprite[] spriteHolesAttr;
	public string[] StoneTypeInfo;
	public string[] StoneValueInfo;
	public Color uiColor;
	/// <summary>
	/// Equipment slots that ZhuangBeiItem offers the item to, in array order.
	/// </summary>
	public BagItem[] EquItems;
	public InventoryProduceControl inventoryProduce;
	/// <summary>
	/// Time.time before which FaLiaoTian ignores calls; each accepted call sets it 2 seconds ahead.
	/// </summary>
	public float ptime;
	public GameObject charbar;
	public Color ColorZi;
	public Color ColorCheng;
	public Transform EquepParent;
	public Transform OtherinvInfoObj;
	public EquepmentItemInfo invInfoObj;
	/// <summary>
	/// PlayerStatus of PlayerStatus.MainCharacter, looked up lazily by the methods that need it and
	/// then kept.
	/// </summary>
	private PlayerStatus ps;
	/// <summary>
	/// Bag slot whose OtherYiChu runs after a local add in YesMaiRu or realYesMaiRu; it is set to
	/// null afterwards, so it runs once per assignment.
	/// </summary>
	public BagItem MaiBag;
	/// <summary>
	/// One-shot flag. When set, the next MaichuItem in the first branch shows "tips016", clears the
	/// flag and closes the panel without removing the item.
	/// </summary>
	public bool cantMaichu;
	/// <summary>
	/// Optional blood-cost phrase spliced into purchase confirmation text; empty when the blood
	/// cost is 0.
	/// </summary>
	private string useBuyStr;
	/// <summary>
	/// Shop index sent with BuyStoreClient; GetRandomItem is sent this value minus 12.
	/// </summary>
	public int NowClickItemIndex;
	public GameObject[] DaoJuNonButtons;
	/// <summary>
	/// Id stored by ShouDaoJuItem and passed to UseDaojuAsID by UseDaoJu.
	/// </summary>
	public string DaoJuid;
	public GameObject DaoJuButton;
	public UIControl uicl;
	public Transform buttons4;
	public Transform buttonsBijiao;
	public Transform ButtonsMaiRu;
	public UILabel LabelMaiRu;
	public Transform bagParent;
	public rendercamerapic ShowOtherPlayer;
	public GameObject[] gem;
	/// <summary>
	/// newInv has to exist before the first show call, which writes its itemID before handing it to
	/// GetItemInfo.
	/// </summary>
	public EquepmentItemInfo()
	{
		newInv = new InventoryItem();
		useBuyStr = string.Empty;
	}
	public virtual void Awake()
	{
	}
	/// <summary>
	/// Separator FaLiaoTian splits item ids on; only the part before the first comma is kept.
	/// </summary>
	private string DStr = ",";
	/// <summary>
	/// Runs once per instance. It fills the shared colour table, records the height the panel is
	/// shown at, and then puts the panel away.
	/// </summary>
	public virtual void Start()
	{
		// Only the first instance to start fills the static array, so instances with different
		// colors arrays all share the first one.
		if (useColor == null)
		{
			useColor = colors;
		}
		if (InfoObj)
		{
			if (@bool)
			{
				usey = (float)(-450);
			}
			else
			{
				usey = InfoObj.transform.localPosition.y;
			}
			// The height is read before this move, so usey holds the shown position and not 3000.
			// InfoClose uses the same 3000.
			InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, 3000f, InfoObj.transform.localPosition.z);
		}
	}
	/// <summary>
	/// Fills every section of the panel for iv and shows it. obt is the bag slot the item came
	/// from; it may be null, because its isShangDian and myType are only read behind null checks.
	/// Each text section is cleared before it is written, so showing a second item leaves no text
	/// from the first. Formula items also get their material slots and learning cost, and packs and
	/// other items get button labels chosen by itemID prefix. ShowGem runs last and needs inv,
	/// which is set near the start.
	/// </summary>
	public virtual void showEquItemInfo(InventoryItem iv, BagItem obt)
	{
		// Both button groups start in their shown positions. The warehouse check at the end may
		// move them away again.
		if (buttonsBijiao)
		{
			buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, (float)-240, buttonsBijiao.localPosition.z);
		}
		if (buttons4)
		{
			buttons4.localPosition = new Vector3(buttons4.localPosition.x, 0f, buttons4.localPosition.z);
		}
		inv = iv;
		LabelInfo.text = string.Empty;
		Labeldefen.text = string.Empty;
		// Slot types below 12 take the frame quality from itemQuality; other types read a single
		// digit out of itemID.
		if ((int)inv.slotType < 12)
		{
			SpriteBiankuang.enabled = true;
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				// Qualities of 6 and up subtract 4, so quality 7 and quality 3 both give "yanse3".
				if (inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", inv.itemQuality);
				}
				else
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", inv.itemQuality - 4);
				}
			}
			else
			{
				if (inv.itemQuality < 6)
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", inv.itemQuality);
				}
				else
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", inv.itemQuality - 4);
				}
			}
		}
		else
		{
			// Digest items always get frame 1.
			if (inv.slotType == SlotType.Digest)
			{
				SpriteBiankuang.enabled = true;
				SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", 1);
			}
			else
			{
				int temW = 0;
				// Formula ids carry the digit at index 5 and other ids at index 8. An id too short
				// for that throws here, outside any try block.
				if (inv.slotType != SlotType.Formula)
				{
					temW = UnityBuiltins.parseInt(inv.itemID.Substring(8, 1));
				}
				else
				{
					temW = UnityBuiltins.parseInt(inv.itemID.Substring(5, 1));
				}
				if (temW < 6)
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", temW);
				}
				else
				{
					SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", temW - 4);
				}
			}
		}
		// Quality 0 hides the frame even though a sprite name was set above.
		if (inv.itemQuality == 0)
		{
			SpriteBiankuang.enabled = false;
		}
		if (EquepmentLabel1)
		{
			// Keys is one list shared by every caller, so each label write clears it first;
			// otherwise keys left from an earlier write would appear in this label.
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages061");
			AllManage.AllMge.SetLabelLanguageAsID(EquepmentLabel1);
		}
		if (LabelMaiRu)
		{
			isMaiChu = true;
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages042");
			AllManage.AllMge.SetLabelLanguageAsID(LabelMaiRu);
		}
		// Puts buttons4 at y 0 and buttonsBijiao at -240 again; with buttons4 unset this call does
		// nothing.
		ButtonMoveOut(true);
		if (oo == 1)
		{
			bagParent.localPosition = new Vector3(bagParent.localPosition.x, 3000f, bagParent.localPosition.z);
		}
		if (LaberQiangHuaHou)
		{
			LaberQiangHuaHou.text = string.Empty;
		}
		OneBagItem = obt;
		if (InfoObj)
		{
			InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, usey, InfoObj.transform.localPosition.z);
			InfoObj.SetActiveRecursively(true);
		}
		if (DaoJuButton)
		{
			DaoJuButton.SetActiveRecursively(false);
		}
		if (ObjBagJiaoYi)
		{
			ObjBagJiaoYi.localPosition = new Vector3(ObjBagJiaoYi.localPosition.x, 3000f, ObjBagJiaoYi.localPosition.z);
		}
		// wp stays null for Digest items, so their name gets no colour prefix.
		string wp = (string)null;
		if ((int)inv.slotType < 12)
		{
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if (inv.itemQuality < 6)
				{
					wp = colors[inv.itemQuality];
				}
				else
				{
					wp = colors[inv.itemQuality - 4];
				}
			}
			else
			{
				if (inv.itemQuality < 6)
				{
					wp = colors[inv.itemQuality];
				}
				else
				{
					wp = colors[inv.itemQuality - 4];
				}
			}
		}
		else
		{
			if (inv.slotType != SlotType.Digest)
			{
				if (UnityBuiltins.parseInt(inv.itemID.Substring(8, 1)) < 6)
				{
					wp = colors[UnityBuiltins.parseInt(inv.itemID.Substring(8, 1))];
				}
				else
				{
					wp = colors[UnityBuiltins.parseInt(inv.itemID.Substring(8, 1)) - 4];
				}
			}
		}
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages062");
		// Level line: the localised "messages062" text followed by the level number.
		AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(iv.itemLevel, string.Empty));
		AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);
		if (inv.slotType != SlotType.Formula)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("meg0159");
			// Items in a shop slot show double the stored gold cost, so costGold "150" is
			// displayed as 300.
			if ((null != OneBagItem) && OneBagItem.isShangDian)
			{
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition((ToInt.StrToInt(iv.costGold) * 2), string.Empty));
			}
			else
			{
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(ToInt.StrToInt(iv.costGold), string.Empty));
			}
			AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
			InventoryItem temInv = null;
			// Looks up the item's base definition so that its costBlood can be compared with the
			// one carried on iv.
			temInv = AllResources.InvmakerStatic.GetItemInfo(iv.itemID, iv);
			if (ToInt.StrToInt(iv.costBlood) > 0)
			{
				// When the blood cost differs from the base definition, or the item sits in a
				// shop, the blood cost goes on a second line under the gold text built just above.
				if ((temInv.costBlood != iv.costBlood) || ((null != OneBagItem) && OneBagItem.isShangDian))
				{
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(LabelJinBi.text, string.Empty));
					AllManage.AllMge.Keys.Add("\n");
					AllManage.AllMge.Keys.Add("messages053");
					AllManage.AllMge.Keys.Add(":");
					AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(ToInt.StrToInt(iv.costBlood), string.Empty));
					AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
				}
				else
				{
					// Otherwise blood is folded into one gold figure at 500 gold per point,
					// clamped to 0..20000. costGold 1000 with costBlood 3 gives 2500, and
					// costBlood 50 gives 20000.
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add("meg0159");
					AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Mathf.Clamp(ToInt.StrToInt(iv.costGold) + (ToInt.StrToInt(iv.costBlood) * 500), 0, 20000), string.Empty));
					AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
				}
			}
		}
		else
		{
			// Formula items show needHeroBadge here in place of a gold price.
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("info1060");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(iv.needHeroBadge, string.Empty));
			AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
		}
		if (inv.ItemInfo != string.Empty)
		{
			LabelInfo.text = inv.ItemInfo;
		}
		else
		{
			LabelInfo.text = string.Empty;
		}
		invSprite.spriteName = inv.atlasStr;
		LabelName.text = RuntimeServices.op_Addition(wp, inv.itemName);
		// Items with at least one hole get a second line under the name, tinted by the "[a0ffff]"
		// tag.
		if (inv.itemHole > 0)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(LabelName.text, string.Empty));
			AllManage.AllMge.Keys.Add("\n[a0ffff]");
			AllManage.AllMge.Keys.Add("messages116");
			AllManage.AllMge.SetLabelLanguageAsID(LabelName);
		}
		// Index lookups into the type-name arrays can throw. Any exception ends this block and is
		// discarded, and the stats below are still written.
		try
		{
			Labelleixing.text = AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)(inv.slotType)]);
			if ((int)inv.WeaponType == 0)
			{
				Labelzhiye.text = AllManage.AllMge.Loc.Get(inv.professionTypeStr[(int)(inv.professionType)]);
			}
			else
			{
				// Weapons take their name from the shared weapon-type array at WeaponPlus plus the
				// WeaponType value.
				Labelzhiye.text = AllManage.AllMge.Loc.Get(Inventorymaker.wuqiTypeStrStatic[inv.WeaponPlus + UnityBuiltins.parseInt((int)(inv.WeaponType))]);
			}
			// Rear slot items add needPVPPoint on a second line under the profession text.
			if (inv.slotType == SlotType.Rear)
			{
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Labelzhiye.text, "\n"));
				AllManage.AllMge.Keys.Add("messages064");
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.needPVPPoint, string.Empty));
				AllManage.AllMge.SetLabelLanguageAsID(Labelzhiye);
			}
		}
		catch (System.Exception)
		{
		}
		Labelshuxing.text = string.Empty;
		if (labelWhite)
		{
			labelWhite.text = string.Empty;
		}
		if (labelGreen)
		{
			labelGreen.text = string.Empty;
		}
		if (labelPurple)
		{
			labelPurple.text = string.Empty;
		}
		// White base stats are written only for slot types below 12 and for formulas; formulas are
		// tested through buildItemSlotType.
		if ((int)inv.slotType < 12 || inv.slotType == SlotType.Formula)
		{
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2 || inv.buildItemSlotType == SlotType.Weapon1 || inv.buildItemSlotType == SlotType.Weapon2)
			{
				// Soldier items in Weapon1, held directly or produced by a formula, show attack
				// and armour on one line. Other weapons show attack only, and non-weapons armour
				// only.
				if ((inv.slotType == SlotType.Weapon1 && inv.professionType == ProfessionType.Soldier) || (inv.buildItemSlotType == SlotType.Weapon1 && inv.professionType == ProfessionType.Soldier))
				{
					if (labelWhite)
					{
						labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATatkStr, inv.ATatk), " "), inv.AtarmorStr), inv.ATarmor), "\n"));
					}
				}
				else
				{
					if (labelWhite)
					{
						labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATatkStr, inv.ATatk), "\n"));
					}
				}
			}
			else
			{
				if (labelWhite)
				{
					labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.AtarmorStr, inv.ATarmor), "\n"));
				}
			}
			if (labelWhite)
			{
				// Stamina line follows for every item in this block.
				labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATnailiStr, inv.ATnaili), "\n"));
			}
			// Adds one profession-specific stat line; professions other than these three add
			// nothing.
			switch (iv.professionType)
			{
			case ProfessionType.Soldier:
				if (labelWhite)
				{
					labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATliliangStr, inv.ATliliang), " \n"));
				}
				break;
			case ProfessionType.Robber:
				if (labelWhite)
				{
					labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATminjieStr, inv.ATminjie), " \n"));
				}
				break;
			case ProfessionType.Master:
				if (labelWhite)
				{
					labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATzhiliStr, inv.ATzhili), " \n"));
				}
				break;
			}
		}
		abtType temabtType = default(abtType);
		// Score block, written only when itemBuild is set: localised label, itemBuild parsed as an
		// int, a newline, then ATzongfen.
		if (!string.IsNullOrEmpty(inv.itemBuild))
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[03e6f7]");
			AllManage.AllMge.Keys.Add("messages065");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(UnityBuiltins.parseInt(inv.itemBuild), "\n"));
			AllManage.AllMge.Keys.Add("info871");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.ATzongfen, string.Empty));
			AllManage.AllMge.SetLabelLanguageAsID(Labeldefen);
		}
		// For ids whose first digit is 6 or less, the successor item is built once here, so its
		// attribute values can be listed next to the current ones below.
		if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
		{
			newInv.itemID = getNewItemID(inv.itemID);
			newInv = AllResources.InvmakerStatic.GetItemInfo(newInv.itemID, newInv);
		}
		try
		{
			int bsjiashu = 0;
			bsjiashu = AllResources.InvmakerStatic.GetInvFenMuAsQuality(iv);
			int temQuality = 0;
			temQuality = iv.itemQuality;
			// Normalises quality to the 0..5 scale used elsewhere: 6 becomes 2 and 9 becomes 5.
			if (temQuality >= 6)
			{
				temQuality = temQuality - 4;
			}
			// Each extra attribute appears only from a quality tier up: the first at 2, the second
			// at 3, the third at 4. Below its tier a blank line goes into both labels, so the rows
			// of labelGreen and LaberQiangHuaHou stay lined up.
			if (null != iv.ATabt1)
			{
				temabtType = iv.ATabt1.iType;
				if (temQuality >= 2)
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt1.iStr[(int)(iv.ATabt1.iType)])), "+"), iv.ATabt1.iValue), "\n"));
					}
					if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
					{
						// The successor value comes from getAtb on newInv, given the attribute
						// slot number and the bsjiashu value from GetInvFenMuAsQuality. The
						// localised name of the current attribute is reused after it.
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt1, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 1, bsjiashu).ATabt1.iValue), AllManage.AllMge.Loc.Get(iv.ATabt1.iStr[(int)(iv.ATabt1.iType)])), "\n"));
					}
				}
				else
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
					}
					if (LaberQiangHuaHou)
					{
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
					}
				}
			}
			if (null != iv.ATabt2)
			{
				temabtType = iv.ATabt2.iType;
				if (temQuality >= 3)
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt2.iStr[(int)(iv.ATabt2.iType)])), "+"), iv.ATabt2.iValue), "\n"));
					}
					if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
					{
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt2, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 2, bsjiashu).ATabt2.iValue), AllManage.AllMge.Loc.Get(iv.ATabt2.iStr[(int)(iv.ATabt2.iType)])), "\n"));
					}
				}
				else
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
					}
					if (LaberQiangHuaHou)
					{
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
					}
				}
			}
			if (null != iv.ATabt3)
			{
				temabtType = iv.ATabt3.iType;
				if (temQuality >= 4)
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt3.iStr[(int)(iv.ATabt3.iType)])), "+"), iv.ATabt3.iValue), "\n"));
					}
					if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
					{
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt3, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 3, bsjiashu).ATabt3.iValue), AllManage.AllMge.Loc.Get(iv.ATabt3.iStr[(int)(iv.ATabt3.iType)])), "\n"));
					}
				}
				else
				{
					if (labelGreen)
					{
						labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
					}
					if (LaberQiangHuaHou)
					{
						LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
					}
				}
			}
		}
		catch (System.Exception)
		{
		}
		// For a formula, the produced item is read from itemID starting at index 1 for 25
		// characters, so a formula id must be at least 26 characters long.
		if (SlotType.Formula == inv.slotType)
		{
			InventoryItem tem1Inv = null;
			tem1Inv = new InventoryItem();
			tem1Inv = AllResources.InvmakerStatic.GetItemInfo(inv.itemID.Substring(1, 25), tem1Inv);
			if ((int)tem1Inv.slotType < 12)
			{
				// When the produced item is a weapon, the prefix comes from the formula's own
				// itemQuality. Otherwise it comes from the produced item's quality.
				if (tem1Inv.slotType == SlotType.Weapon1 || tem1Inv.slotType == SlotType.Weapon2)
				{
					if (inv.itemQuality < 6)
					{
						wp = colors[inv.itemQuality];
					}
					else
					{
						wp = colors[inv.itemQuality - 4];
					}
				}
				else
				{
					if (tem1Inv.itemQuality < 6)
					{
						wp = colors[tem1Inv.itemQuality];
					}
					else
					{
						wp = colors[tem1Inv.itemQuality - 4];
					}
				}
			}
			// When the produced item's slot type is 12 or more, wp keeps the prefix chosen earlier
			// for the formula itself.
			LabelName.text = RuntimeServices.op_Addition(wp, inv.itemName);
			if (EquepmentButton2)
			{
				EquepmentButton2.SetActiveRecursively(false);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages067");
				AllManage.AllMge.SetLabelLanguageAsID(EquepmentLabel1);
			}
			InventoryItem temNeedInfo = null;
			// A non-empty NeedBagItem array is written at indexes 0 to 3, so it must hold at least
			// four entries. Each lookup key is consumablesID, a comma, then consumablesNum, and
			// the same temNeedInfo object is passed to every lookup.
			if (NeedBagItem.Length > 0)
			{
				temNeedInfo = AllResources.InvmakerStatic.GetItemInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.formulaItemNeed1.consumablesID, ","), inv.formulaItemNeed1.consumablesNum), temNeedInfo);
				NeedBagItem[0].inv = null;
				NeedBagItem[0].SetInv(temNeedInfo);
				temNeedInfo = AllResources.InvmakerStatic.GetItemInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.formulaItemNeed2.consumablesID, ","), inv.formulaItemNeed2.consumablesNum), temNeedInfo);
				NeedBagItem[1].inv = null;
				NeedBagItem[1].SetInv(temNeedInfo);
				temNeedInfo = AllResources.InvmakerStatic.GetItemInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.formulaItemNeed3.consumablesID, ","), inv.formulaItemNeed3.consumablesNum), temNeedInfo);
				NeedBagItem[2].inv = null;
				NeedBagItem[2].SetInv(temNeedInfo);
				temNeedInfo = AllResources.InvmakerStatic.GetItemInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.formulaItemNeed4.consumablesID, ","), inv.formulaItemNeed4.consumablesNum), temNeedInfo);
				NeedBagItem[3].inv = null;
				NeedBagItem[3].SetInv(temNeedInfo);
			}
			// Type line for formulas: the name of the slot the formula produces, then needPVEPoint
			// on a second line.
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)(inv.buildItemSlotType)]), "\n"));
			AllManage.AllMge.Keys.Add("messages068");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.needPVEPoint, string.Empty));
			AllManage.AllMge.SetLabelLanguageAsID(Labelleixing);
		}
		else
		{
			// Packs hide the second button and put their own label on the first.
			if (SlotType.Packs == inv.slotType)
			{
				if (EquepmentButton2)
				{
					EquepmentButton2.SetActiveRecursively(false);
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add("messages069");
					AllManage.AllMge.SetLabelLanguageAsID(EquepmentLabel1);
				}
				Labelleixing.text = AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)(inv.buildItemSlotType)]);
			}
		}
		// For non-formulas both consume buttons are shown only when the id's first digit is below
		// 7, and hidden otherwise.
		if (inv.slotType != SlotType.Formula && XiaoHaoButton1)
		{
			if (UnityBuiltins.parseInt(iv.itemID.Substring(0, 1)) < 7)
			{
				XiaoHaoButton1.SetActiveRecursively(true);
				XiaoHaoButton2.SetActiveRecursively(true);
			}
			else
			{
				XiaoHaoButton1.SetActiveRecursively(false);
				XiaoHaoButton2.SetActiveRecursively(false);
			}
		}
		// Ids starting "83", or "890", "891", "893", or "89" with a third digit of 4 or more, show
		// XiaoHaoButton1 with their own label, even after the check above hid it. For example
		// "895…" qualifies and "892…" does not.
		if (inv.itemID.Substring(0, 2) == "83")
		{
			if (XiaoHaoButton1)
			{
				XiaoHaoButton1.SetActiveRecursively(true);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages070");
				AllManage.AllMge.SetLabelLanguageAsID(EquepmentLabel1);
			}
		}
		else
		{
			if (inv.itemID.Substring(0, 3) == "891" || inv.itemID.Substring(0, 3) == "890" || inv.itemID.Substring(0, 3) == "893" || (inv.itemID.Substring(0, 2) == "89" && UnityBuiltins.parseInt(inv.itemID.Substring(2, 1)) >= 4))
			{
				if (XiaoHaoButton1)
				{
					XiaoHaoButton1.SetActiveRecursively(true);
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add("messages071");
					AllManage.AllMge.SetLabelLanguageAsID(EquepmentLabel1);
				}
			}
		}
		// Socket lines, only for ids starting with a digit up to 6 and a nonzero quality. A hole
		// code is two digits and "00" means empty. For a filled hole such as "32", the sprite is
		// "UIP_Gem_32", the first digit 3 selects entry 2 of the stone name and value tables, and
		// the second digit 2 is printed before the stone name. The first digit must be at least 1.
		if (UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6 && inv.itemQuality != 0)
		{
			if (inv.itemHole1 != "00")
			{
				spriteHolesAttr[0].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole1);
				int temInt1 = UnityBuiltins.parseInt(inv.itemHole1.Substring(0, 1));
				int temInt2 = UnityBuiltins.parseInt(inv.itemHole1.Substring(1, 1));
				if (labelPurple)
				{
					// The first hole line begins with three newlines; the other two holes begin
					// with one.
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n", "\n"), "\n"), "       [ff00ff]"), temInt2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temInt1 - 1])), " + "), getHole(inv.holeAttr1, inv.itemHole1)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temInt1 - 1])), "\n"));
				}
			}
			else
			{
				// An empty hole gets the bar sprite and a blank line, so each hole keeps its own
				// row in labelPurple.
				spriteHolesAttr[0].spriteName = "UIM_Gem_Bar ";
				if (labelPurple)
				{
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
				}
			}
			if (inv.itemHole2 != "00")
			{
				spriteHolesAttr[1].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole2);
				int temInt1 = UnityBuiltins.parseInt(inv.itemHole2.Substring(0, 1));
				int temInt2 = UnityBuiltins.parseInt(inv.itemHole2.Substring(1, 1));
				if (labelPurple)
				{
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n", "       [ff00ff]"), temInt2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temInt1 - 1])), " + "), getHole(inv.holeAttr2, inv.itemHole2)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temInt1 - 1])), "\n"));
				}
			}
			else
			{
				spriteHolesAttr[1].spriteName = "UIM_Gem_Bar ";
				if (labelPurple)
				{
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
				}
			}
			if (inv.itemHole3 != "00")
			{
				spriteHolesAttr[2].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole3);
				int temInt1 = UnityBuiltins.parseInt(inv.itemHole3.Substring(0, 1));
				int temInt2 = UnityBuiltins.parseInt(inv.itemHole3.Substring(1, 1));
				if (labelPurple)
				{
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n", "       [ff00ff]"), temInt2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temInt1 - 1])), " + "), getHole(inv.holeAttr3, inv.itemHole3)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temInt1 - 1])), "\n"));
				}
			}
			else
			{
				spriteHolesAttr[2].spriteName = "UIM_Gem_Bar ";
				if (labelPurple)
				{
					labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
				}
			}
		}
		else
		{
			// Items without socket lines hide all three hole sprites.
			spriteHolesAttr[0].gameObject.SetActiveRecursively(false);
			spriteHolesAttr[1].gameObject.SetActiveRecursively(false);
			spriteHolesAttr[2].gameObject.SetActiveRecursively(false);
		}
		// Quality 0 items drop the info text (only for ids starting below 7), the socket text and
		// the score, and hide XiaoHaoButton2.
		if (iv.itemQuality == 0)
		{
			if (UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) < 7)
			{
				LabelInfo.text = string.Empty;
			}
			if (labelPurple)
			{
				labelPurple.text = string.Empty;
			}
			Labeldefen.text = string.Empty;
			if (XiaoHaoButton2)
			{
				XiaoHaoButton2.SetActiveRecursively(false);
			}
		}
		if (SlotType.Formula == inv.slotType)
		{
			if (buttonsBijiao)
			{
				buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, (float)-240, buttonsBijiao.localPosition.z);
			}
		}
		// Warehouse slots move both button groups to y 3000; this path needs buttonsBijiao and
		// buttons4 assigned.
		if ((null != obt) && obt.myType == SlotType.Cangku)
		{
			buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, 3000f, buttonsBijiao.localPosition.z);
			buttons4.localPosition = new Vector3(buttons4.localPosition.x, 3000f, buttons4.localPosition.z);
		}
		ShowGem();
	}
	/// <summary>
	/// Returns the numeric bonus of the stone in one hole. It builds the id "81", then hType as an
	/// int, then hValue, finds the row of InventoryControl.GameItem with that ItemID and parses its
	/// ItemValue. For hType 2 and hValue 5 the id searched is "8125". An empty hole "00" and an id
	/// with no matching row both give 0.
	/// </summary>
	public virtual int getHole(HoleAttr hAttr, string hole)
	{
		if (hole == "00")
		{
			return 0;
		}
		int temInt = 0;
		foreach (YuanRow row in InventoryControl.GameItem.Rows)
		{
			string wp = null;
			wp = RuntimeServices.op_Addition(RuntimeServices.op_Addition("81", UnityBuiltins.parseInt((int)(hAttr.hType)).ToString()), hAttr.hValue.ToString());
			if (row["ItemID"].YuanColumnText == wp)
			{
				temInt = UnityBuiltins.parseInt(row["ItemValue"].YuanColumnText);
				return temInt;
			}
		}
		return 0;
	}
	/// <summary>
	/// Works out the id of the next item in the series by adding a tier step to the three-digit
	/// field at indexes 15 to 17. The digit at index 4 is normalised like a quality (6 and up minus
	/// 4). It then picks the step: 1 gives 0, 2 gives 4, 3 gives 8, and 4 or 5 give 12; any other
	/// digit keeps 6. For digit 7 (normalised to 3) and field "020", the result is 28, padded to
	/// "028". The id keeps characters 0..14 and 18..24 around the new field, so oldID must be at
	/// least 25 characters and anything past index 24 is dropped. A sum of 1000 or more gives four
	/// digits and a longer id.
	/// </summary>
	public virtual string getNewItemID(string oldID)
	{
		int num = 6;
		int temInt = 0;
		string endStr = null;
		int temInt2 = 0;
		temInt2 = UnityBuiltins.parseInt(oldID.Substring(4, 1));
		if (temInt2 >= 6)
		{
			temInt2 = temInt2 - 4;
		}
		int temj = 0;
		temj = temInt2;
		if (1 == temj)
		{
			num = 0;
		}
		else
		{
			if (2 == temj)
			{
				num = 4;
			}
			else
			{
				if (3 == temj)
				{
					num = 8;
				}
				else
				{
					if (4 == temj)
					{
						num = 12;
					}
					else
					{
						if (5 == temj)
						{
							num = 12;
						}
					}
				}
			}
		}
		temInt = (UnityBuiltins.parseInt(oldID.Substring(15, 3)) + num);
		endStr = temInt.ToString();
		if (endStr.Length == 1)
		{
			endStr = RuntimeServices.op_Addition("00", endStr);
		}
		else
		{
			if (endStr.Length == 2)
			{
				endStr = RuntimeServices.op_Addition("0", endStr);
			}
		}
		oldID = RuntimeServices.op_Addition(RuntimeServices.op_Addition(oldID.Substring(0, 15), endStr), oldID.Substring(18, 7));
		return oldID;
	}
	/// <summary>
	/// true selects the "_N" button sprite and false the "_O" one.
	/// </summary>
	public virtual void SetProduceItemButton(bool @bool)
	{
		if (@bool)
		{
			ProduceButton.spriteName = "UIH_Main_Button_N";
		}
		else
		{
			ProduceButton.spriteName = "UIH_Main_Button_O";
		}
	}
	/// <summary>
	/// Writes "have/need" into label num; MyNum 3 and NeedNum "5" give "3/5". num must be a valid
	/// index into UILabelNeedNum.
	/// </summary>
	public virtual void SetProduceItemNum(string NeedNum, int MyNum, int num)
	{
		UILabelNeedNum[num].text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MyNum.ToString(), "/"), NeedNum.ToString());
	}
	/// <summary>
	/// Socket-view variant of showEquItemInfo. It writes the same header, price, stat, attribute
	/// and score text, and it also fills the spriteHoles frames. Unlike showEquItemInfo it has no
	/// try blocks and writes InfoObj, labelWhite, labelGreen and labelPurple without null checks,
	/// so these must be assigned. obt must not be null, because its isShangDian is read unchecked
	/// in the price branch.
	/// </summary>
	public virtual void showHoleEquItemInfo(InventoryItem iv, BagItem obt)
	{
		int j = 0;
		OneBagItem = obt;
		InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, usey, InfoObj.transform.localPosition.z);
		InfoObj.SetActiveRecursively(true);
		if (DaoJuButton)
		{
			DaoJuButton.SetActiveRecursively(false);
		}
		ButtonMoveOut(true);
		if (oo == 1)
		{
			bagParent.localPosition = new Vector3(bagParent.localPosition.x, 3000f, bagParent.localPosition.z);
		}
		if (LaberQiangHuaHou)
		{
			LaberQiangHuaHou.text = string.Empty;
		}
		OneBagItem = obt;
		if (InfoObj)
		{
			InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, usey, InfoObj.transform.localPosition.z);
			InfoObj.SetActiveRecursively(true);
		}
		if (DaoJuButton)
		{
			DaoJuButton.SetActiveRecursively(false);
		}
		if (ObjBagJiaoYi)
		{
			ObjBagJiaoYi.localPosition = new Vector3(ObjBagJiaoYi.localPosition.x, 3000f, ObjBagJiaoYi.localPosition.z);
		}
		inv = iv;
		string temColor = null;
		// Slot types of 12 and above leave temColor null, so the name gets no prefix.
		if ((int)inv.slotType < 12)
		{
			if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
			{
				if (inv.itemQuality < 6)
				{
					temColor = colors[inv.itemQuality];
				}
				else
				{
					temColor = colors[inv.itemQuality - 4];
				}
			}
			else
			{
				if (inv.itemQuality < 6)
				{
					temColor = colors[inv.itemQuality];
				}
				else
				{
					temColor = colors[inv.itemQuality - 4];
				}
			}
		}
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages062");
		AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(iv.itemLevel, string.Empty));
		AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("meg0159");
		if ((null != OneBagItem) && OneBagItem.isShangDian)
		{
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition((ToInt.StrToInt(iv.costGold) * 2), string.Empty));
		}
		else
		{
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(ToInt.StrToInt(iv.costGold), string.Empty));
		}
		AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
		InventoryItem temInv = null;
		temInv = AllResources.InvmakerStatic.GetItemInfo(iv.itemID, iv);
		// Shop items always enter this branch. A blood cost that differs from the base definition
		// goes on a second line; otherwise gold and blood are merged at 500 per point and clamped
		// to 20000.
		if (ToInt.StrToInt(iv.costBlood) > 0 || OneBagItem.isShangDian)
		{
			if (temInv.costBlood != iv.costBlood)
			{
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(LabelJinBi.text, string.Empty));
				AllManage.AllMge.Keys.Add("\n");
				AllManage.AllMge.Keys.Add("messages053");
				AllManage.AllMge.Keys.Add(":");
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(ToInt.StrToInt(iv.costBlood), string.Empty));
				AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
			}
			else
			{
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("meg0159");
				AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Mathf.Clamp(ToInt.StrToInt(iv.costGold) + (ToInt.StrToInt(iv.costBlood) * 500), 0, 20000), string.Empty));
				AllManage.AllMge.SetLabelLanguageAsID(LabelJinBi);
			}
		}
		if (inv.ItemInfo != string.Empty)
		{
			LabelInfo.text = inv.ItemInfo;
		}
		else
		{
			LabelInfo.text = string.Empty;
		}
		invSprite.spriteName = inv.atlasStr;
		LabelName.text = RuntimeServices.op_Addition(temColor, inv.itemName);
		if (inv.itemHole > 0)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(LabelName.text, string.Empty));
			AllManage.AllMge.Keys.Add("\n[a0ffff]");
			AllManage.AllMge.Keys.Add("messages116");
			AllManage.AllMge.SetLabelLanguageAsID(LabelName);
		}
		Labelleixing.text = AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)(inv.slotType)]);
		if ((int)inv.WeaponType == 0)
		{
			Labelzhiye.text = AllManage.AllMge.Loc.Get(inv.professionTypeStr[(int)(inv.professionType)]);
		}
		else
		{
			Labelzhiye.text = AllManage.AllMge.Loc.Get(Inventorymaker.wuqiTypeStrStatic[inv.WeaponPlus + UnityBuiltins.parseInt((int)(inv.WeaponType))]);
		}
		if (inv.slotType == SlotType.Rear)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Labelzhiye.text, "\n"));
			AllManage.AllMge.Keys.Add("messages064");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.needPVPPoint, string.Empty));
			AllManage.AllMge.SetLabelLanguageAsID(Labelzhiye);
		}
		Labelshuxing.text = string.Empty;
		if (labelWhite)
		{
			labelWhite.text = string.Empty;
		}
		if (labelGreen)
		{
			labelGreen.text = string.Empty;
		}
		if (labelPurple)
		{
			labelPurple.text = string.Empty;
		}
		if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2 || inv.buildItemSlotType == SlotType.Weapon1 || inv.buildItemSlotType == SlotType.Weapon2)
		{
			if ((inv.slotType == SlotType.Weapon1 && inv.professionType == ProfessionType.Soldier) || (inv.buildItemSlotType == SlotType.Weapon1 && inv.professionType == ProfessionType.Soldier))
			{
				labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATatkStr, inv.ATatk), " "), inv.AtarmorStr), inv.ATarmor), "\n"));
			}
			else
			{
				labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATatkStr, inv.ATatk), "\n"));
			}
		}
		else
		{
			labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.AtarmorStr, inv.ATarmor), "\n"));
		}
		// Unlike showEquItemInfo, a "+" sits between the stamina name and its value.
		labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATnailiStr, "+"), inv.ATnaili), "\n"));
		switch (iv.professionType)
		{
		case ProfessionType.Soldier:
			labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATliliangStr, inv.ATliliang), " \n"));
			break;
		case ProfessionType.Robber:
			labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATminjieStr, inv.ATminjie), " \n"));
			break;
		case ProfessionType.Master:
			labelWhite.text = RuntimeServices.op_Addition(labelWhite.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.ATzhiliStr, inv.ATzhili), " \n"));
			break;
		}
		abtType temabtType = default(abtType);
		if (!string.IsNullOrEmpty(inv.itemBuild))
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[03e6f7]");
			AllManage.AllMge.Keys.Add("messages065");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(UnityBuiltins.parseInt(inv.itemBuild), "\n"));
			AllManage.AllMge.Keys.Add("info871");
			AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.ATzongfen, string.Empty));
			AllManage.AllMge.SetLabelLanguageAsID(Labeldefen);
		}
		// Same successor lookup as in showEquItemInfo, for ids starting with a digit up to 6.
		if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
		{
			newInv.itemID = getNewItemID(inv.itemID);
			newInv = AllResources.InvmakerStatic.GetItemInfo(newInv.itemID, newInv);
		}
		int bsjiashu = 0;
		bsjiashu = AllResources.InvmakerStatic.GetInvFenMuAsQuality(iv);
		int temQuality = 0;
		temQuality = iv.itemQuality;
		if (temQuality >= 6)
		{
			temQuality = temQuality - 4;
		}
		// Same quality tiers as in showEquItemInfo: the first attribute from 2, the second from 3,
		// the third from 4, with blank lines below the tier.
		if (null != iv.ATabt1)
		{
			temabtType = iv.ATabt1.iType;
			if (temQuality >= 2)
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt1.iStr[(int)(iv.ATabt1.iType)])), "+"), iv.ATabt1.iValue), "\n"));
				if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt1, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 1, bsjiashu).ATabt1.iValue), AllManage.AllMge.Loc.Get(iv.ATabt1.iStr[(int)(iv.ATabt1.iType)])), "\n"));
				}
			}
			else
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
				if (LaberQiangHuaHou)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
				}
			}
		}
		if (null != iv.ATabt2)
		{
			temabtType = iv.ATabt2.iType;
			if (temQuality >= 3)
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt2.iStr[(int)(iv.ATabt2.iType)])), "+"), iv.ATabt2.iValue), "\n"));
				if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt2, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 2, bsjiashu).ATabt2.iValue), AllManage.AllMge.Loc.Get(iv.ATabt2.iStr[(int)(iv.ATabt2.iType)])), "\n"));
				}
			}
			else
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
				if (LaberQiangHuaHou)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
				}
			}
		}
		if (null != iv.ATabt3)
		{
			temabtType = iv.ATabt3.iType;
			if (temQuality >= 4)
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]", AllManage.AllMge.Loc.Get(iv.ATabt3.iStr[(int)(iv.ATabt3.iType)])), "+"), iv.ATabt3.iValue), "\n"));
				if (LaberQiangHuaHou && UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) <= 6)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff00]+", AllResources.InvmakerStatic.getAtb(newInv.itemAbt3, newInv.ItemPinZhiLevel, newInv.slotType, newInv.professionType, newInv, 3, bsjiashu).ATabt3.iValue), AllManage.AllMge.Loc.Get(iv.ATabt3.iStr[(int)(iv.ATabt3.iType)])), "\n"));
				}
			}
			else
			{
				labelGreen.text = RuntimeServices.op_Addition(labelGreen.text, "\n");
				if (LaberQiangHuaHou)
				{
					LaberQiangHuaHou.text = RuntimeServices.op_Addition(LaberQiangHuaHou.text, "\n");
				}
			}
		}
		// Hole frames: j runs from 1 to 3, and hole j-1 gets the bar sprite when j+1 is at most
		// itemHole, otherwise the punch sprite. With itemHole 2 this gives bar, punch, punch.
		// Filled holes below then swap in their gem sprite.
		for (j = 1; j < 4; j++)
		{
			if (j + 1 <= inv.itemHole)
			{
				spriteHoles[j - 1].spriteName = "UIM_Gem_Bar ";
			}
			else
			{
				spriteHoles[j - 1].spriteName = "UIB_Punch";
			}
		}
		int temHole1 = 0;
		int temHole2 = 0;
		// Hole codes read as in showEquItemInfo: the first digit indexes the stone tables minus
		// one, and the second digit is printed in front. Here the gem sprite also goes on the
		// frame sprite.
		if (inv.itemHole1 != "00")
		{
			spriteHolesAttr[0].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole1);
			spriteHoles[0].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole1);
			temHole1 = UnityBuiltins.parseInt(inv.itemHole1.Substring(0, 1));
			temHole2 = UnityBuiltins.parseInt(inv.itemHole1.Substring(1, 1));
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("    [ff00ff]", temHole2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temHole1 - 1])), " + "), getHole(inv.holeAttr1, inv.itemHole1)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temHole1 - 1])), "\n"));
		}
		else
		{
			spriteHolesAttr[0].spriteName = "UIM_Gem_Bar ";
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
		}
		if (inv.itemHole2 != "00")
		{
			spriteHolesAttr[1].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole2);
			spriteHoles[1].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole2);
			temHole1 = UnityBuiltins.parseInt(inv.itemHole2.Substring(0, 1));
			temHole2 = UnityBuiltins.parseInt(inv.itemHole2.Substring(1, 1));
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("    [ff00ff]", temHole2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temHole1 - 1])), " + "), getHole(inv.holeAttr2, inv.itemHole2)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temHole1 - 1])), "\n"));
		}
		else
		{
			spriteHolesAttr[1].spriteName = "UIM_Gem_Bar ";
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
		}
		if (inv.itemHole3 != "00")
		{
			spriteHolesAttr[2].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole3);
			spriteHoles[2].spriteName = RuntimeServices.op_Addition("UIP_Gem_", inv.itemHole3);
			temHole1 = UnityBuiltins.parseInt(inv.itemHole3.Substring(0, 1));
			temHole2 = UnityBuiltins.parseInt(inv.itemHole3.Substring(1, 1));
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("    [ff00ff]", temHole2), AllManage.AllMge.Loc.Get(AllResources.StoneTypeInfo[temHole1 - 1])), " + "), getHole(inv.holeAttr3, inv.itemHole3)), AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[temHole1 - 1])), "\n"));
		}
		else
		{
			spriteHolesAttr[2].spriteName = "UIM_Gem_Bar ";
			labelPurple.text = RuntimeServices.op_Addition(labelPurple.text, "\n");
		}
		// Score block written even when itemBuild is empty, unlike showEquItemInfo.
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("[03e6f7]");
		AllManage.AllMge.Keys.Add("messages065");
		AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(UnityBuiltins.parseInt(inv.itemBuild), "\n"));
		AllManage.AllMge.Keys.Add("info871");
		AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(inv.ATzongfen, string.Empty));
		AllManage.AllMge.SetLabelLanguageAsID(Labeldefen);
	}
	/// <summary>
	/// Coroutine run by a button; it has to be started with StartCoroutine. It takes one of three
	/// paths by slot type. A formula is learned through the crafting controller. A pack is opened
	/// if its id prefix and the player level allow it. Anything else is offered to the equipment
	/// slots, or consumed if its id starts "83". Most success paths end with InfoClose.
	/// </summary>
	public virtual IEnumerator ZhuangBeiItem()
	{
		bool temBool = false;
		// Looks up ps once when MainCharacter exists. The branches below then read ps without
		// checking it.
		if (null == ps && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (SlotType.Formula == inv.slotType)
		{
			// Opens the crafting panel and waits three frames before taking
			// AllManage.inventoryProduceStatic. The player's Prestige, parsed as an int, must
			// reach needPVEPoint.
			AllManage.UIALLPCStatic.showHeCheng3();
			yield return (object) null;
			yield return (object) null;
			yield return (object) null;
			inventoryProduce = AllManage.inventoryProduceStatic;
			if (UnityBuiltins.parseInt(ps.Prestige) >= inv.needPVEPoint)
			{
				// XueXi reports whether the formula was taken. On success the item is removed from
				// the bag by id and the panel closes; on failure "tips012" is shown, and too
				// little prestige shows "tips013".
				temBool = inventoryProduce.XueXi(inv.itemID);
				if (temBool)
				{
					AllManage.InvclStatic.ClearOneBagItem(inv.itemID);
					InfoClose();
				}
				else
				{
					AllManage.tsStatic.Show("tips012");
				}
			}
			else
			{
				AllManage.tsStatic.Show("tips013");
			}
		}
		else
		{
			if (SlotType.Packs == inv.slotType)
			{
				// Packs need free bag space; a full bag shows a confirmation with "tips030"
				// instead.
				if (!AllManage.InvclStatic.isBagFull())
				{
					// "890" packs, and "89" packs with a third digit of 4 or more, open only at
					// level LevelNum or above. A level below LevelNum shows "tips017" whatever the
					// pack type.
					if (((inv.itemID.Substring(0, 3) == "890") || (inv.itemID.Substring(0, 2) == "89" && UnityBuiltins.parseInt(inv.itemID.Substring(2, 1)) >= 4)) && UnityBuiltins.parseInt(ps.Level) >= inv.LevelNum)
					{
						AllManage.InvclStatic.LookLiBaoItemAsID(inv.itemID);
						InfoClose();
					}
					if (UnityBuiltins.parseInt(ps.Level) < inv.LevelNum)
					{
						AllManage.tsStatic.Show("tips017");
					}
					if (inv.itemID.Substring(0, 3) == "891")
					{
						// "891" packs first consume one item whose id is built from this one: the
						// first two characters, "2", the character at index 3, ",01,", then the
						// character at index 8. An id beginning "8915" with 3 at index 8 consumes
						// "8925,01,3". If that item cannot be used, "info996" is shown and the
						// pack stays closed.
						if (AllManage.InvclStatic.useBagItem(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(inv.itemID.Substring(0, 2), "2"), inv.itemID.Substring(3, 1)), ",01,"), inv.itemID.Substring(8, 1)), 1))
						{
							AllManage.InvclStatic.LookLiBaoItemAsID(inv.itemID);
							InfoClose();
						}
						else
						{
							AllManage.tsStatic.Show("info996");
						}
					}
					// "893" packs open with no level or item check.
					if (inv.itemID.Substring(0, 3) == "893")
					{
						AllManage.InvclStatic.LookLiBaoItemAsID(inv.itemID);
						InfoClose();
					}
				}
				else
				{
					AllManage.qrStatic.ShowQueRen(gameObject, string.Empty, string.Empty, "tips030");
				}
			}
			else
			{
				// The item goes to the first slot in EquItems whose OtherZhuangBei accepts it. The
				// source bag slot is emptied before RealSetZHuangbei, and the coroutine ends at
				// once, so the "83" check below is skipped.
				for (int i = 0; i < EquItems.Length; i++)
				{
					temBool = EquItems[i].OtherZhuangBei(inv);
					if (temBool)
					{
						OneBagItem.OtherYiChu();
						EquItems[i].canJiaoHuan = true;
						EquItems[i].RealSetZHuangbei(inv);
						InfoClose();
						yield break;
					}
				}
				// Items starting "83" can be used only outside battle mode. The player action and
				// show0 are started, one item is consumed and the panel closes; in battle
				// "tips015" is shown.
				if (inv.itemID.Substring(0, 2) == "83")
				{
					if (!ps.battlemod)
					{
						if (null != ps)
						{
							StartCoroutine(ps.PlayerAction(inv.itemID));
							StartCoroutine(AllManage.UIALLPCStatic.show0());
						}
						AllManage.InvclStatic.useBagItem(inv.itemID, 1);
						InfoClose();
					}
					else
					{
						AllManage.tsStatic.Show("tips015");
					}
				}
			}
		}
		yield return (object) null;
	}
	/// <summary>
	/// Sends the shown item's id, in square brackets, to the team channel with the player name from
	/// the first row of BtnGameManager.yt, then starts show0. Calls within 2 seconds of the last
	/// accepted one are ignored.
	/// </summary>
	public virtual void FaLiaoTian()
	{
		if (Time.time >= ptime)
		{
			ptime = Time.time + 2f;
			object[] temObj = null;
			Color temColor;
			temColor = default(Color);
			temObj = (object[])new UnityScript.Lang.Array(2).ToBuiltin(typeof(object));
			temObj[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[", inv.itemID), "]");
			if ((int)inv.slotType < 12)
			{
				int temInt = 0;
				if (inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2)
				{
					if (inv.itemQuality < 6)
					{
						temInt = inv.itemQuality;
					}
					else
					{
						temInt = inv.itemQuality - 4;
					}
					int temj = 0;
					temj = temInt;
					if (1 == temj)
					{
						temColor = Color.white;
					}
					else
					{
						if (2 == temj)
						{
							temColor = Color.green;
						}
						else
						{
							if (3 == temj)
							{
								temColor = Color.blue;
							}
							else
							{
								if (4 == temj)
								{
									temColor = ColorZi;
								}
								else
								{
									if (5 == temj)
									{
										temColor = ColorCheng;
									}
								}
							}
						}
					}
				}
				else
				{
					if (inv.itemQuality < 6)
					{
						temInt = inv.itemQuality;
					}
					else
					{
						temInt = inv.itemQuality - 4;
					}
					int temj = 0;
					temj = temInt;
					if (1 == temj)
					{
						temColor = Color.white;
					}
					else
					{
						if (2 == temj)
						{
							temColor = Color.green;
						}
						else
						{
							if (3 == temj)
							{
								temColor = Color.blue;
							}
							else
							{
								if (4 == temj)
								{
									temColor = ColorZi;
								}
								else
								{
									if (5 == temj)
									{
										temColor = ColorCheng;
									}
								}
							}
						}
					}
				}
			}
			temObj[1] = temColor;
			string[] temObjs = new string[1];
			string temInt2 = null;
			// Ids starting "9" or with a first digit below 7 keep only the part before the first
			// comma; others are cut to 9 characters. "123,45" is sent as "[123]".
			if (inv.itemID.Substring(0, 1) == "9" || UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) < 7)
			{
				temInt2 = inv.itemID.Split(DStr.ToCharArray())[0];
			}
			else
			{
				temInt2 = inv.itemID;
				if (temInt2.Length > 9)
				{
					temInt2 = temInt2.Substring(0, 9);
				}
			}
			temObjs[0] = "33";
			InRoom.GetInRoomInstantiate().SendMessage(temObjs, MessageType.Team, RuntimeServices.op_Addition(RuntimeServices.op_Addition("[", temInt2), "]"), BtnGameManager.yt.Rows[0]["PlayerName"].YuanColumnText);
			StartCoroutine(AllManage.UIALLPCStatic.show0());
		}
	}
	/// <summary>
	/// Opens the comparison view: the second info panel is shown at x -350, y 0, the equipment
	/// parent is moved to y 3000, and inv is handed to BiJiaoNewPes.
	/// </summary>
	public virtual void BiJiaoItem()
	{
		AllManage.InvclStatic.BagGuiWeiNoInfo();
		OtherinvInfoObj.gameObject.SetActiveRecursively(true);
		OtherinvInfoObj.transform.localPosition = new Vector3(OtherinvInfoObj.transform.localPosition.x, 0f, OtherinvInfoObj.transform.localPosition.z);
		OtherinvInfoObj.transform.localPosition = new Vector3((float)(-350), OtherinvInfoObj.transform.localPosition.y, OtherinvInfoObj.transform.localPosition.z);
		EquepParent.localPosition = new Vector3(EquepParent.localPosition.x, 3000f, EquepParent.localPosition.z);
		AllManage.InvclStatic.BiJiaoNewPes(inv);
	}
	/// <summary>
	/// Coroutine that waits one frame first, so the positions it sets land after any set during the
	/// current frame. false moves the comparison buttons to y 3000 and true puts them at -240.
	/// </summary>
	public virtual IEnumerator ButtonMoveOutBiJiao(bool @bool)
	{
		yield return (object) null;
		if (buttonsBijiao)
		{
			if (!@bool)
			{
				buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, 3000f, buttonsBijiao.localPosition.z);
			}
			else
			{
				buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, (float)-240, buttonsBijiao.localPosition.z);
			}
			if (LabelMaiRu)
			{
				// Switches MaichuItem to its second branch and changes the LabelMaiRu text.
				isMaiChu = false;
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages072");
				AllManage.AllMge.SetLabelLanguageAsID(LabelMaiRu);
			}
		}
	}
	/// <summary>
	/// Button handler with two branches chosen by isMaiChu. The first removes the item from the bag
	/// through YesMaiChu, either directly or after a confirmation. The second buys it through
	/// YesMaiRu. Both branches copy inv into AllManage.inv, where the callbacks read it, and the
	/// panel always closes at the end.
	/// </summary>
	public virtual void MaichuItem()
	{
		if (isMaiChu)
		{
			if (cantMaichu)
			{
				cantMaichu = false;
				AllManage.tsStatic.Show("tips016");
				InfoClose();
				return;
			}
			else
			{
				AllManage.inv = inv;
				// A confirmation appears only when the "ConsumerTip" preference is 1 and quality
				// is above 3. Its price is the same clamped gold-plus-500-per-blood figure shown
				// on the panel.
				if (1 == PlayerPrefs.GetInt("ConsumerTip", 0) && inv.itemQuality > 3)
				{
					AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiChu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info295"), inv.itemName), AllManage.AllMge.Loc.Get("info285")), Mathf.Clamp(ToInt.StrToInt(inv.costGold) + (ToInt.StrToInt(inv.costBlood) * 500), 0, 20000)), AllManage.AllMge.Loc.Get("info296")), 1);
				}
				else
				{
					YesMaiChu();
				}
			}
		}
		else
		{
			AllManage.inv = inv;
			// The purchase confirmation is skipped when "ConsumerTip" is not 1 or during tutorial
			// 5 step 1; in those cases YesMaiRu runs at once.
			if (1 == PlayerPrefs.GetInt("ConsumerTip", 0) && (5 != AllManage.jiaochengCLStatic.JiaoChengID || 1 != AllManage.jiaochengCLStatic.step))
			{
				if (SlotType.Formula == AllManage.inv.slotType)
				{
					AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), inv.needHeroBadge), AllManage.AllMge.Loc.Get("info1064")), string.Empty), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
				}
				else
				{
					if (SlotType.Formula == AllManage.inv.slotType)
					{
						AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), inv.needConquerBadge), AllManage.AllMge.Loc.Get("info1065")), string.Empty), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
					}
					else
					{
						// For ordinary items the message shows double costGold, plus the blood
						// phrase when costBlood is nonzero.
						if (ToInt.StrToInt(inv.costBlood) != 0)
						{
							useBuyStr = RuntimeServices.op_Addition(ToInt.StrToInt(inv.costBlood), AllManage.AllMge.Loc.Get("info297"));
						}
						else
						{
							useBuyStr = string.Empty;
						}
						AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), (ToInt.StrToInt(inv.costGold) * 2)), AllManage.AllMge.Loc.Get("info296")), useBuyStr), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
					}
				}
			}
			else
			{
				YesMaiRu();
			}
		}
		// Runs whichever branch was taken; any open dialog keeps working from AllManage.inv.
		InfoClose();
	}
	/// <summary>
	/// Sale confirmation with its price taken from objs[1].
	/// </summary>
	public virtual void YesMaiChuTips(object[] objs)
	{
		AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiChu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info295"), inv.itemName), AllManage.AllMge.Loc.Get("info285")), objs[1]), AllManage.AllMge.Loc.Get("info296")));
	}
	/// <summary>
	/// Purchase confirmation showing the hero badge cost from objs[5].
	/// </summary>
	public virtual void YesMaiChuTipsneedHeroBadge(object[] objs)
	{
		AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), objs[5]), AllManage.AllMge.Loc.Get("info1064")), string.Empty), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
	}
	/// <summary>
	/// Purchase confirmation showing the conquer badge cost from objs[6].
	/// </summary>
	public virtual void YesMaiChuTipsneedConquerBadge(object[] objs)
	{
		AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), objs[6]), AllManage.AllMge.Loc.Get("info1065")), string.Empty), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
	}
	/// <summary>
	/// Purchase confirmation: objs[1] is the blood cost, which adds the blood phrase when nonzero,
	/// and objs[2] is the gold figure.
	/// </summary>
	public virtual void YesMaiRuTips(object[] objs)
	{
		if (!RuntimeServices.EqualityOperator(objs[1], 0))
		{
			useBuyStr = RuntimeServices.op_Addition(objs[1], AllManage.AllMge.Loc.Get("info297"));
		}
		else
		{
			useBuyStr = string.Empty;
		}
		AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesMaiRu", "NoMai", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info298"), string.Empty), objs[2]), AllManage.AllMge.Loc.Get("info296")), useBuyStr), AllManage.AllMge.Loc.Get("messages072")), inv.itemName), "？"));
	}
	/// <summary>
	/// Hands the sale to UseNewMoney with UseMoneyType.Friends, the amounts 500 and 0, the item id
	/// and "realYesMaiChu" as the method to call back on this object.
	/// </summary>
	public virtual void YesMaiChu()
	{
		AllManage.AllMge.UseNewMoney(UseMoneyType.Friends, 500, 0, AllManage.inv.itemID, gameObject, "realYesMaiChu");
	}
	/// <summary>
	/// Removes AllManage.inv from the bag. The server is told and the bag redrawn only when
	/// DesBagItem succeeds. AllManage.inv is cleared in either case.
	/// </summary>
	public virtual void realYesMaiChu()
	{
		if (AllManage.InvclStatic.DesBagItem(AllManage.inv))
		{
			if (null == ps && PlayerStatus.MainCharacter)
			{
				ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			}
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.InventoryMaiBag, AllManage.inv.itemID);
			AllManage.InvclStatic.UpdateBagItem();
		}
		AllManage.inv = null;
	}
	/// <summary>
	/// Buys AllManage.inv. During tutorial 5 step 1 the item is added to the bag locally, after the
	/// tutorial check or the player's blood and money checks pass. Otherwise a server request is
	/// made through RunOpenLoading. AllManage.inv is cleared at the end in every case.
	/// </summary>
	public virtual void YesMaiRu()
	{
		if (null == ps && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		string wp = null;
		if (5 == AllManage.jiaochengCLStatic.JiaoChengID && 1 == AllManage.jiaochengCLStatic.step)
		{
			if ((5 == AllManage.jiaochengCLStatic.JiaoChengID && 1 == AllManage.jiaochengCLStatic.step && AllManage.InvclStatic.TutorialsDetectionAsID("51")) || (ps.isBlood(ToInt.StrToInt(AllManage.inv.costBlood)) && ps.isMoney(ToInt.StrToInt(AllManage.inv.costGold))))
			{
				if (5 == AllManage.jiaochengCLStatic.JiaoChengID && 1 == AllManage.jiaochengCLStatic.step && !AllManage.InvclStatic.TutorialsDetectionAsID("51"))
				{
					wp = null;
				}
				InventoryItem temInv = null;
				temInv = new InventoryItem();
				// Quality 0 items with a first digit below 7 get a random quality. Range(1, 1000)
				// yields 1..999: 999 gives 4, 901..998 gives 3, 201..900 gives 2 and 1..200 gives
				// 1, which is 1, 98, 700 and 200 chances in 999. MakeItemID2 then builds the id
				// from that quality and the first two digits.
				if (0 == AllManage.inv.itemQuality && UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)) < 7)
				{
					int rtem = 0;
					int qint = 0;
					rtem = UnityEngine.Random.Range(1, 1000);
					if (rtem > 998)
					{
						qint = 4;
					}
					else
					{
						if (rtem > 900)
						{
							qint = 3;
						}
						else
						{
							if (rtem > 200)
							{
								qint = 2;
							}
							else
							{
								qint = 1;
							}
						}
					}
					wp = AllResources.staticLT.MakeItemID2(wp, qint, UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)), UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(1, 1)));
					temInv = AllResources.InvmakerStatic.GetItemInfo(wp, temInv);
					// The stored gold and blood costs are halved with integer division before the
					// item is added, so 151 becomes 75.
					temInv.costGold = ToInt.IntToStr(ToInt.StrToInt(temInv.costGold) / 2);
					temInv.costBlood = ToInt.IntToStr(ToInt.StrToInt(temInv.costBlood) / 2);
					AllManage.InvclStatic.AddBagItem(temInv);
					// The server is told of the add twice, as copyinventory and copyinventoryshop,
					// using the new random id.
					InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventory, temInv.itemID);
					InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventoryshop, temInv.itemID);
				}
				else
				{
					wp = AllManage.inv.itemID;
					temInv = AllResources.InvmakerStatic.GetItemInfo(wp, temInv);
					temInv.costGold = ToInt.IntToStr(ToInt.StrToInt(temInv.costGold) / 2);
					temInv.costBlood = ToInt.IntToStr(ToInt.StrToInt(temInv.costBlood) / 2);
					AllManage.InvclStatic.AddBagItem(temInv);
					InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventory, AllManage.inv.itemID);
					InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventoryshop, AllManage.inv.itemID);
				}
				if (null != MaiBag)
				{
					MaiBag.OtherYiChu();
					MaiBag = null;
				}
				AllManage.InvclStatic.UpdateBagItem();
			}
		}
		else
		{
			// Outside the tutorial step, formulas and Rear items skip the local blood and money
			// check; every other item needs both isBlood and isMoney.
			if (SlotType.Formula == AllManage.inv.slotType || SlotType.Rear == AllManage.inv.slotType || (5 == AllManage.jiaochengCLStatic.JiaoChengID && 1 == AllManage.jiaochengCLStatic.step && AllManage.InvclStatic.TutorialsDetectionAsID("51") || ps.isBlood(ToInt.StrToInt(AllManage.inv.costBlood)) && ps.isMoney(ToInt.StrToInt(AllManage.inv.costGold))))
			{
				if (5 == AllManage.jiaochengCLStatic.JiaoChengID && 1 == AllManage.jiaochengCLStatic.step && AllManage.InvclStatic.TutorialsDetectionAsID("51"))
				{
					PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
					{
						InRoom.GetInRoomInstantiate().BuyStoreClient(AllManage.invCangKuStatic.nowSelectStoreType, NowClickItemIndex, 0, 0, DungeonControl.level, AllManage.inv.itemID);
					}
					);
				}
				else
				{
					if (0 == AllManage.inv.itemQuality && UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)) < 7)
					{
						PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
						{
							// A random-quality purchase is sent to GetRandomItem with
							// NowClickItemIndex minus 12, the dungeon level, and negative costs:
							// gold is -2 × costGold and blood is -costBlood. costGold 150 and
							// costBlood 2 send -300 and -2.
							InRoom.GetInRoomInstantiate().GetRandomItem(NowClickItemIndex - 12, DungeonControl.level, (ToInt.StrToInt(AllManage.inv.costGold) * (int)-1 * 2), ToInt.StrToInt(AllManage.inv.costBlood) * (int)-1);
						}
						);
					}
					else
					{
						// Other purchases send BuyStoreClient with the selected store type, the
						// shop index, the same negative costs, the dungeon level and the item id.
						PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
						{
							InRoom.GetInRoomInstantiate().BuyStoreClient(AllManage.invCangKuStatic.nowSelectStoreType, NowClickItemIndex, ToInt.StrToInt(AllManage.inv.costGold) * (int)-1 * 2, ToInt.StrToInt(AllManage.inv.costBlood) * (int)-1, DungeonControl.level, AllManage.inv.itemID);
						}
						);
					}
				}
			}
		}
		AllManage.inv = null;
	}
	/// <summary>
	/// Same local add as the tutorial branch of YesMaiRu, with random quality for quality-0 items
	/// and halved costs, but without any tutorial, blood or money check.
	/// </summary>
	public virtual void realYesMaiRu()
	{
		string wp = null;
		InventoryItem temInv = null;
		temInv = new InventoryItem();
		if (0 == AllManage.inv.itemQuality && UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)) < 7)
		{
			int rtem = 0;
			int qint = 0;
			rtem = UnityEngine.Random.Range(1, 1000);
			if (rtem > 998)
			{
				qint = 4;
			}
			else
			{
				if (rtem > 900)
				{
					qint = 3;
				}
				else
				{
					if (rtem > 200)
					{
						qint = 2;
					}
					else
					{
						qint = 1;
					}
				}
			}
			wp = AllResources.staticLT.MakeItemID2(wp, qint, UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)), UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(1, 1)));
			temInv = AllResources.InvmakerStatic.GetItemInfo(wp, temInv);
			temInv.costGold = ToInt.IntToStr(ToInt.StrToInt(temInv.costGold) / 2);
			temInv.costBlood = ToInt.IntToStr(ToInt.StrToInt(temInv.costBlood) / 2);
			AllManage.InvclStatic.AddBagItem(temInv);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventory, temInv.itemID);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventoryshop, temInv.itemID);
		}
		else
		{
			wp = AllManage.inv.itemID;
			temInv = AllResources.InvmakerStatic.GetItemInfo(wp, temInv);
			temInv.costGold = ToInt.IntToStr(ToInt.StrToInt(temInv.costGold) / 2);
			temInv.costBlood = ToInt.IntToStr(ToInt.StrToInt(temInv.costBlood) / 2);
			AllManage.InvclStatic.AddBagItem(temInv);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventory, AllManage.inv.itemID);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.copyinventoryshop, AllManage.inv.itemID);
		}
		if (null != MaiBag)
		{
			MaiBag.OtherYiChu();
			MaiBag = null;
		}
		AllManage.InvclStatic.UpdateBagItem();
	}
	/// <summary>
	/// Passed as the second callback name in every confirmation dialog here; it does nothing.
	/// </summary>
	public virtual void NoMai()
	{
	}
	/// <summary>
	/// Shows a non-inventory item from plain strings. Every text label is cleared first, then the
	/// name is prefixed "[0000ff]" and info is put in Labelshuxing. The buttons in DaoJuNonButtons
	/// are hidden, so only the remaining ones act on DaoJuid.
	/// </summary>
	public virtual void ShouDaoJuItem(string id, string Name, string info, string icon)
	{
		LabelName.text = string.Empty;
		Labelleixing.text = string.Empty;
		Labelzhiye.text = string.Empty;
		Labelshuxing.text = string.Empty;
		if (labelWhite)
		{
			labelWhite.text = string.Empty;
		}
		if (labelGreen)
		{
			labelGreen.text = string.Empty;
		}
		if (labelPurple)
		{
			labelPurple.text = string.Empty;
		}
		Labeldefen.text = string.Empty;
		LabelLevel.text = string.Empty;
		LabelJinBi.text = string.Empty;
		LabelInfo.text = string.Empty;
		if (buttonsBijiao)
		{
			buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, (float)-240, buttonsBijiao.localPosition.z);
		}
		if (buttons4)
		{
			buttons4.localPosition = new Vector3(buttons4.localPosition.x, 0f, buttons4.localPosition.z);
		}
		// A blank InventoryItem replaces inv, so nothing of the previously shown item stays in it.
		inv = new InventoryItem();
		DaoJuid = id;
		InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, usey, InfoObj.transform.localPosition.z);
		InfoObj.SetActiveRecursively(true);
		invSprite.spriteName = icon;
		LabelName.text = RuntimeServices.op_Addition("[0000ff]", Name);
		Labelshuxing.text = info;
		for (int i = 0; i < DaoJuNonButtons.Length; i++)
		{
			DaoJuNonButtons[i].SetActiveRecursively(false);
		}
		// Exceptions from missing hole sprites are discarded, so the rest of the panel stays
		// shown.
		try
		{
			spriteHolesAttr[0].gameObject.SetActiveRecursively(false);
			spriteHolesAttr[1].gameObject.SetActiveRecursively(false);
			spriteHolesAttr[2].gameObject.SetActiveRecursively(false);
		}
		catch (System.Exception)
		{
		}
	}
	/// <summary>
	/// Uses the item whose id ShouDaoJuItem stored, then closes the panel.
	/// </summary>
	public virtual void UseDaoJu()
	{
		AllManage.InvclStatic.UseDaojuAsID(DaoJuid);
		InfoClose();
	}
	public virtual void ShowDaoJuInfo()
	{
	}
	/// <summary>
	/// Acts only when buttons4 is assigned. false moves buttons4 to y 3000 and leaves buttonsBijiao
	/// alone. true puts buttons4 at 0 and buttonsBijiao at -240, so it then needs buttonsBijiao as
	/// well.
	/// </summary>
	public virtual void ButtonMoveOut(bool @bool)
	{
		if (buttons4 != null)
		{
			if (!@bool)
			{
				buttons4.localPosition = new Vector3(buttons4.localPosition.x, 3000f, buttons4.localPosition.z);
			}
			else
			{
				buttonsBijiao.localPosition = new Vector3(buttonsBijiao.localPosition.x, (float)-240, buttonsBijiao.localPosition.z);
				buttons4.localPosition = new Vector3(buttons4.localPosition.x, 0f, buttons4.localPosition.z);
			}
		}
	}
	/// <summary>
	/// Undoes the show methods. The other-player view is re-enabled and its render cancelled, and
	/// the parent panels are restored. InfoObj goes back to y 3000 and is deactivated, along with
	/// the second info panel. In store mode control returns to the store.
	/// </summary>
	public virtual void InfoClose()
	{
		if (ShowOtherPlayer)
		{
			ShowOtherPlayer.enabled = true;
			ShowOtherPlayer.cancelrenderCSNow();
		}
		// EquepParent goes back to y 0 only outside warehouse and shop modes; bagParent is
		// restored in every mode.
		if (AllManage.InvclStatic.isCangku)
		{
		}
		else
		{
			if (AllManage.InvclStatic.isShangdian)
			{
			}
			else
			{
				if (EquepParent)
				{
					EquepParent.localPosition = new Vector3(EquepParent.localPosition.x, 0f, EquepParent.localPosition.z);
				}
			}
		}
		bagParent.localPosition = new Vector3(bagParent.localPosition.x, 0f, bagParent.localPosition.z);
		InfoObj.transform.localPosition = new Vector3(InfoObj.transform.localPosition.x, 3000f, InfoObj.transform.localPosition.z);
		InfoObj.SetActiveRecursively(false);
		if (invInfoObj)
		{
			((Component)invInfoObj).gameObject.SetActiveRecursively(false);
		}
		if (null != uicl && uicl.isStore)
		{
			uicl.returnStore();
		}
	}
	/// <summary>
	/// Shows every object in gem when the shown id starts with a digit below 7, and hides them
	/// otherwise. It needs inv with a non-empty itemID, which the show methods set.
	/// </summary>
	public virtual void ShowGem()
	{
		int i = 0;
		if (gem != null)
		{
			if (UnityBuiltins.parseInt(inv.itemID.Substring(0, 1)) < 7)
			{
				for (i = 0; i < gem.Length; i++)
				{
					gem[i].SetActive(true);
				}
			}
			else
			{
				for (i = 0; i < gem.Length; i++)
				{
					gem[i].SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Hides the buttons in DaoJuNonButtons, the same set that ShouDaoJuItem hides.
	/// </summary>
	public virtual void CloseDownButton()
	{
		for (int i = 0; i < DaoJuNonButtons.Length; i++)
		{
			DaoJuNonButtons[i].SetActiveRecursively(false);
		}
	}
}
