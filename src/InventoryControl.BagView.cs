using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using yuan.YuanMemoryDB;

/// <summary>
/// The InventoryControl members that callers use and no other piece declares: the methods that
/// start the generators of InventoryControl.LoadRoutines.cs and InventoryControl.EquipRoutines.cs, and the bag, equipment and tab
/// methods around them. A bag is a ";"-terminated list of item IDs (an empty entry is an empty
/// slot) kept in Inventory1..4 and in the player's row; bagInventorys holds the selected bag
/// (BagID) and BagIt shows it.
/// </summary>
public partial class InventoryControl : Song
{
	/// <summary>The player's row; MainPersonStatus only matches task replies once it exists.</summary>
	public static YuanTable priyt { get { return yt; } }

	/// <summary>Rebuilds bags, items, mounts and money from the player's row (newest call wins).</summary>
	public virtual IEnumerator ReInitItem() { return new RefreshInventoryGenerator(this).GetEnumerator(); }

	/// <summary>The same rebuild without the token and without Power.</summary>
	public virtual IEnumerator ReInitItemItemNo() { return new ReloadInventoryGenerator(this).GetEnumerator(); }

	public virtual void ReInitItem1() { StartCoroutine_Auto(ReInitItem()); }

	/// <summary>Sends the player's row to the server, waits for it, then rebuilds.</summary>
	public virtual void UpdatePhotonEquep() { StartCoroutine_Auto(new SaveTableGenerator(this).GetEnumerator()); }

	public virtual IEnumerator QieHuanEquepZhuangBei() { return new EquipTabGenerator(this).GetEnumerator(); }

	public virtual void SelectBag1() { SelectNoOpenBag1(); }
	public virtual void SelectBag2() { SelectNoOpenBag2(); }
	public virtual void SelectBag3() { SelectNoOpenBag3(); }
	public virtual void SelectBag4() { SelectNoOpenBag4(); }

	/// <summary>Reads one bag string into bagInventorys and shows it.</summary>
	public virtual void SetSelectBagItem(string invStr)
	{
		useInvID = invStr.Split(Fstr.ToCharArray());
		if (bagInventorys == null || bagInventorys.Length != BagIt.Length) bagInventorys = new InventoryItem[BagIt.Length];
		for (int i = 0; i < bagInventorys.Length; i++)
		{
			bagInventorys[i] = null;
			if (i < useInvID.Length && useInvID[i] != string.Empty) bagInventorys[i] = AllResources.InvmakerStatic.GetItemInfo(useInvID[i], bagInventorys[i]);
		}
		ShowBagItemRealUI();
	}

	/// <summary>Redraws the bag slots from bagInventorys.</summary>
	public virtual void ShowBagItemRealUI()
	{
		ClearBagItem();
		for (int i = 0; i < BagIt.Length && i < bagInventorys.Length; i++)
			if (bagInventorys[i] != null)
			{
				BagIt[i].SetInv(bagInventorys[i], 0);
				BagIt[i].showConsumablesNum();
			}
	}

	/// <summary>Empties the bag slots without saving.</summary>
	public virtual void ClearBagItem()
	{
		for (int i = 0; i < BagIt.Length; i++) BagIt[i].invClear();
	}

	/// <summary>Takes what the slots now show back into bagInventorys and Equeipitems.</summary>
	public virtual void CopyToBagIt()
	{
		if (bagInventorys == null || bagInventorys.Length != BagIt.Length) bagInventorys = new InventoryItem[BagIt.Length];
		for (int i = 0; i < BagIt.Length; i++) bagInventorys[i] = BagIt[i].inv;
		for (int i = 0; i < EquipIt.Length && i < Equeipitems.Length; i++) Equeipitems[i] = EquipIt[i].inv;
	}

