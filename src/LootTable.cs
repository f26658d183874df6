/*
 * Builds item ID strings by rolling random fields and joining them in a fixed order: player type,
 * item type, a two-digit level, quality, endurance, pro attribute, three two-character attributes,
 * "00000", a hole digit and "000000". MakeItemID1, both MakeItemID2 overloads and MakeItemIDAsBot
 * use that layout and write every roll into the shared instance fields, so each call overwrites
 * the last one's values. GetRandomInt supplies five values that sum to 10, and GetOtherInt
 * replaces some item types below set levels. MakeItemRandom and ShowItemRandom turn an ID into an
 * InventoryItem and show it on a SpriteForGamble. Awake publishes the instance through
 * AllResources.staticLT.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using System;
using yuan;

[Serializable]
public class LootTable : MonoBehaviour
{
	/// <summary>
	/// Player component, looked up from PlayerStatus.MainCharacter only while still unset and a
	/// main character exists, then reused. MakeItemID1 and the type 6 branch of MakeItemID2 read
	/// its ProID.
	/// </summary>
	private PlayerStatus ps;

	/// <summary>
	/// Last ID chosen by MakeItemRandom; it is passed to GetItemInfo and stored on the slot.
	/// </summary>
	private string useStr;

	/// <summary>
	/// First ID field: values up to 3 draw item type 1 or 2, and higher values draw from 1 to 9.
	/// </summary>
	private int usePlayerType;

	private int useItemType;

	private int useQuality;

	private int useEndurance;

	private int useProAbt;

	private string useAbt1;

	private string useAbt2;

	private string useAbt3;

	private string useBuild;

	private int useHole;

	/// <summary>
	/// Five values from GetRandomInt: [0] becomes useProAbt, [1] useEndurance, and [2] to [4] the
	/// second character of useAbt1 to useAbt3.
	/// </summary>
	public int[] useInt;

	private int cslevel;

	private string levelstring;

	/// <summary>
	/// Coin flip in MakeItemID1: an mmmInt below 50 sets this to 1, which adds 3 to the player
	/// type.
	/// </summary>
	private int uuuseInt;

	private int mmmInt;

	public LootTable()
	{
		cslevel = 1;
	}

	public virtual void Awake()
	{
		// Stores this instance as the shared loot table when the component wakes.
		AllResources.staticLT = this;
	}

	/// <summary>
	/// Builds an equipment ID from the main character's class, replacing the incoming iid. Example
	/// with player type 5, item type 2, level 7, quality 3, useInt [2,1,3,1,3] and attribute digits
	/// 4, 7 and 9: "52"+"07"+"3"+"1"+"2"+"43"+"71"+"93"+"00000"+"0"+"000000" gives a 25-character
	/// ID.
	/// </summary>
	public virtual string MakeItemID1(string iid, int pinzhi)
	{
		if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter && (UnityEngine.Object)PlayerStatus.MainCharacter != (UnityEngine.Object)null)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Rolls 0 to 49 move the player type from ProID to ProID + 3, so ProID 2 gives 2 or 5 at
		// even odds.
		mmmInt = UnityEngine.Random.Range(0, 100);
		if (mmmInt < 50)
		{
			uuuseInt = 1;
		}
		else
		{
			uuuseInt = 0;
		}
		usePlayerType = ps.ProID + 3 * uuuseInt;
		cslevel = DungeonControl.level;
		int num = 0;
		// The top of the range is exclusive, so dungeon level 8 gives 8, 9 or 10. Single digits
		// are padded ("08"), which keeps every later field at a fixed position.
		num = cslevel + UnityEngine.Random.Range(0, 3);
		if (num < 10)
		{
			levelstring = RuntimeServices.op_Addition("0", num.ToString());
		}
		else
		{
			levelstring = num.ToString();
		}
		if (usePlayerType <= 3)
		{
			useQuality = pinzhi;
			useItemType = UnityEngine.Random.Range(1, 3);
			useHole = 0;
		}
		else
		{
			useQuality = pinzhi;
			useItemType = UnityEngine.Random.Range(1, 10);
			// A rolled 6 is drawn again from 1 to 5, so GetOtherInt never gets a 6 from this
			// method.
			if (useItemType == 6)
			{
				useItemType = UnityEngine.Random.Range(1, 6);
			}
			useItemType = GetOtherInt(useItemType, num);
			useHole = 0;
		}
		// A fresh five-element array each call, filled in place by GetRandomInt.
		useInt = (int[])new UnityScript.Lang.Array(5).ToBuiltin(typeof(int));
		useInt = GetRandomInt(useInt);
		useBuild = "00000";
		useProAbt = useInt[0];
		useEndurance = useInt[1];
		// Each attribute is two characters: a random digit from 1 to 9 followed by one
		// GetRandomInt value.
		useAbt1 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[2].ToString());
		useAbt2 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[3].ToString());
		useAbt3 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[4].ToString());
		iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		return iid;
	}

	/// <summary>
	/// Returns useInt unchanged unless it is gated by level: 3 below level 10, 9 below 15, 8 below
	/// 20, 6 below 30. A gated type becomes 1, 2, 4, 5 or 7 at 20% each; none of these is gated, so
	/// one pass is enough. Example: type 9 at level 12 with roll 55 gives 4, while type 9 at level
	/// 15 stays 9. The parameter hides the useInt field.
	/// </summary>
	public virtual int GetOtherInt(int useInt, int lv)
	{
		int result = 0;
		result = useInt;
		if ((useInt == 3 && lv < 10) || (useInt == 9 && lv < 15) || (useInt == 8 && lv < 20) || (useInt == 6 && lv < 30))
		{
			int num = 0;
			num = UnityEngine.Random.Range(0, 100);
			if (num < 20)
			{
				result = 1;
			}
			else if (num < 40)
			{
				result = 2;
			}
			else if (num < 60)
			{
				result = 4;
			}
			else if (num < 80)
			{
				result = 5;
			}
			else
			{
				result = 7;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds an ID whose layout depends on type. 81 and 87 return a short form ending in ",01". 0
	/// draws a new player type, 6 forces item type 6, and any other value is used as the player
	/// type. iid is ignored. The earlier rolls run for every type, but the 81 and 87 forms use none
	/// of them.
	/// </summary>
	public virtual string MakeItemID2(string iid, int pinzhi, int type)
	{
		if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter && (UnityEngine.Object)PlayerStatus.MainCharacter != (UnityEngine.Object)null)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		cslevel = DungeonControl.level;
		int num = 0;
		num = cslevel + UnityEngine.Random.Range(0, 3);
		if (num < 10)
		{
			levelstring = RuntimeServices.op_Addition("0", num.ToString());
		}
		else
		{
			levelstring = num.ToString();
		}
		usePlayerType = type;
		if (usePlayerType <= 3)
		{
			useQuality = pinzhi;
			useItemType = UnityEngine.Random.Range(1, 3);
			useHole = 0;
		}
		else
		{
			useQuality = pinzhi;
			// Unlike MakeItemID1, a rolled 6 is not drawn again. It is kept at level 30 or above.
			useItemType = UnityEngine.Random.Range(1, 10);
			useItemType = GetOtherInt(useItemType, num);
			useHole = 0;
		}
		useInt = (int[])new UnityScript.Lang.Array(5).ToBuiltin(typeof(int));
		useInt = GetRandomInt(useInt);
		useBuild = "00000";
		useProAbt = useInt[0];
		useEndurance = useInt[1];
		useAbt1 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[2].ToString());
		useAbt2 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[3].ToString());
		useAbt3 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[4].ToString());
		if (type == 81 || type == 87)
		{
			if (type == 81)
			{
				// Form for type 81: the type, a digit from 1 to 5, a digit from 1 to 9, then
				// ",01".
				iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(type, UnityEngine.Random.Range(1, 6).ToString()), UnityEngine.Random.Range(1, 10).ToString()), ",01");
				return iid;
			}
			int num2 = 0;
			string obj = null;
			// Draws 1 to 12 and pads it to two digits, so 7 gives "8707,01" and 12 gives
			// "8712,01".
			num2 = UnityEngine.Random.Range(1, 13);
			if (num2 < 10)
			{
				obj = RuntimeServices.op_Addition("0", num2);
			}
			else
			{
				obj = RuntimeServices.op_Addition(num2, string.Empty);
			}
			iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(type, obj), ",01");
			return iid;
		}
		if (type == 0)
		{
			// Replaces the player type with a random 1 to 6 and draws the item type again to
			// match.
			usePlayerType = UnityEngine.Random.Range(1, 7);
			if (usePlayerType <= 3)
			{
				useQuality = pinzhi;
				useItemType = UnityEngine.Random.Range(1, 3);
				useHole = 0;
			}
			else
			{
				useQuality = pinzhi;
				useItemType = UnityEngine.Random.Range(1, 10);
				useItemType = GetOtherInt(useItemType, num);
				useHole = 0;
			}
			// The quality position holds a literal "0" here instead of useQuality.
			iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), "0"), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		}
		else if (type == 6)
		{
			usePlayerType = ps.ProID + 3;
			// Level becomes "30", "40" or "50", and quality 3 or 4 overrides pinzhi.
			levelstring = RuntimeServices.op_Addition(UnityEngine.Random.Range(3, 6), "0");
			useQuality = UnityEngine.Random.Range(3, 5);
			useItemType = 6;
			iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		}
		else
		{
			iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		}
		return iid;
	}

	/// <summary>
	/// Takes the player type from type1 and the item type from type2, with no class lookup. Only
	/// the level (dungeon level plus 0 to 2), the split values and the attribute digits are random.
	/// For any type1, quality is pinzhi and the hole digit is 0.
	/// </summary>
	public virtual string MakeItemID2(string iid, int pinzhi, int type1, int type2)
	{
		cslevel = DungeonControl.level;
		int num = 0;
		num = cslevel + UnityEngine.Random.Range(0, 3);
		if (num < 10)
		{
			levelstring = RuntimeServices.op_Addition("0", num.ToString());
		}
		else
		{
			levelstring = num.ToString();
		}
		usePlayerType = type1;
		if (usePlayerType <= 3)
		{
			useQuality = pinzhi;
			useHole = 0;
		}
		else
		{
			useQuality = pinzhi;
			useHole = 0;
		}
		useItemType = type2;
		useInt = (int[])new UnityScript.Lang.Array(5).ToBuiltin(typeof(int));
		useInt = GetRandomInt(useInt);
		useBuild = "00000";
		useProAbt = useInt[0];
		useEndurance = useInt[1];
		useAbt1 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[2].ToString());
		useAbt2 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[3].ToString());
		useAbt3 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[4].ToString());
		iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		return iid;
	}

	/// <summary>
	/// Builds an ID at the given elevel with no random offset and with quality 2 or 3. The
	/// usePlayerType and useItemType parameters hide the fields of the same names, so the ID uses
	/// the arguments while those fields keep earlier values.
	/// </summary>
	public virtual string MakeItemIDAsBot(string iid, int elevel, int usePlayerType, int useItemType)
	{
		int num = 0;
		if (elevel < 10)
		{
			levelstring = RuntimeServices.op_Addition("0", elevel.ToString());
		}
		else
		{
			levelstring = elevel.ToString();
		}
		useHole = 0;
		useQuality = UnityEngine.Random.Range(2, 4);
		useInt = (int[])new UnityScript.Lang.Array(5).ToBuiltin(typeof(int));
		useInt = GetRandomInt(useInt);
		useBuild = "00000";
		useProAbt = useInt[0];
		useEndurance = useInt[1];
		useAbt1 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[2].ToString());
		useAbt2 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[3].ToString());
		useAbt3 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[4].ToString());
		iid = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		return iid;
	}

	/// <summary>
	/// Fills it with five values that always sum to 10. Each upper bound shrinks with the value
	/// before it, and the last value takes what remains. Example: [0]=2, [1] from 1 to 3 gives 1,
	/// [2] from 2 to 4 gives 3, [3] from 0 to 1 gives 1, so [4]=10-2-1-3-1=3. The array is changed
	/// in place and also returned.
	/// </summary>
	public virtual int[] GetRandomInt(int[] it)
	{
		it[0] = UnityEngine.Random.Range(1, 6);
		it[1] = UnityEngine.Random.Range(1, 6 - it[0]);
		it[2] = UnityEngine.Random.Range(2, 6 - it[1]);
		it[3] = UnityEngine.Random.Range(0, 5 - it[2]);
		it[4] = 10 - it[0] - it[1] - it[2] - it[3];
		return it;
	}

	/// <summary>
	/// Fills a gamble slot. objs[0] is the level, read as text for the table lookup and unboxed as
	/// an int for MyLevel; objs[1] is the SpriteForGamble. A coin flip chooses between building a
	/// full equipment ID near the stored player level and picking an existing table row at exactly
	/// objs[0].
	/// </summary>
	public virtual void MakeItemRandom(object[] objs)
	{
		if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter && (UnityEngine.Object)PlayerStatus.MainCharacter != (UnityEngine.Object)null)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			cslevel = UnityBuiltins.parseInt(ps.Level);
		}
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			int num = 0;
			// The level is within the stored player level minus 2 up to plus 1, since the upper
			// bound is exclusive; a result below 1 is raised to 1.
			num = UnityEngine.Random.Range(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) - 2, UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) + 2);
			if (num < 1)
			{
				num = 1;
			}
			if (num < 10)
			{
				levelstring = RuntimeServices.op_Addition("0", num.ToString());
			}
			else
			{
				levelstring = num.ToString();
			}
			// Player type is random here and not tied to the main character.
			usePlayerType = UnityEngine.Random.Range(1, 7);
			if (usePlayerType <= 3)
			{
				useItemType = UnityEngine.Random.Range(1, 3);
				useHole = 0;
			}
			else
			{
				useItemType = UnityEngine.Random.Range(1, 10);
				useItemType = GetOtherInt(useItemType, num);
				useHole = 0;
			}
			int num2 = 0;
			num2 = UnityEngine.Random.Range(0, 10000);
			// The quality roll gives 2 at 10%, 3 at 70%, 4 at 19.98% and 5 at 0.02%, and is
			// written into useQuality.
			if (num2 < 1000)
			{
				num2 = 2;
			}
			else if (num2 < 8000)
			{
				num2 = 3;
			}
			else if (num2 < 9998)
			{
				num2 = 4;
			}
			else
			{
				num2 = 5;
			}
			useQuality = num2;
			useInt = (int[])new UnityScript.Lang.Array(5).ToBuiltin(typeof(int));
			useInt = GetRandomInt(useInt);
			useBuild = "00000";
			useProAbt = useInt[0];
			useEndurance = useInt[1];
			useAbt1 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[2].ToString());
			useAbt2 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[3].ToString());
			useAbt3 = RuntimeServices.op_Addition(UnityEngine.Random.Range(1, 10).ToString(), useInt[4].ToString());
			useStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(usePlayerType.ToString(), useItemType.ToString()), levelstring), useQuality.ToString()), useEndurance.ToString()), useProAbt.ToString()), useAbt1), useAbt2), useAbt3), useBuild.ToString()), useHole.ToString()), "000000");
		}
		else
		{
			yuan.YuanMemoryDB.YuanRow[] array = null;
			UnityScript.Lang.Array array2 = new UnityScript.Lang.Array();
			// Rows whose ItemLevel text equals objs[0]; the loop drops those whose id is in the
			// listed set.
			array = InventoryControl.GameItem.SelectRowsEqual("ItemLevel", objs[0].ToString());
			int num3 = 0;
			yuan.YuanMemoryDB.YuanRow[] array3 = array;
			int length = array3.Length;
			while (num3 < length)
			{
				if (!(array3[num3]["id"].YuanColumnText == "217") && !(array3[num3]["id"].YuanColumnText == "218") && !(array3[num3]["id"].YuanColumnText == "219") && !(array3[num3]["id"].YuanColumnText == "220") && !(array3[num3]["id"].YuanColumnText == "221") && !(array3[num3]["id"].YuanColumnText == "222") && !(array3[num3]["id"].YuanColumnText == "223") && !(array3[num3]["id"].YuanColumnText == "224") && !(array3[num3]["id"].YuanColumnText == "225") && !(array3[num3]["id"].YuanColumnText == "226") && !(array3[num3]["id"].YuanColumnText == "135") && !(array3[num3]["id"].YuanColumnText == "136") && !(array3[num3]["id"].YuanColumnText == "137") && !(array3[num3]["id"].YuanColumnText == "138") && !(array3[num3]["id"].YuanColumnText == "139"))
				{
					// Rows with an ItemType other than "8" are kept; ItemType "8" rows pass only
					// when their ItemID starts with 891, 892 or 893.
					if (array3[num3]["ItemType"].YuanColumnText != "8")
					{
						array2.Add(array3[num3]);
					}
					else if (array3[num3]["ItemID"].YuanColumnText.Substring(0, 3) == "891" || array3[num3]["ItemID"].YuanColumnText.Substring(0, 3) == "892" || array3[num3]["ItemID"].YuanColumnText.Substring(0, 3) == "893")
					{
						array2.Add(array3[num3]);
					}
				}
				num3++;
			}
			if ((object)array2 != null)
			{
				yuan.YuanMemoryDB.YuanRow yuanRow = null;
				int num4 = 0;
				num4 = UnityEngine.Random.Range(0, array2.Count);
				object obj = array2[num4];
				if (!(obj is yuan.YuanMemoryDB.YuanRow))
				{
					obj = RuntimeServices.Coerce(obj, typeof(yuan.YuanMemoryDB.YuanRow));
				}
				yuanRow = (yuan.YuanMemoryDB.YuanRow)obj;
				// Short form: the row's ItemID, then ",01,", then the level, so level 12 appends
				// ",01,12".
				useStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(yuanRow["ItemID"].YuanColumnText, ",01,"), objs[0]);
			}
		}
		InventoryItem item = null;
		// Both branches meet here; GetItemInfo turns useStr into an InventoryItem whose atlasStr
		// names the sprite to show.
		item = AllResources.InvmakerStatic.GetItemInfo(useStr, item);
		SpriteForGamble spr = null;
		object obj2 = objs[1];
		if (!(obj2 is SpriteForGamble))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(SpriteForGamble));
		}
		spr = (SpriteForGamble)obj2;
		// Clears the count label, then shows the item's sprite and stores the ID and requested
		// level on the slot.
		spr.lblNum.text = string.Empty;
		spr.spriteBenefits.spriteName = item.atlasStr;
		spr.itemID = useStr;
		spr.MyLevel = RuntimeServices.UnboxInt32(objs[0]);
	}

	/// <summary>
	/// Shows a known ID on a gamble slot: objs[0] is the ID string and objs[1] the SpriteForGamble.
	/// Unlike MakeItemRandom, MyLevel comes from the item's quality rather than from a level.
	/// </summary>
	public virtual void ShowItemRandom(object[] objs)
	{
		string itemID = string.Empty;
		InventoryItem item = null;
		object obj = objs[0];
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		itemID = (string)obj;
		item = AllResources.InvmakerStatic.GetItemInfo(itemID, item);
		SpriteForGamble spr = null;
		object obj2 = objs[1];
		if (!(obj2 is SpriteForGamble))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(SpriteForGamble));
		}
		spr = (SpriteForGamble)obj2;
		spr.lblNum.text = string.Empty;
		spr.spriteBenefits.spriteName = item.atlasStr;
		spr.itemID = itemID;
		spr.MyLevel = item.itemQuality;
	}

	public virtual void Main()
	{
	}
}
