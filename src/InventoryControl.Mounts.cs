/*
 * Keeps the player's inventory, skill and mount screens in step with their data. It colours an
 * inspected player's stats against the main character's own stats. It puts new items into the
 * first bag with room, stacking items whose slotType is 12 or more up to 20 per slot. It decides
 * from the SkillsBranch column and the equipped weapon types whether a skill may be used. It opens
 * boxes and keeps the mount list string in the Mounts column matched to the spawned ride entries.
 * Ride selection fills the detail panel, and RideUse then applies the chosen mount, which
 * SelectRideAsID must have set.
 */
using UnityEngine;
using System;
using System.Collections;
using yuan;
using yuan.YuanPhoton;
using yuan.YuanMemoryDB;

public partial class InventoryControl : Song
{
	public virtual void  OthershowPlayerInfo ()
	{
		// Looks up PlayerStatus from the main character once and caches it in ps for later calls.
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null) {
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent (typeof(PlayerStatus));
		}
		if (ps != null) {
			// Each label shows the other player's value, prefixed by a colour tag from comparing
			// it with the main character's own value. Current health and mana are printed without
			// a tag.
			OtherLabelZhuanZhu.text = GetiLabelYanSe (ps.OtherFocus, ps.Focus) + ps.OtherFocus + "";
			OtherLabelHp.text = ps.Health + "/" + GetiLabelYanSe (int.Parse (ps.OtherMaxhealth), int.Parse (ps.Maxhealth)) + ps.OtherMaxhealth;
			OtherLabelMana.text = ps.Mana + "/" + ps.Maxmana;
			OtherLabelAtk.text = GetiLabelYanSe (int.Parse (ps.OtherATK), int.Parse (ps.MaxATK)) + ps.OtherATK + "";
			OtherLabelAtkM.text = GetiLabelYanSe (int.Parse (ps.OtherATK), int.Parse (ps.MaxATK)) + ps.OtherATK + "";
			OtherLabelBaoJi.text = GetiLabelYanSe (ps.OthersCrit, int.Parse (ps.Crit)) + ps.OthersCrit + "";
			OtherLabelJingZhun.text = GetiLabelYanSe (int.Parse (ps.OthersRetrieval), int.Parse (ps.Retrieval)) + ps.OthersRetrieval + "";
			OtherLabelHuJia.text = GetiLabelYanSe (ps.OthersArmor, int.Parse (ps.Armor)) + ps.OthersArmor + "";
			int orgValue = ps.OthersArmor;
			int OtherArmorValue = 0;
			int OtherResistValue = 0;
			// Multiplying before dividing keeps integer precision. With armor 400 and Level 10 the
			// armor value is 4000000/1600 = 2500, and the resist value is 1600000/1400 = 1142
			// after truncation; extraDefense or extraResist is then added. Both sides use ps.Level
			// and the same extras.
			OtherArmorValue = orgValue * 10000 / ((orgValue + 400 + ((int.Parse (ps.Level)) * 80))) + (ps.extraDefense);
			OtherResistValue = orgValue * 4000 / ((orgValue + 400 + ((int.Parse (ps.Level)) * 60))) + (ps.extraResist);
			orgValue = int.Parse (ps.Armor);
			int ArmorValue = 0;
			int ResistValue = 0;
			ArmorValue = orgValue * 10000 / ((orgValue + 400 + ((int.Parse (ps.Level)) * 80))) + (ps.extraDefense);
			ResistValue = orgValue * 4000 / ((orgValue + 400 + ((int.Parse (ps.Level)) * 60))) + (ps.extraResist);
			OtherLabelFangYuMo.text = GetiLabelYanSe (OtherResistValue, ResistValue) + OtherResistValue + "";
			OtherLabelFangYu.text = GetiLabelYanSe (OtherArmorValue, ArmorValue) + OtherArmorValue + "";
			OtherLabelShanBi.text = GetiLabelYanSe (ps.OthersDodge, ps.Dodge) + ps.OthersDodge + "";
			OtherLabelPianXie.text = GetiLabelYanSe (ps.OthersDistortion, ps.Distortion) + ps.OthersDistortion + "";
			OtherLabelNaiLi.text = GetiLabelYanSe (ps.OtherStamina, ps.Stamina) + ps.OtherStamina + "";
			OtherLabelLiLiang.text = GetiLabelYanSe (ps.OtherStrength, ps.Strength) + ps.OtherStrength + "";
			OtherLabelMinJie.text = GetiLabelYanSe (ps.OtherAgility, ps.Agility) + ps.OtherAgility + "";
			OtherLabelZhiLi.text = GetiLabelYanSe (ps.OtherIntellect, ps.Intellect) + ps.OtherIntellect + "";
		}
	}

	/// <summary>
	/// Returns the first tag when str1 is larger, the second when it is smaller, and an empty
	/// string when equal. For example, (120, 100) makes the label "[7fff00]120".
	/// </summary>
	public virtual	string   GetiLabelYanSe (int str1, int str2)
	{
		return str1 > str2 ? "[7fff00]" : str1 < str2 ? "[ff0000]" : "";
	}

	/// <summary>
	/// Tries bags 1 to 4 in turn. Each SelectNoOpenBag call makes that bag the selected one, then
	/// jianchabaoguoForXiaoHao is asked whether inv fits. The slot loops below work with the first
	/// bag that answered true still selected.
	/// </summary>
	public virtual	void  AddBagItem2 (InventoryItem inv)
	{
		bool jianchabaoguo = false;
		if (!jianchabaoguo) {
			SelectNoOpenBag1 ();
			jianchabaoguo = jianchabaoguoForXiaoHao (inv);
		}
		if (!jianchabaoguo) {
			// A bag the player doesn't own leaves the selection unchanged, so the check simply
			// runs again on the bag already selected.
			SelectNoOpenBag2 ();
			jianchabaoguo = jianchabaoguoForXiaoHao (inv);
		}
		if (!jianchabaoguo) {
			SelectNoOpenBag3 ();
			jianchabaoguo = jianchabaoguoForXiaoHao (inv);
		}
		if (!jianchabaoguo) {
			SelectNoOpenBag4 ();
			jianchabaoguo = jianchabaoguoForXiaoHao (inv);
		}
		if (!jianchabaoguo) {
			// No bag had room, so a tip is shown and the item is not added.
			AllManage.tsStatic.Show("tips030");
			return;
		}
		// Slot types below 12 never stack; they take the first empty slot of the selected bag.
		if ((int)inv.slotType < 12) {
			for (int i1 = 0; (i1 < bagInventorys.Length); (i1)++) {
				if ((bagInventorys [i1] == null)) {
					bagInventorys [i1] = inv;
					UpdateBagItem ();
					return;
				}
			}
		} else {
			for (int i2 = 0; (i2 < bagInventorys.Length); (i2)++) {
				// A stack matches when it has a non-zero count below 20 and its ID is longer than
				// 5 characters with the same first 5. The ID holds the count as two digits at
				// positions 5 and 6, and position 8 is kept.
				if (!(bagInventorys [i2] == null) && (bagInventorys [i2].itemID.Length > 5)
					&& (bagInventorys [i2].consumablesNum != 0) && (bagInventorys [i2].itemID.Substring (0, 5)
				== inv.itemID.Substring (0, 5)) && (bagInventorys [i2].consumablesNum != 20)) {
					if ((bagInventorys [i2].consumablesNum + inv.consumablesNum) <= 20) {
						bagInventorys [i2].consumablesNum = bagInventorys [i2].consumablesNum + inv.consumablesNum;
						// The count is padded to two digits so position 8 stays in place. For
						// example, 7 + 5 gives prefix + "12," + the old character 8, and 3 gives
						// "03,".
						if ((bagInventorys [i2].consumablesNum < 10)) {
							bagInventorys [i2].itemID = bagInventorys [i2].itemID.Substring (0, 5) + ("0" + bagInventorys [i2].consumablesNum.ToString () + "," + bagInventorys [i2].itemID.Substring (8, 1));
						} else {
							bagInventorys [i2].itemID = bagInventorys [i2].itemID.Substring (0, 5) + (bagInventorys [i2].consumablesNum.ToString () + "," + bagInventorys [i2].itemID.Substring (8, 1));
						}
						UpdateBagItem ();
						mtw.JianChaItem (bagInventorys [i2].itemID);
						return;
					} else {
						// On overflow the stack is filled to 20 and the rest stays in inv. For
						// example, 15 + 8 gives 20 in the slot and 3 left over.
						int hingha = bagInventorys [i2].consumablesNum;
						bagInventorys [i2].consumablesNum = 20;
						bagInventorys [i2].itemID = bagInventorys [i2].itemID.Substring (0, 5) + (bagInventorys [i2].consumablesNum.ToString () + "," + bagInventorys [i2].itemID.Substring (8, 1));
						UpdateBagItem ();
						inv.consumablesNum = hingha + inv.consumablesNum - 20;
						// The leftover's ID carries its own two-digit count, as in AddBagItem.
						inv.itemID = inv.itemID.Substring (0, 5) + ((inv.consumablesNum < 10 ? "0" : "") + inv.consumablesNum.ToString () + "," + inv.itemID.Substring (8, 1));
						// The leftover goes to the first empty slot only if the bag check passes
						// again; otherwise the method returns without placing it. If the check
						// passes but no slot is empty, the outer loop continues with the reduced
						// inv.
						if (jianchabaoguoForXiaoHao (inv)) {
							for (int i3 = 0; (i3 < bagInventorys.Length); (i3)++) {
								if ((bagInventorys [i3] == null)) {
									bagInventorys [i3] = inv;
									UpdateBagItem ();
									mtw.JianChaItem (bagInventorys [i3].itemID);
									return;
								}
							}
						} else {
							return;
						}
					}
				}
			}
			// No stack took the item, so it goes to the first empty slot; if there is none,
			// nothing is added.
			for (int i4 = 0; (i4 < bagInventorys.Length); (i4)++) {
				if ((bagInventorys [i4] == null)) {
					bagInventorys [i4] = inv;
					UpdateBagItem ();
					mtw.JianChaItem (bagInventorys [i4].itemID);
					break;
				}
			}
		}
	}

	/// <summary>
	/// True if either of the first two equipment slots holds an item with WeaponType equal to type,
	/// skipping the slot whose EquepmentID equals the one given.
	/// </summary>
	public virtual		bool  CanSkillAsID (int type, int EquepmentID)
	{
		if (EquipIt [0].inv != null && EquipIt [0].EquepmentID != EquepmentID && (int)EquipIt [0].inv.WeaponType == type) {
			return true;
		}
		if (EquipIt [1].inv != null && EquipIt [1].EquepmentID != EquepmentID && (int)EquipIt [1].inv.WeaponType == type) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always false on Map200. For ProID 3, branches 1 and 2 are swapped in both type and
	/// SkillsBranch before comparing; for example, type 1 with branch 1 becomes 2 and 2. Branch 3
	/// accepts any matching weapon. Slots 0 and 1 are read from EquipIt when EquipIt[0] exists,
	/// otherwise from Equeipitems.
	/// </summary>
	public virtual	bool  CanSkillAsID (int type)
	{
		
		if (Application.loadedLevelName == "Map200") {
			return false;
		}
		
		int checkSkillType = 0;
		// int.Parse throws if the SkillsBranch column is not a number.
		checkSkillType = int.Parse (yt.Rows [0]["SkillsBranch"].YuanColumnText);
		if (ps.ProID == 3) {
			if (type == 1) {
				type = 2;
			} else if (type == 2) {
				type = 1;
			}
			if (checkSkillType == 1) {
				checkSkillType = 2;
			} else if (checkSkillType == 2) {
				checkSkillType = 1;
			}
		}
		if (EquipIt [0]) {
			if (EquipIt [0].inv != null && (int)EquipIt [0].inv.WeaponType == type) {
				if (checkSkillType == type || checkSkillType == 3) {
					return true;
				}
			}
		} else {
			if (Equeipitems [0] != null && (int)Equeipitems [0].WeaponType == type) {
				if (checkSkillType == type || checkSkillType == 3) {
					return true;
				}
			}
		}
		if (EquipIt [0]) {
			if (EquipIt [1].inv != null && (int)EquipIt [1].inv.WeaponType == type) {
				if (checkSkillType == type || checkSkillType == 3) {
					return true;
				}
			}
		} else {
			if (Equeipitems [1] != null && (int)Equeipitems [1].WeaponType == type) {
				if (checkSkillType == type || checkSkillType == 3) {
					return true;
				}
			}
		}
		return false;
	}





	/// <summary>
	/// Applies the same Map200 rule and ProID 3 swap as CanSkillAsID. Returns true only when the
	/// branch is neither 3 nor equal to type; for example, branch 2 with type 1 gives true.
	/// </summary>
	public virtual	bool  CanRemoveSkillAsID (int type)
	{
		if (Application.loadedLevelName == "Map200") {
			return false;
		}
		int checkSkillType = 0;
		checkSkillType = int.Parse (yt.Rows [0]["SkillsBranch"].YuanColumnText);
		if (ps.ProID == 3) {
			if (type == 1) {
				type = 2;
			} else if (type == 2) {
				type = 1;
			}
			if (checkSkillType == 1) {
				checkSkillType = 2;
			} else if (checkSkillType == 2) {
				checkSkillType = 1;
			}
		}
		if (checkSkillType != 3 && checkSkillType != type) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// strs needs at least six entries: the first two are parsed as t1 and t2, and entries 2 to 5
	/// are optional box contents. An entry whose first Dstr-separated field is "2" or "3" is passed
	/// raw as strb, with the last such entry winning. Any other non-empty entry becomes an
	/// InventoryItem, and empty entries stay null.
	/// </summary>
	public virtual	void  openBox (string[] strs)
	{
		InventoryItem iii1 = null;
		InventoryItem iii2 = null;
		InventoryItem iii3 = null;
		InventoryItem iii4 = null;
		int t1;
		int t2;
		t1 = int.Parse (strs [0]);
		t2 = int.Parse (strs [1]);
		string strb = string.Empty;
		string str2 = "";
		if (strs [2] != "") {
			str2 = strs [2].Split (Dstr.ToCharArray ()) [0];
			if ((str2.Length < 2) && (str2 == "2" || str2 == "3")) {
				strb = strs [2];
			} else {
				iii1 = AllResources.InvmakerStatic.GetItemInfo (strs [2], iii1);
			}
		}
		if (strs [3] != "") {
			str2 = strs [3].Split (Dstr.ToCharArray ()) [0];
			if ((str2.Length < 2) && (str2 == "2" || str2 == "3")) {
				strb = strs [3];
			} else {
				iii2 = AllResources.InvmakerStatic.GetItemInfo (strs [3], iii2);
			}
		}
		if (strs [4] != "") {
			str2 = strs [4].Split (Dstr.ToCharArray ()) [0];
			if ((str2.Length < 2) && (str2 == "2" || str2 == "3")) {
				strb = strs [4];
			} else {
				iii3 = AllResources.InvmakerStatic.GetItemInfo (strs [4], iii3);
			}
		}
		if (strs [5] != "") {
			str2 = strs [5].Split (Dstr.ToCharArray ()) [0];
			if ((str2.Length < 2) && (str2 == "2" || str2 == "3")) {
				strb = strs [5];
			} else {
				iii4 = AllResources.InvmakerStatic.GetItemInfo (strs [5], iii4);
			}
		}
		StartCoroutine (opBox.open (2, t1, t2, iii1, iii2, iii3, iii4, strb));
	}

	/// <summary>
	/// Forwards to PlayerStatus.reTitle once the cached ps can be found.
	/// </summary>
	public virtual	void  reTitle ()
	{
		if (ps == null && PlayerStatus.MainCharacter) {
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent (typeof(PlayerStatus));
		}
		if (ps != null) {
			ps.reTitle ();
		}
	}









	/// <summary>
	/// Turns on the highlight of every equipment slot whose myType equals the item's slotType;
	/// CloseLiangKuang turns all of them off again.
	/// </summary>
	public virtual	void  ShowLiangKuang (InventoryItem iv)
	{
		for (int i = 0; (i < EquipIt.Length); (i)++) {
			if ((EquipIt [i] && EquipIt [i].myType == iv.slotType)) {
				EquipIt [i].liangKuang.enabled = true;
			}
		}
	}

	public virtual	void  CloseLiangKuang ()
	{
		for (int i = 0; (i < EquipIt.Length); (i)++) {
			if ((EquipIt [i] && EquipIt [i].liangKuang.enabled)) {
				EquipIt [i].liangKuang.enabled = false;
			}
		}
	}

	/// <summary>
	/// Bag 1 is always selectable, while bags 2 to 4 need PlayerInventoryNum to reach their number.
	/// </summary>
	public virtual	void  SelectNoOpenBag1 ()
	{
		BagID = 1;
		ShowBagButton (BagID);
		ClearBagItem ();
		SetSelectBagItem (Inventory1);
	}

	public virtual	void  SelectNoOpenBag2 ()
	{
		if (PlayerInventoryNum >= 2) {
			BagID = 2;
			ShowBagButton (BagID);
			ClearBagItem ();
			SetSelectBagItem (Inventory2);
		}
	}

	public virtual	void  SelectNoOpenBag3 ()
	{
		if (PlayerInventoryNum >= 3) {
			BagID = 3;
			ShowBagButton (BagID);
			ClearBagItem ();
			SetSelectBagItem (Inventory3);
		}
	}

	public virtual	void  SelectNoOpenBag4 ()
	{
		if (PlayerInventoryNum >= 4) {
			BagID = 4;
			ShowBagButton (BagID);
			ClearBagItem ();
			SetSelectBagItem (Inventory4);
		}
	}

	public virtual	void  Show16 ()
	{
		StartCoroutine (AllManage.UIALLPCStatic.show16 ());
	}

	/// <summary>
	/// Passes straight through to the shared item randomiser.
	/// </summary>
	public virtual	void  MakeInvItemRandom (object[] objs)
	{
		AllResources.staticLT.MakeItemRandom (objs);
	}

	public virtual	void  ShowInvItemRandom (object[] objs)
	{
		AllResources.staticLT.ShowItemRandom (objs);
	}
	
	
	
	/// <summary>
	/// Mount entries in RideItemStr are separated by Fstr; each has a 4-character key, a comma and
	/// a two-digit level at positions 5 and 6. id must be at least 7 characters long.
	/// </summary>
	public virtual void AddNewRideItemAsID (string id)
	{
		int i = 0;
		int levelNum = 0;
		bool isHave = false;
		UseRideIDs = RideItemStr.Split (Fstr.ToCharArray ());
			
		for (i = 0; (i < UseRideIDs.Length); (i)++) {
			// Entries with the same key have id's level added. For example, "1234,05" plus
			// "1234,07" gives "1234,12", a sum of 3 gives "1234,03", and a sum of 0 or less blanks
			// the entry.
			if ((UseRideIDs [i].Length > 4) && (UseRideIDs [i].Substring (0, 4) == id.Substring (0, 4))) {
				levelNum = int.Parse (UseRideIDs [i].Substring (5, 2)) + int.Parse (id.Substring (5, 2));
				if (levelNum > 9) {
					UseRideIDs [i] = UseRideIDs [i].Substring (0, 4) + "," + levelNum.ToString ();
				} else 
				if (levelNum > 0) {
					UseRideIDs [i] = UseRideIDs [i].Substring (0, 4) + ",0" + levelNum.ToString ();
				} else {
					UseRideIDs [i] = "";
				}
				isHave = true;
			}
		}		
		
		// If no key matched, the array grows by one and id plus ";" is appended.
		if (!isHave) {
			string[] kk = null;
			kk = UseRideIDs;
			UseRideIDs = new string[kk.Length + 1];
			for (i = 0; (i < kk.Length); (i)++) {
				UseRideIDs [i] = kk [i];
			}
			UseRideIDs [UseRideIDs.Length - 1] = id + ";";
		}
		
		// The rebuild keeps only entries longer than 2 characters, which drops the blanked ones.
		RideItemStr = "";
		for (i = 0; (i < UseRideIDs.Length); (i)++) {
			if (UseRideIDs [i].Length > 2) {
				RideItemStr = RideItemStr + UseRideIDs [i] + ";";
			}
		}
		// The column is written before the UI rebuild. Old ride objects are destroyed before
		// SetRideItem spawns new ones, so entries are not duplicated.
		yt.Rows [0]["Mounts"].YuanColumnText = RideItemStr;
		ClearRideObj ();
		SetRideItem ();
	}





	public virtual void SetRideItem ()
	{
		int i = 0;
		UseRideIDs = RideItemStr.Split (Fstr.ToCharArray ());
		for (i = 0; (i < UseRideIDs.Length); (i)++) {
			if (UseRideIDs [i] != "") {
				// Each entry gets its own coroutine, which spawns objects for its matching rows.
				StartCoroutine (SetRealRideItemAsID (UseRideIDs [i]));
			}
		}
	}







	/// <summary>
	/// Does nothing without RideGrid. Every PlayerPet row whose ItemID equals id exactly gets a
	/// RidePre instance under the grid, with z set to 0. The instance is filled from the row and
	/// tracked in ObjRideArray.
	/// </summary>
	public virtual IEnumerator SetRealRideItemAsID (string id)
	{			
		if (!RideGrid) {
			yield break;
		}
		foreach (YuanRow rows in PlayerPet.Rows) {
			if (id.Length > 4 && rows["ItemID"].YuanColumnText == id) {
				ItemRide RideCom = null;
				GameObject Obj = (GameObject)Instantiate (RidePre);			
				Obj.transform.parent = RideGrid.transform;
				Obj.transform.localPosition = new Vector3 (Obj.transform.localPosition.x, Obj.transform.localPosition.y, 0);				
				RideCom = (ItemRide)Obj.GetComponent (typeof(ItemRide));
				RideCom.AddRideObj (rows["ItemID"].YuanColumnText, rows["Name"].YuanColumnText, rows["ItemInfo"].YuanColumnText, 
					rows["MyLevel"].YuanColumnText, this);
				AddNewRideInArray (Obj);
			}
		}
		// Waits one frame so the new children exist before the grid repositions them.
		yield return null;	
		RideGrid.repositionNow = true;
	}


	/// <summary>
	/// Resets the scroll panel's position and clip offset, then does it again after one second and
	/// repositions the grid.
	/// </summary>
	public virtual IEnumerator ResetGridPanel ()
	{
		RideGrid.transform.parent.localPosition = Vector3.zero;
		UIPanel panel = (UIPanel)RideGrid.transform.parent.GetComponent (typeof(UIPanel));
		panel.clipOffset = Vector2.zero;
		yield return new WaitForSeconds (1);
		RideGrid.transform.parent.localPosition = Vector3.zero;
		panel.clipOffset = Vector2.zero;
		RideGrid.repositionNow = true;
	}
	


	/// <summary>
	/// Destroys every tracked ride object and empties the array; Unity removes the objects at the
	/// end of the frame.
	/// </summary>
	public virtual void ClearRideObj ()
	{
		for (int i = 0; (i < ObjRideArray.Length); (i)++) {
			UnityEngine.Object.Destroy (ObjRideArray [i]);
		}
		ObjRideArray = new GameObject[0];
	}
	


	/// <summary>
	/// Grows the array by one, copying the old entries, so each call costs time in proportion to
	/// the current length.
	/// </summary>
	public virtual void AddNewRideInArray (GameObject obj)
	{
		GameObject[] kk = null;
		kk = ObjRideArray;
		ObjRideArray = new GameObject[kk.Length + 1];
		for (int i = 0; (i < ObjRideArray.Length - 1); (i)++) {
			ObjRideArray [i] = kk [i];
		}
		ObjRideArray [ObjRideArray.Length - 1] = obj;
	}
	
	
	
	/// <summary>
	/// The detail panel is first hidden by moving it to y 3000. It comes back to y 0 with the
	/// chosen sprite, frame, name and info only if SelectRide is among the tracked objects, and
	/// every other live entry is deselected.
	/// </summary>
	public virtual void SelectRideAsID (string myid, string myname, string myinfo, 
	                                                string spName, string biankuangName, ItemRide SelectRide)
	{
		NowRideItem = SelectRide;
		ParentRideDown.localPosition = new Vector3 (ParentRideDown.localPosition.x, 3000, ParentRideDown.localPosition.z);
		for (int i = 0; (i < ObjRideArray.Length); (i)++) {
			if ((ObjRideArray [i])) {
				if ((ObjRideArray [i] == SelectRide.gameObject)) {
					SelectRide.YesSelect ();
					ParentRideDown.localPosition = new Vector3 (ParentRideDown.localPosition.x, 0, ParentRideDown.localPosition.z);
					NowRideItemIcon.spriteName = spName;
					NowRideItemBianKuang.spriteName = biankuangName;
					NowRideItemName.text = myname;
					NowRideItemInfo.text = myinfo;
				} else {
					((ItemRide)ObjRideArray [i].GetComponent (typeof(ItemRide))).NoSelect ();
				}
			}
		}
	}





	/// <summary>
	/// "-1" and empty IDs are ignored. Parsing drops leading zeros before "Ride_UI0" is prefixed,
	/// so "07" gives "Ride_UI07" and "12" gives "Ride_UI012".
	/// </summary>
	public virtual void RideButtonOn (string ID)
	{
		if ((ID != "-1") && (ID != string.Empty)) {
			if (SpriteRideButton1) {
				SpriteRideButton1.enabled = true;
				SpriteRideButton1.spriteName = "Ride_UI0" + int.Parse (ID);
			}
			SpriteRideButton.spriteName = "Ride_UI0" + int.Parse (ID);
			SpriteRideButtonPar.SetActiveRecursively (true);
		}
	}



	public virtual void RideButtonOff ()
	{
		if (SpriteRideButton1) {
			SpriteRideButton1.enabled = false;
		}
		SpriteRideButtonPar.SetActiveRecursively (false);
	}







	/// <summary>
	/// Needs NowRideItem from SelectRideAsID. Ride quality comes from character 4 of its ID, and
	/// rideMap from character 5 once the ID is stored in SelectMounts.
	/// </summary>
	public virtual void RideUse ()
	{		
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter) {
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent (typeof(PlayerStatus));
		}
		
		InRoom.GetInRoomInstantiate ().SetSetPlayerBehavior (PlayerBehaviorType.Ride, "" + 2);
		ps.rideQuality = int.Parse (NowRideItem.myid.Substring (4, 1));
		ps.rideLevel = NowRideItem.level;
		yt.Rows [0]["SelectMounts"].YuanColumnText = NowRideItem.myid;
		ps.rideMap = int.Parse (yt.Rows [0]["SelectMounts"].YuanColumnText.Substring (5, 1));
		AllManage.tsStatic.Show1 (AllManage.AllMge.Loc.Get ("messages146")+NowRideItem.myname);
		// The ride button is shown only when mapType is MapType.zhucheng, using characters 2 and 3
		// of the mount ID.
		if(UIControl.mapType == MapType.zhucheng)
			RideButtonOn (int.Parse (yt.Rows [0]["SelectMounts"].YuanColumnText.Substring (2, 2)).ToString ());
		
		
		// rideMap is published as a Photon custom player property.
		ExitGames.Client.Photon.Hashtable _playerCustomPropertie = new ExitGames.Client.Photon.Hashtable ();
		_playerCustomPropertie.Add ("rideMap", ps.rideMap);
		
		PhotonNetwork.SetPlayerCustomProperties (_playerCustomPropertie);
		
		
		ParentRideDown.localPosition = new Vector3 (ParentRideDown.localPosition.x, 3000, ParentRideDown.localPosition.z);
	}








	/// <summary>
	/// Returns the first PlayerPet row whose ItemID equals id exactly. Returns null when none
	/// matches or id has 4 characters or fewer.
	/// </summary>
	public virtual YuanRow GetRideRowAsID (string id)
	{
		foreach (YuanRow rows in PlayerPet.Rows) {
			if (id.Length > 4 && rows["ItemID"].YuanColumnText == id) {
				return rows;
			}
		}
		return null;
	}
}