	/// <summary>
	/// Writes the selected bag and the equipment back into their strings and the row, and redraws
	/// the bag (a sold or removed item leaves its slot; ShowBagItemRealUI keeps a drag going).
	/// </summary>
	public virtual void UpdateBagItem()
	{
		string bag = string.Empty;
		for (int i = 0; i < bagInventorys.Length; i++) bag += (bagInventorys[i] == null ? string.Empty : bagInventorys[i].itemID) + Fstr;
		switch (BagID)
		{
			case 1: Inventory1 = bag; break;
			case 2: Inventory2 = bag; break;
			case 3: Inventory3 = bag; break;
			case 4: Inventory4 = bag; break;
		}
		yt.Rows[0]["Inventory" + BagID].YuanColumnText = bag;
		string equ = string.Empty;
		for (int i = 0; i < Equeipitems.Length; i++) equ += (Equeipitems[i] == null ? string.Empty : Equeipitems[i].itemID) + Fstr;
		EquipItemStr = equ;
		yt.Rows[0]["EquipItem"].YuanColumnText = equ;
		ShowBagItemRealUI();
	}

	/// <summary>Marks the selected bag's button; the other buttons lose the mark.</summary>
	public virtual void ShowBagButton(int bagID)
	{
		for (int i = 0; i < SelectBagGuangs.Length; i++) SelectBagGuangs[i].enabled = i == bagID - 1;
	}

	/// <summary>
	/// Uses num of the stacked item whose first five characters match id ("8841,05,1": ID, count,
	/// grade), from the first bag whose stack holds enough. False when no stack does. An item of the
	/// item (daoju) list ("8861") is used up by the server, whose answer applies it (returnUseItemAsID).
	/// </summary>
	public virtual bool useBagItem(string id, int num)
	{
		if (id.Length >= 4 && NomDaojus(id) > 0) { InRoom.GetInRoomInstantiate().UseItem(id.Substring(0, 4)); return true; }
		for (int b = 1; b <= 4; b++)
		{
			string[] ids = yt.Rows[0]["Inventory" + b].YuanColumnText.Split(Fstr.ToCharArray());
			for (int i = 0; i < ids.Length; i++)
			{
				if (ids[i].Length < 7 || id.Length < 5 || ids[i].Substring(0, 5) != id.Substring(0, 5)) continue;
				int left = UnityBuiltins.parseInt(ids[i].Substring(5, 2)) - num;
				if (left < 0) continue;
				ids[i] = left == 0 ? string.Empty : ids[i].Substring(0, 5) + left.ToString("00") + ids[i].Substring(7);
				yt.Rows[0]["Inventory" + b].YuanColumnText = string.Join(Fstr, ids);
				ReInitItem1();
				return true;
			}
		}
		return false;
	}

	/// <summary>Removes one item (a learned formula) from the bags.</summary>
	public virtual void ClearOneBagItem(string id) { DesBagItemAsID(id); }

	/// <summary>Refreshes the player's stat labels from the main character.</summary>
	public virtual void showPlayerInfo()
	{
		if (ps == null && PlayerStatus.MainCharacter) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		if (ps == null || !LabelHp) return;
		LabelHp.text = ps.Health + "/" + ps.Maxhealth;
		LabelMana.text = ps.Mana + "/" + ps.Maxmana;
		LabelAtk.text = ps.MaxATK;
		LabelBaoJi.text = ps.Crit;
		LabelJingZhun.text = ps.Retrieval;
		LabelHuJia.text = ps.Armor;
		LabelZhuanZhu.text = ps.Focus.ToString();
	}

	public virtual void UpdatePES(InventoryItem inv, int equepmentID)
	{
		if (equepmentID >= 0 && equepmentID < PES.Length) PES[equepmentID].inv = inv;
	}

	/// <summary>Shows (or, for a bag slot, hides) the item's model, then rebuilds skills and stats.</summary>
	public virtual void GoShowWeapon(BagItemType myInv, int equepmentID)
	{
		if (TPWeapon == null) return;
		if (myInv.myType == SlotType.Bag)
		{
			if (myInv.inv.itemmodle1) { myInv.inv.itemmodle1.transform.parent = null; myInv.inv.itemmodle1.SetActiveRecursively(false); }
			if (myInv.inv.itemmodle2) { myInv.inv.itemmodle2.transform.parent = null; myInv.inv.itemmodle2.SetActiveRecursively(false); }
		}
		else TPWeapon.ShowWeapon(myInv.inv, equepmentID);
		for (int i = 0; i < skillit.Length; i++) skillit[i].StartSetSkill();
		GetPersonEquipment();
	}

