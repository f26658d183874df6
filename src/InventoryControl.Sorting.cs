/*
 * Reorders the character's four inventory columns so that equipment comes first, then stackable
 * items with matching stacks merged, then empty slots. It also provides helpers for tutorial
 * flags, item frame colours, bot companions and class icons. Nearly every method reads or writes
 * row 0 of the yt table. Entries in its text columns are split on Fstr and written back with ";"
 * after each one. InventoryArrange rebuilds the shared invStacking buffer through
 * SetInventoryStacking before it writes the columns back. CreateBotPlayer chains GetRandomEqueps
 * and CreateTeamPlayer to spawn a companion built from a copy of the player's row.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using yuan;

public partial class InventoryControl : Song
{
	/// <summary>
	/// Parses all four bag columns into one list, rebuilds invStacking in grouped order, then
	/// writes 60 entries back, 15 to each column. It finishes by calling SelectBag1.
	/// </summary>
	public virtual void InventoryArrange()
	{
		// Returns without changing anything while more than one finger is touching the screen.
		if (Input.touchCount > 1) return;
		string bag1=yt.Rows[0]["Inventory1"].YuanColumnText;
		string bag2=yt.Rows[0]["Inventory2"].YuanColumnText;
		string bag3=yt.Rows[0]["Inventory3"].YuanColumnText;
		string bag4=yt.Rows[0]["Inventory4"].YuanColumnText;
		int count=0;
		string allItems=null;
		string[] itemIDs=null;
		allItems=bag1+bag2+bag3+bag4;
		// The bags are joined before splitting, so each column must end with a separator for its
		// last ID to stay separate from the next column's first ID. A trailing separator leaves
		// empty entries, which the check below skips.
		itemIDs=allItems.Split(Fstr.ToCharArray());
		InventoryItem[] items=null;
		// A new UnityScript Array of length n converted with ToBuiltin gives an InventoryItem
		// array of n nulls. Slots for empty IDs therefore stay null.
		items=((InventoryItem[])new UnityScript.Lang.Array(itemIDs.Length).ToBuiltin(typeof(InventoryItem)));
		for (count = 0; count < itemIDs.Length; count++)
		{
			if (itemIDs[count] != string.Empty)
			{
				items[count] = AllResources.InvmakerStatic.GetItemInfo(itemIDs[count], items[count]);
			}
		}
		// Fresh 60-slot buffer that SetInventoryStacking fills in place. Anything that no longer
		// fits once all 60 slots are taken is not placed.
		invStacking=((InventoryItem[])new UnityScript.Lang.Array(60).ToBuiltin(typeof(InventoryItem)));
		// First pass places only equipment (slotType below 12), each into the first free slot, so
		// equipment keeps its original relative order. Nulling the entry marks it as handled.
		for (count = 0; count < items.Length; count++)
		{
			if (items[count] != null && (int)items[count].slotType < 12)
			{
				pInv = AllResources.InvmakerStatic.GetItemInfo(items[count].itemID, pInv);
				SetInventoryStacking(pInv);
				items[count] = null;
			}
		}
		// Second pass feeds stackable items (slotType 12 and up) to SetInventoryStacking, which
		// merges each one into a compatible stack before it falls back to a free slot.
		for (count = 0; count < items.Length; count++)
		{
			if (items[count] != null && (int)items[count].slotType >= 12)
			{
				pInv = AllResources.InvmakerStatic.GetItemInfo(items[count].itemID, pInv);
				SetInventoryStacking(pInv);
				items[count] = null;
			}
		}
		// Three passes collect equipment, then stackables, then empty slots. Every slot matches
		// exactly one pass, so arrayList ends with exactly 60 entries, which the copy loop at 76
		// indexes directly.
		UnityScript.Lang.Array arrayList=new UnityScript.Lang.Array();
		for (count = 0; count < invStacking.Length; count++)
		{
			if (invStacking[count] != null && (int)invStacking[count].slotType < 12)
			{
				arrayList.Add(invStacking[count]);
			}
		}
		for (count = 0; count < invStacking.Length; count++)
		{
			if (invStacking[count] != null && (int)invStacking[count].slotType >= 12)
			{
				arrayList.Add(invStacking[count]);
			}
		}
		for (count = 0; count < invStacking.Length; count++)
		{
			if (invStacking[count]== null)
			{
				arrayList.Add(invStacking[count]);
			}
		}
		invStacking=((InventoryItem[])new UnityScript.Lang.Array(60).ToBuiltin(typeof(InventoryItem)));
		for (count = 0; count < invStacking.Length; count++)
		{
			invStacking[count] = (InventoryItem) arrayList[count];
		}
		// Null slots stay null in itemIDs. Concatenating a null string adds nothing, so an empty
		// slot is written as just ";".
		itemIDs=((string[])new UnityScript.Lang.Array(invStacking.Length).ToBuiltin(typeof(string)));
		for (count = 0; count < invStacking.Length; count++)
		{
			if (invStacking[count] != null)
			{
				itemIDs[count] = invStacking[count].itemID;
			}
		}
		yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
		yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
		yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
		yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
		// Index ranges 0–14, 15–29, 30–44 and 45–59 map to Inventory1 through Inventory4. For
		// example, index 17 becomes the third entry of Inventory2.
		for (count = 0; count < itemIDs.Length; count++)
		{
			if (count < 15)
			{
				yt.Rows[0]["Inventory1"].YuanColumnText = yt.Rows[0]["Inventory1"].YuanColumnText+itemIDs[count]+";";
			}
			else
			{
				if (count < 30)
				{
					yt.Rows[0]["Inventory2"].YuanColumnText = yt.Rows[0]["Inventory2"].YuanColumnText+itemIDs[count]+";";
				}
				else
				{
					if (count < 45)
					{
						yt.Rows[0]["Inventory3"].YuanColumnText = yt.Rows[0]["Inventory3"].YuanColumnText+itemIDs[count]+";";
					}
					else
					{
						if (count < 60)
						{
							yt.Rows[0]["Inventory4"].YuanColumnText = yt.Rows[0]["Inventory4"].YuanColumnText+itemIDs[count]+";";
						}
					}
				}
			}
		}
		// Copies the rebuilt columns into the Inventory1–4 fields so they match yt before
		// SelectBag1 runs.
		Inventory1 = yt.Rows[0]["Inventory1"].YuanColumnText;
		Inventory2 = yt.Rows[0]["Inventory2"].YuanColumnText;
		Inventory3 = yt.Rows[0]["Inventory3"].YuanColumnText;
		Inventory4 = yt.Rows[0]["Inventory4"].YuanColumnText;
		SelectBag1();
	}

	/// <summary>
	/// Adds one item to invStacking. Equipment takes the first free slot. A stackable item first
	/// tries to merge into a matching stack that is not yet full at 20, and otherwise takes the
	/// first free slot.
	/// </summary>
	public virtual void SetInventoryStacking(InventoryItem inv)
	{
		int count=0;
		int count2=0;
		// Equipment never stacks. If no slot is null, the loop ends without placing the item.
		if ((int)inv.slotType < 12)
		{
			for (count = 0; count < invStacking.Length; count++)
			{
				if (invStacking[count]== null)
				{
					invStacking[count] = inv;
					break;
				}
			}
		}
		else
		{
			// Scans in slot order, so the item merges into the earliest compatible stack.
			for (count = 0; count < invStacking.Length; count++)
			{
				// Stacks only onto an existing entry below 20 with a matching five-character prefix whose
				// ID is longer than five characters and does not start with "9"; a leading "9"
				// therefore never stacks.
				if (invStacking[count] != null && invStacking[count].consumablesNum < 20 && invStacking[count].itemID.Length > 5 && invStacking[count].itemID.Substring(0, 5) == inv.itemID.Substring(0, 5) && invStacking[count].itemID.Substring(0, 1) != "9")
				{
					// The rebuilt ID is the five-character prefix, a two-digit count, a comma,
					// then the character at index 8 of the old ID. So IDs on this path are
					// expected to be at least nine characters. For example, "1020307,2" holding 7
					// plus 5 incoming becomes "1020312,2".
					if (invStacking[count].consumablesNum + inv.consumablesNum <= 20)
					{
						invStacking[count].consumablesNum = invStacking[count].consumablesNum + inv.consumablesNum;
						// Counts below 10 get a leading "0" so the count always takes two
						// characters. For example, 3 becomes "03".
						if (invStacking[count].consumablesNum < 10)
						{
							invStacking[count].itemID = invStacking[count].itemID.Substring(0, 5)+"0"+invStacking[count].consumablesNum+","+invStacking[count].itemID.Substring(8, 1);
						}
						else
						{
							invStacking[count].itemID = invStacking[count].itemID.Substring(0, 5)+invStacking[count].consumablesNum+","+invStacking[count].itemID.Substring(8, 1);
						}
						return;
					}
					else
					{
						// Overflow case: the stack is capped at 20 and the remainder moves into a
						// new slot. For example, 15 + 8 leaves this stack at 20 and a surplus of
						// 3.
						int itemCount=invStacking[count].consumablesNum;
						invStacking[count].consumablesNum = 20;
						invStacking[count].itemID = invStacking[count].itemID.Substring(0, 5)+invStacking[count].consumablesNum+","+invStacking[count].itemID.Substring(8, 1);
						InventoryItem surplus=null;
						// surplus is the incoming object itself, so this step changes the count
						// and ID of the caller's item. Its ID keeps its own index-8 character.
						surplus = inv;
						surplus.consumablesNum = itemCount + inv.consumablesNum - 20;
						if (surplus.consumablesNum < 10)
						{
							surplus.itemID = surplus.itemID.Substring(0, 5)+"0"+surplus.consumablesNum+","+surplus.itemID.Substring(8, 1);
						}
						else
						{
							surplus.itemID = surplus.itemID.Substring(0, 5)+surplus.consumablesNum+","+surplus.itemID.Substring(8, 1);
						}
						// The surplus goes into the first free slot, and the method returns. If no
						// slot is free, the outer scan resumes with the reduced item.
						for (count2 = 0; count2 < invStacking.Length; count2++)
						{
							if (invStacking[count2]== null)
							{
								invStacking[count2] = surplus;
								return;
							}
						}
					}
				}
			}
			// Reached when no compatible stack took the item; it then occupies the first free
			// slot.
			for (count = 0; count < invStacking.Length; count++)
			{
				if (invStacking[count]== null)
				{
					invStacking[count] = inv;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Coroutine: if the panel checked by isSoul17 is not open, it opens it and waits four frames
	/// before the item is added. Each `yield return null` resumes on the next frame.
	/// </summary>
	public virtual System.Collections.IEnumerator AddBagSoulItemAsID(string ID)
	{
		if (!AllManage.UIALLPCStatic.isSoul17())
		{
			AllManage.UIALLPCStatic.showSoul17();
			yield return null;
			yield return null;
			yield return null;
			yield return null;
		}
		// The resolved item is kept in the useInvSoul field, which the digest variant also
		// overwrites.
		useInvSoul = new InventoryItem();
		useInvSoul = AllResources.InvmakerStatic.GetItemInfo(ID, useInvSoul);
		AllManage.SoulCLStatic.AddBagSoulItem(useInvSoul);
	}

	/// <summary>
	/// Same sequence as AddBagSoulItemAsID, except the item goes to AddBagDigestItem.
	/// </summary>
	public virtual System.Collections.IEnumerator AddBagDigestItemAsID(string ID)
	{
		if (!AllManage.UIALLPCStatic.isSoul17())
		{
			AllManage.UIALLPCStatic.showSoul17();
			yield return null;
			yield return null;
			yield return null;
			yield return null;
		}
		useInvSoul = new InventoryItem();
		useInvSoul = AllResources.InvmakerStatic.GetItemInfo(ID, useInvSoul);
		AllManage.SoulCLStatic.AddBagDigestItem(useInvSoul);
	}

	/// <summary>
	/// Returns true only the first time an ID is seen, and records it by appending the ID and ";"
	/// to SpeakComplete. Later calls with the same ID return false.
	/// </summary>
	public virtual  bool TutorialsDetectionAsID(string ID)
	{
		string[] completed=null;
		completed = yt.Rows[0]["SpeakComplete"].YuanColumnText.Split(Fstr.ToCharArray());
		for (int i=0; i < completed.Length; i++)
		{
			if (completed[i] == ID)
			{
				return false;
			}
		}
		yt.Rows[0]["SpeakComplete"].YuanColumnText = yt.Rows[0]["SpeakComplete"].YuanColumnText+ID+";";
		return true;
	}
		
	/// <summary>
	/// Same membership test as TutorialsDetectionAsID, but it never records the ID. Repeated calls
	/// keep returning true until something else adds it.
	/// </summary>
	public virtual  bool TutorialsDetectionAsIDNoSave(string ID)
	{
		string[] completed=null;
		completed = yt.Rows[0]["SpeakComplete"].YuanColumnText.Split(Fstr.ToCharArray());
		for (int i=0; i < completed.Length; i++)
		{
			if (completed[i] == ID)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// obj[0] is the item ID and obj[1] is the frame sprite. It sets the frame to "yanse" plus a
	/// quality number, where qualities of 6 and above are reduced by 4. For example, 7 gives
	/// "yanse3" and 4 gives "yanse4".
	/// </summary>
	public virtual void SetYanSeAsID(object[] obj)
	{
		UISprite itemBox=null;
		string itemID=null;
		InventoryItem item=null;
		itemID = (string)RuntimeServices.Coerce(obj[0], typeof(string));		itemBox = (UISprite) RuntimeServices.Coerce(obj[1], typeof(UISprite));
		string stest=string.Empty;
		item = AllResources.InvmakerStatic.GetItemInfo(itemID, item);
		// Equipment takes its quality from the item data. The weapon and non-weapon branches
		// produce the same result.
		if ((int)item.slotType < 12)
		{
			if (item.slotType == SlotType.Weapon1 || item.slotType == SlotType.Weapon2)
			{
				if (item.itemQuality < 6)
				{
					stest = "yanse"+item.itemQuality;
				}
				else
				{
					stest = "yanse"+(item.itemQuality - 4);
				}
			}
			else
			{
				if (item.itemQuality < 6)
				{
					stest = "yanse"+item.itemQuality;
				}
				else
				{
					stest = "yanse"+(item.itemQuality - 4);
				}
			}
		}
		else
		{
			// Digest items always use "yanse1". Other non-equipment items read a single quality
			// digit from the ID: index 9 for Formula, index 4 for Ride, otherwise index 8.
			if (item.slotType == SlotType.Digest)
			{
				stest = "yanse"+1;
			}
			else
			{
				int itemQuality=0;
				if (item.slotType == SlotType.Formula)
				{
					itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(9, 1));
				}
				else
				{
					if (item.slotType == SlotType.Ride)
					{
						itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(4, 1));
					}
					else
					{
						itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(8, 1));
					}
				}
				if (itemQuality < 6)
				{
					stest = "yanse"+itemQuality;
				}
				else
				{
					stest = "yanse"+(itemQuality - 4);
				}
			}
		}
		itemBox.spriteName = stest;
	}

	/// <summary>
	/// Objs holds a map name, a level string and a class string "1", "2" or "3". Any other class
	/// value spawns nothing.
	/// </summary>
	public virtual void CreateBotPlayer(object[] Objs)
	{
		string mapName=null;
		string level=null;
		string proName=null;
		mapName = (string)RuntimeServices.Coerce(Objs[0], typeof(string));		level = (string)RuntimeServices.Coerce(Objs[1], typeof(string));		proName = (string)RuntimeServices.Coerce(Objs[2], typeof(string));		yuan.YuanMemoryDB.YuanRow yr=null;
		if (proName == "1")
		{
			// Row 0 of the current player's table is copied into a per-class table, and row 0 of
			// that table is then edited. A negative PlayerID (-2, -3 or -4) keeps the bot apart
			// from real player IDs.
			yr = yt.Rows[0].CopyTo();
			useYT1.Add(yr);
			useYT1.Rows[0]["PlayerLevel"].YuanColumnText = level;
			useYT1.Rows[0]["ProID"].YuanColumnText = "1";
			useYT1.Rows[0]["PlayerID"].YuanColumnText = "-2";
			// Random.Range with integer arguments excludes the upper bound, so the branch is 1 or
			// 2.
			useYT1.Rows[0]["SkillsBranch"].YuanColumnText = UnityEngine.Random.Range(1, 3).ToString();
			useYT1.Rows[0]["EquipItem"].YuanColumnText = string.Empty;
			useYT1.Rows[0]["EquipItem"].YuanColumnText = GetRandomEqueps(useYT1.Rows[0]["EquipItem"].YuanColumnText, proName, level, useYT1.Rows[0]["SkillsBranch"].YuanColumnText);
			// Every skill entry is reset to "00" and the skill positions are cleared before the
			// bot is spawned.
			useYT1.Rows[0]["Skill"].YuanColumnText = "00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;";
			useYT1.Rows[0]["SkillsPostion"].YuanColumnText = ";;;;";
			CreateTeamPlayer(useYT1, 1);
		}
		if (proName == "2")
		{
			yr = yt.Rows[0].CopyTo();
			useYTTwo.Add(yr);
			useYTTwo.Rows[0]["ProID"].YuanColumnText = "2";
			useYTTwo.Rows[0]["PlayerID"].YuanColumnText = "-3";
			useYTTwo.Rows[0]["PlayerLevel"].YuanColumnText = level;
			useYTTwo.Rows[0]["SkillsBranch"].YuanColumnText = UnityEngine.Random.Range(1, 3).ToString();
			useYTTwo.Rows[0]["EquipItem"].YuanColumnText = string.Empty;
			useYTTwo.Rows[0]["EquipItem"].YuanColumnText = GetRandomEqueps(useYTTwo.Rows[0]["EquipItem"].YuanColumnText, proName, level, useYTTwo.Rows[0]["SkillsBranch"].YuanColumnText);
			useYTTwo.Rows[0]["Skill"].YuanColumnText = "00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;";
			useYTTwo.Rows[0]["SkillsPostion"].YuanColumnText = ";;;;";
			CreateTeamPlayer(useYTTwo, 2);
		}
		if (proName == "3")
		{
			yr = yt.Rows[0].CopyTo();
			useYT3.Add(yr);
			useYT3.Rows[0]["PlayerID"].YuanColumnText = "-4";
			useYT3.Rows[0]["ProID"].YuanColumnText = "3";
			useYT3.Rows[0]["PlayerLevel"].YuanColumnText = level;
			useYT3.Rows[0]["SkillsBranch"].YuanColumnText = UnityEngine.Random.Range(1, 3).ToString();
			useYT3.Rows[0]["EquipItem"].YuanColumnText = string.Empty;
			useYT3.Rows[0]["EquipItem"].YuanColumnText = GetRandomEqueps(useYT3.Rows[0]["EquipItem"].YuanColumnText, proName, level, useYT3.Rows[0]["SkillsBranch"].YuanColumnText);
			useYT3.Rows[0]["Skill"].YuanColumnText = "00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;00;";
			useYT3.Rows[0]["SkillsPostion"].YuanColumnText = ";;;;";
			CreateTeamPlayer(useYT3, 3);
		}
	}

	/// <summary>
	/// Forces ProID to proid and spawns the character at the main character's position. It then
	/// passes the master and the table by SendMessage. DontRequireReceiver means a missing handler
	/// raises no error.
	/// </summary>
	public virtual void CreateTeamPlayer(yuan.YuanMemoryDB.YuanTable ytFuben, int proid)
	{
		UnityEngine.GameObject stest=null;
		string strWoman=null;
		ytFuben.Rows[0]["ProID"].YuanColumnText = proid.ToString();
		stest = AllResources.ar.CreatePlayerFuBen(proid, UIControl.myTeamInfo, strWoman, PlayerStatus.MainCharacter.position);
		stest.SendMessage("SetMaster", (object)PlayerStatus.MainCharacter, SendMessageOptions.DontRequireReceiver);
		stest.SendMessage("SetPlayerInfoAsYt", (object)ytFuben, SendMessageOptions.DontRequireReceiver);
	}
		
	/// <summary>
	/// Builds 12 equipment slots into the Equeps field and appends each one plus ";" to str. Slot 0
	/// uses the class and the type argument. Slot 1 is left null and so becomes an empty entry.
	/// Slots 2–11 use class + 3 with a fixed per-slot code. For example, ProID "2" passes 5.
	/// </summary>
	public virtual string GetRandomEqueps(string str, string ProID, string Level, string type)
	{
		Equeps = new string[12];
		Equeps[0] = AllResources.staticLT.MakeItemIDAsBot(Equeps[0], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID), UnityScript.Lang.UnityBuiltins.parseInt(type));
		Equeps[2] = AllResources.staticLT.MakeItemIDAsBot(Equeps[2], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 7);
		Equeps[3] = AllResources.staticLT.MakeItemIDAsBot(Equeps[3], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 7);
		Equeps[4] = AllResources.staticLT.MakeItemIDAsBot(Equeps[4], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 4);
		Equeps[5] = AllResources.staticLT.MakeItemIDAsBot(Equeps[5], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 5);
		Equeps[6] = AllResources.staticLT.MakeItemIDAsBot(Equeps[6], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 2);
		Equeps[7] = AllResources.staticLT.MakeItemIDAsBot(Equeps[7], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 6);
		Equeps[8] = AllResources.staticLT.MakeItemIDAsBot(Equeps[8], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 8);
		Equeps[9] = AllResources.staticLT.MakeItemIDAsBot(Equeps[9], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 9);
		Equeps[10] = AllResources.staticLT.MakeItemIDAsBot(Equeps[10], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 1);
		Equeps[11] = AllResources.staticLT.MakeItemIDAsBot(Equeps[11], UnityScript.Lang.UnityBuiltins.parseInt(Level), UnityScript.Lang.UnityBuiltins.parseInt(ProID) + 3, 3);
		for (int i=0; i < Equeps.Length; i++)
		{
			str = str+Equeps[i]+";";
		}
		return str;
	}

	/// <summary>
	/// objs is ID, icon, frame, and either a label or an empty string. All four are stored in
	/// fields. When objs[3] is empty, UlblNum keeps whatever label an earlier call set, and that
	/// label is updated.
	/// </summary>
	public virtual void SetItemIconAsID(object[] objs)
	{
		UitemID = (string)RuntimeServices.Coerce(objs[0], typeof(string));
		UitemIcon = (UISprite) RuntimeServices.Coerce(objs[1], typeof(UISprite));
		UitemBox = (UISprite) RuntimeServices.Coerce(objs[2], typeof(UISprite));
		if (!object.Equals(objs[3], string.Empty))
		{
			UlblNum = (UILabel) RuntimeServices.Coerce(objs[3], typeof(UILabel));
		}
		InventoryItem item=null;
		item = AllResources.InvmakerStatic.GetItemInfo(UitemID, item);
		string strGrounp=string.Empty;
		item = AllResources.InvmakerStatic.GetItemInfo(UitemID, item);
		// Uses the same quality-to-"yanse" rule as SetYanSeAsID.
		if ((int)item.slotType < 12)
		{
			if (item.slotType == SlotType.Weapon1 || item.slotType == SlotType.Weapon2)
			{
				if (item.itemQuality < 6)
				{
					strGrounp = "yanse"+item.itemQuality;
				}
				else
				{
					strGrounp = "yanse"+(item.itemQuality - 4);
				}
			}
			else
			{
				if (item.itemQuality < 6)
				{
					strGrounp = "yanse"+item.itemQuality;
				}
				else
				{
					strGrounp = "yanse"+(item.itemQuality - 4);
				}
			}
		}
		else
		{
			if (item.slotType == SlotType.Digest)
			{
				strGrounp = "yanse"+1;
			}
			else
			{
				int itemQuality=0;
				if (item.slotType == SlotType.Formula)
				{
					itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(9, 1));
				}
				else
				{
					if (item.slotType == SlotType.Ride)
					{
						itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(4, 1));
					}
					else
					{
						itemQuality = UnityScript.Lang.UnityBuiltins.parseInt(item.itemID.Substring(8, 1));
					}
				}
				if (itemQuality < 6)
				{
					strGrounp = "yanse"+itemQuality;
				}
				else
				{
					strGrounp = "yanse"+(itemQuality - 4);
				}
			}
		}
		// The Unity bool conversion skips sprites that are null or destroyed.
		if (UitemBox)
		{
			UitemBox.spriteName = strGrounp;
		}
		if (UitemIcon)
		{
			UitemIcon.spriteName = item.atlasStr;
		}
		if ((int)item.slotType < 12)
		{
			if (UlblNum)
			{
				UlblNum.text = string.Empty;
			}
		}
		else
		{
			if (UlblNum)
			{
				// Stackables show their count, with a count of 0 displayed as "1". Equipment shows
				// no count.
				UlblNum.text = item.consumablesNum.ToString() == "0"?"1":item.consumablesNum.ToString();
			}
		}
	}

	/// <summary>
	/// Picks a sprite from SkillsBranch and ProID. Branch "0" gives "dunpai" for every class.
	/// Branches "2" and "3" map to the same sprites. Any unmatched combination returns an empty
	/// string.
	/// </summary>
	public virtual string GetProSpriteName()
	{
		string proSprite=string.Empty;
		string level=yt.Rows[0]["SkillsBranch"].YuanColumnText;
		if (level == "0")
		{
			proSprite = "dunpai";
		}
		else
		{
			if (level == "1")
			{
				string ProID=yt.Rows[0]["ProID"].YuanColumnText;
				if (ProID == "1")
				{
					proSprite = "UIM_Anti-War_N";
				}
				else
				{
					if (ProID == "2")
					{
						proSprite = "UIM_Robber_O";
					}
					else
					{
						if (ProID == "3")
						{
							proSprite = "UIM_Master_N";
						}
					}
				}
			}
			else
			{
				if (level == "2")
				{
					string ProID2=yt.Rows[0]["ProID"].YuanColumnText;
					if (ProID2 == "1")
					{
						proSprite = "UIM_Violent-War_N";
					}
					else
					{
						if (ProID2 == "2")
						{
							proSprite = "UIM_Ranger_N ";
						}
						else
						{
							if (ProID2 == "3")
							{
								proSprite = "UIM_Necromancer_N ";
							}
						}
					}
				}
				else
				{
					if (level == "3")
					{
						string ProID3=yt.Rows[0]["ProID"].YuanColumnText;
						if (ProID3 == "1")
						{
							proSprite = "UIM_Violent-War_N";
						}
						else
						{
							if (ProID3 == "2")
							{
								proSprite = "UIM_Ranger_N ";
							}
							else
							{
								if (ProID3 == "3")
								{
									proSprite = "UIM_Necromancer_N ";
								}
							}
						}
					}
				}
			}
		}
		return proSprite;
	}
		
	public virtual bool CanMapManaged(string str)
	{
		// Checks three dungeon progress columns. IndexOf must be above 0, so a match only at the
		// very start of a column does not count. An empty str also returns false, because
		// IndexOf("") is 0.
		return yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText.IndexOf(str) > 0 || yt.Rows[0]["DuplicateEvaElite"].YuanColumnText.IndexOf(str) > 0 || yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText.IndexOf(str) > 0;
	}

	public virtual void Main()
	{
	}
}