	/// <summary>Sums the equipped items' stats into EquipStatus, then the soul items'.</summary>
	public virtual void GetPersonEquipment()
	{
		for (int i = 0; i < EquipStatus.Length; i++) EquipStatus[i] = 0;
		for (int i = 0; i < PES.Length; i++)
			if (PES[i].inv != null && PES[i].inv.itemID != string.Empty) GetEquipStatus(PES[i], i);
		BuildEquepPes();
		if (ps) ps.SetEquepInfo(EquipStatus);
	}

	/// <summary>
	/// Adds one equipped item's stats into EquipStatus, with the player's PlayerInfoInit formula
	/// (PlayerInfoInit.GetEquipStatus) pointed at this EquipStatus for the call.
	/// </summary>
	public virtual void GetEquipStatus(PersonEquipment pes, int useI)
	{
		PlayerInfoInit pii = (PlayerInfoInit)Object.FindObjectOfType(typeof(PlayerInfoInit));
		if (pii == null) return;
		int[] own = pii.EquipStatus;
		pii.EquipStatus = EquipStatus;
		try { pii.GetEquipStatus(pes, useI); } finally { pii.EquipStatus = own; }
	}

	/// <summary>An emptied equipment slot closes that part of the model.</summary>
	public virtual void CloseInvItem(SlotType type, int equepmentID) { if (TPWeapon) TPWeapon.ObjCloseAsTypeFirst(type, equepmentID); }

	public virtual void reMoveWeapon(int equepmentID) { if (TPWeapon) TPWeapon.ShowWeapon(null, equepmentID); }

	/// <summary>A removed breastplate shows the body's own texture again.</summary>
	public virtual void GoShowMainTexture() { if (TPWeapon) TPWeapon.ShowMainTexture(); }

	/// <summary>The stats with inv worn in place of the item of its slot, in NewPes.</summary>
	public virtual void BiJiaoNewPes(InventoryItem inv)
	{
		for (int i = 0; i < NewPes.Length && i < PES.Length; i++)
			NewPes[i].inv = PES[i].invType == inv.slotType ? inv : PES[i].inv;
	}

	/// <summary>Opens the item-info panel.</summary>
	public virtual void ItemInfoOn() { if (invinfoOBj) invinfoOBj.SetActiveRecursively(true); }

	/// <summary>Brings the bag back in view, leaving the info panel as it is.</summary>
	public virtual void BagGuiWeiNoInfo()
	{
		if (!bagParent) return;
		Vector3 p = bagParent.localPosition;
		p.y = 0;
		bagParent.localPosition = p;
	}

	/// <summary>Brings the bag back in view and closes the item-info panel.</summary>
	public virtual void BagGuiWei()
	{
		BagGuiWeiNoInfo();
		if (invinfoOBj) invinfoOBj.SetActiveRecursively(false);
	}

	/// <summary>Shows tab `show` of the bag/store tabs and parks the other one.</summary>
	void QieHuanBagTab(int show)
	{
		for (int i = 0; i < TransQieHuanBag.Length && i < 2; i++)
		{
			Vector3 p = TransQieHuanBag[i].localPosition;
			p.y = i == show ? 0 : 1000;
			TransQieHuanBag[i].localPosition = p;
			SpriteQieHuanBag[i].spriteName = i == show ? "UIB_Tab_A" : "UIB_Tab_N";
		}
	}

	/// <summary>The bag (baoguo) tab.</summary>
	public virtual void QieHuanBagBaoguo() { QieHuanBagTab(0); }

	/// <summary>The storage tab, opened from a store of type tp: the store's list is asked from the server.</summary>
	public virtual void QieHuanStore(int tp)
	{
		isCangku = true;
		if (AllManage.invCangKuStatic) AllManage.invCangKuStatic.nowSelectStoreType = tp;
		InRoom.GetInRoomInstantiate().GetStoreList(tp);
		QieHuanBagTab(1);
	}

	/// <summary>The shop tab.</summary>
	public virtual void QieHuanShangdian()
	{
		isShangdian = true;
		QieHuanBagTab(1);
	}

	/// <summary>Shows which of storage and shop is open, on the bag's storage button.</summary>
	public virtual void isShangDianTrue(bool on)
	{
		if (SpriteCangku) SpriteCangku.enabled = on && isCangku;
		if (SpriteShangdian) SpriteShangdian.enabled = on && isShangdian;
	}
}
