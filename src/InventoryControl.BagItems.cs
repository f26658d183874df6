/*
 * Adds, removes and finds items in the player's bag and suggests better equipment. It works both
 * on the bag slot objects (BagIt) and on the bag data array (bagInventorys). Items with slotType
 * below 12 take one slot each; the rest stack to 20, with the count kept as two digits at ID
 * positions 5-6. AddBagItem tries bag pages 1 to PlayerInventoryNum until jianchabaoguoForXiaoHao
 * finds room, then writes bagInventorys and refreshes. Suggestion scans record each suggested ID
 * through isAlreadyShowThisEquip and open a confirm dialog whose handlers are named
 * YesOpenshowCanEquep, NoOpenshowCanEquep or YesHaveEquep.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using yuan;
using yuan.YuanPhoton;

public partial class InventoryControl : Song
{
    /// <summary>
    /// Puts an item into the first free UI bag slot, or, for stackable items (slotType 12 and up),
    /// first tops up a matching stack in BagIt. Only BagIt slots change here; bagInventorys is not
    /// touched. Every stackable ID it rewrites must have at least nine characters, since the
    /// character at index 8 is copied.
    /// </summary>
    public virtual void AddBagItemRealUI(InventoryItem inv)
    {
        var i = 0;
        var j = 0;
        // slotType below 12 marks an item that never stacks, so it takes the first slot whose inv
        // is null; if none is free the item is not placed anywhere.
        if ((int)inv.slotType < 12)
        {
            i = 0;
            while (i < BagIt.Length)
            {
                if (BagIt[i].inv == null)
                {
                    BagIt[i].SetInv(inv);
                    break;
                }
                i++;
            }
        }
        else
        {
            i = 0;
            for (; i < BagIt.Length; i++)
            {
                // A stack matches when both IDs share their first five characters; IDs starting
                // with "9" never merge and fall through to an empty slot. Unlike AddBagItem, a
                // stack already at 20 is not skipped here.
                if ((BagIt[i].inv != null) && !string.IsNullOrEmpty(BagIt[i].inv.itemID) && (BagIt[i].inv.itemID.Length > 5)
                    && (BagIt[i].inv.itemID.Substring(0, 5) == inv.itemID.Substring(0, 5)) && (BagIt[i].inv.itemID.Substring(0, 1) != "9"))
                {
                    // Example: a stack of 7 plus 5 incoming gives 12, which fits under the cap of
                    // 20, so the stack ID becomes the five-character prefix, "12", a comma and the
                    // old character at index 8.
                    if (BagIt[i].inv.consumablesNum + inv.consumablesNum <= 20)
                    {
                        BagIt[i].inv.consumablesNum = BagIt[i].inv.consumablesNum + inv.consumablesNum;
                        // Counts below 10 get a leading "0" so the count always takes two
                        // characters and the comma stays at index 7. Example: 3 becomes "03".
                        if (BagIt[i].inv.consumablesNum < 10)
                            BagIt[i].inv.itemID = string.Concat(new[] {
                                BagIt[i].inv.itemID.Substring(0, 5), "0",
                                BagIt[i].inv.consumablesNum.ToString(), ",",
                                BagIt[i].inv.itemID.Substring(8, 1) });
                        else
                            BagIt[i].inv.itemID = string.Concat(new[] {
                                BagIt[i].inv.itemID.Substring(0, 5),
                                BagIt[i].inv.consumablesNum.ToString(), ",",
                                BagIt[i].inv.itemID.Substring(8, 1) });


                        BagIt[i].showConsumablesNum();
                        return;
                    }
                    // Overflow case: the stack is filled to 20 and the remainder is worked out
                    // from the old count saved in nums. Example: 15 held plus 9 incoming sets the
                    // stack to 20 and leaves 4, written as "04".
                    var nums = BagIt[i].inv.consumablesNum;
                    BagIt[i].inv.consumablesNum = 20;
                    BagIt[i].inv.itemID = string.Concat(new[] {
                        BagIt[i].inv.itemID.Substring(0, 5),
                        BagIt[i].inv.consumablesNum.ToString(), ",",
                        BagIt[i].inv.itemID.Substring(8, 1) });

                    BagIt[i].showConsumablesNum();
                    if (nums + inv.consumablesNum == 20) return;
                    // restItem is the same object as inv, so the caller's item receives the
                    // remainder count and the rewritten ID.
                    InventoryItem restItem = inv;
                    restItem.consumablesNum = (nums + inv.consumablesNum) - 20;
                    if (restItem.consumablesNum < 10)
                        restItem.itemID = string.Concat(new[] {
                            restItem.itemID.Substring(0, 5), "0",
                            restItem.consumablesNum.ToString(), ",",
                            restItem.itemID.Substring(8, 1) });
                    else
                        restItem.itemID = string.Concat(new[] {
                            restItem.itemID.Substring(0, 5),
                            restItem.consumablesNum.ToString(), ",",
                            restItem.itemID.Substring(8, 1) });

                    // The remainder goes into the first empty slot and the method returns; if
                    // there is none, the outer loop carries on with inv now holding only the
                    // remainder.
                    j = 0;
                    while (j < BagIt.Length)
                    {
                        if (BagIt[j].inv == null)
                        {
                            BagIt[j].SetInv(restItem);
                            return;
                        }
                        j++;
                    }
                }
            }
            // Reached when no stack took the item: it goes to the first empty slot and
            // showConsumablesNum is called on that slot.
            i = 0;
            while (i < BagIt.Length)
            {
                if (BagIt[i].inv == null)
                {
                    BagIt[i].SetInv(inv);
                    BagIt[i].showConsumablesNum();
                    break;
                }
                i++;
            }
        }
    }
    /// <summary>
    /// Joins the Inventory1..InventoryN text columns of the first row of yt, N being level; levels
    /// above 4, zero and negatives all give all four columns. The sss argument is overwritten, so
    /// only the return value matters. Example: level 2 returns Inventory1 followed directly by
    /// Inventory2.
    /// </summary>
    public virtual string GetBagStrAsLevel(int level, string sss)
    {
        switch (level)
        {
            case 1:
                sss = yt.Rows[0]["Inventory1"].YuanColumnText;
                break;
            case 2:
                sss = yt.Rows[0]["Inventory1"].YuanColumnText + yt.Rows[0]["Inventory2"].YuanColumnText;
                break;
            case 3:
                sss = yt.Rows[0]["Inventory1"].YuanColumnText + yt.Rows[0]["Inventory2"].YuanColumnText + yt.Rows[0]["Inventory3"].YuanColumnText;
                break;
            case 4:
                sss = yt.Rows[0]["Inventory1"].YuanColumnText + yt.Rows[0]["Inventory2"].YuanColumnText + yt.Rows[0]["Inventory3"].YuanColumnText + yt.Rows[0]["Inventory4"].YuanColumnText;
                break;
            default:
                sss = yt.Rows[0]["Inventory1"].YuanColumnText + yt.Rows[0]["Inventory2"].YuanColumnText + yt.Rows[0]["Inventory3"].YuanColumnText + yt.Rows[0]["Inventory4"].YuanColumnText;
                break;
        }
        return sss;
    }
    /// <summary>
    /// Reports the bag as full when the joined text of the first PlayerInventoryNum inventory
    /// columns has three or fewer empty entries after splitting on the Fstr characters. The split
    /// result is also kept in useInvID. Adjacent separators, or a separator at either end, produce
    /// empty entries too.
    /// </summary>
    public virtual bool isBagFull()
    {
        var ss = string.Empty;
        ss = this.GetBagStrAsLevel(PlayerInventoryNum, ss);
        var i = 0;
        this.useInvID = ss.Split(this.Fstr.ToCharArray());
        int emptyCount = 0;
        i = 0;
        while (i < this.useInvID.Length)
        {
            string slotText = this.useInvID[i];
            if (slotText == string.Empty)
            {
                emptyCount++;
            }
            i++;
        }
        // Example: entries "a", "", "b", "" contain two empty entries, so the method returns true.
        return emptyCount <= 3;
    }
    /// <summary>
    /// Looks the ID up through InvmakerStatic.GetItemInfo and adds the result only when the lookup
    /// gives an item; unknown IDs are ignored.
    /// </summary>
    public virtual void AddBagItemAsID(string id)
    {
        InventoryItem itemInfo = null;
        itemInfo = AllResources.InvmakerStatic.GetItemInfo(id, itemInfo);
        if (!RuntimeServices.EqualityOperator(itemInfo, null))
        {
            AddBagItem(itemInfo);
        }
    }
    /// <summary>
    /// Resolves the cached PlayerStatus from the main character when it is missing, then passes the
    /// amount to UseNewMoney as gold. YAddBlood does the same with the Blood type.
    /// </summary>
    public virtual void YAddGold(int i)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        AllManage.AllMge.UseNewMoney(UseMoneyType.Gold, i, 0, string.Empty, gameObject, string.Empty);
    }

    public virtual void YAddBlood(int i)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        AllManage.AllMge.UseNewMoney(UseMoneyType.Blood, i, 0, string.Empty, gameObject, string.Empty);
    }

    /// <summary>
    /// Unlike the two methods above, this one uses ps directly and passes the negated amount, so 5
    /// becomes AddPower(-5). It needs either a cached ps or a main character to find one.
    /// </summary>
    public virtual void YAddPower(int i)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        ps.AddPower(i * -1);
    }
    /// <summary>
    /// Confirm handler named in the dialogs of LookCanEquepmentItem and LookCanEquepmentItem111; it
    /// uses the slot, bag slot and item they stored. If the target slot already holds an item, the
    /// bag slot is swapped with it through SetJiaoHuan; otherwise the item is removed from bag data
    /// and the bag is rebuilt one frame later.
    /// </summary>
    public virtual IEnumerator YesOpenshowCanEquep()
    {
        if (!RuntimeServices.EqualityOperator(showCanEquepThisItemEqu.inv, null))
        {
            AllManage.ItMoveStatic.SetJiaoHuan(showCanEquepThisItembag);
        }
        else
        {
            DesBagItem(showCanEquepThisItemInv);
            yield return null;
            UpdateBagItem();
            ReInitItem1();
        }
        // Both paths end by equipping the stored item and clearing showCanEquepThisItem, which
        // lets the Look scans offer the next suggestion.
        showCanEquepThisItemEqu.canJiaoHuan = true;
        showCanEquepThisItemEqu.RealSetZHuangbei(showCanEquepThisItemInv);
        showCanEquepThisItem = false;
        yield break;
    }
    /// <summary>
    /// Declining only clears the flag; the item ID stays in ArrayCanEquep, so
    /// isAlreadyShowThisEquip will not offer that item again.
    /// </summary>
    public virtual void NoOpenshowCanEquep()
    {
        showCanEquepThisItem = false;
    }
    /// <summary>
    /// Compares an item's ATzongfen score with the first equipped item of the same slotType and
    /// returns Force_Higher, Force_Lower or Force_NON; Force_NON also covers the case where no
    /// equipped item matches. Index 1 of the equipment list is always skipped.
    /// </summary>
    public virtual int LookCanForceOver(InventoryItem Linv)
    {
        var i = 0;
        int result;
        // With the main UI off, the equipped items come from the Equeipitems data array; with it
        // on, they come from the EquipIt slot objects. InsMainUI sets MainUIOn when it builds the
        // main UI.
        if (!AllManage.UICLStatic.MainUIOn)
        {
            i = 0;
            while (i < Equeipitems.Length)
            {
                if (Equeipitems[i] != null && Linv.slotType == Equeipitems[i].slotType && i != 1)
                {
                    if (Linv.ATzongfen > Equeipitems[i].ATzongfen)
                    {
                        result = CommonDefine.Force_Higher;
                        return result;
                    }
                    if (Linv.ATzongfen < Equeipitems[i].ATzongfen)
                    {
                        result = CommonDefine.Force_Lower;
                        return result;
                    }
                    if (Linv.ATzongfen == Equeipitems[i].ATzongfen)
                    {
                        result = CommonDefine.Force_NON;
                        return result;
                    }
                }
                i++;
            }
        }
        else
        {
            i = 0;
            for (; i < EquipIt.Length; i++)
            {
                if ((EquipIt[i].inv != null) && (Linv.slotType == EquipIt[i].inv.slotType) && (i != 1))
                {
                    if (Linv.ATzongfen > EquipIt[i].inv.ATzongfen)
                    {
                        result = CommonDefine.Force_Higher;
                        return result;
                    }
                    if (Linv.ATzongfen < EquipIt[i].inv.ATzongfen)
                    {
                        result = CommonDefine.Force_Lower;
                        return result;
                    }
                    if (Linv.ATzongfen == EquipIt[i].inv.ATzongfen)
                    {
                        result = CommonDefine.Force_NON;
                        return result;
                    }
                }
            }
        }
        result = CommonDefine.Force_NON;
        return result;
    }
    /// <summary>
    /// Scans the UI bag slots for an equipment item that should go into an empty equip slot or beat
    /// the score of the same-type item there, and opens one confirm dialog for it. Nothing runs
    /// while a dialog is already pending.
    /// </summary>
    public virtual void LookCanEquepmentItem()
    {
        var i = 0;
        var j = 0;
        var weaponFits = false;
        var equipped = false;
        if (!showCanEquepThisItem)
        {
            i = 0;
            while (i < BagIt.Length)
            {
                if (BagIt[i].inv != null && (int)BagIt[i].inv.slotType < 12)
                {
                    // For ProID "3" the check is inverted: an item fits only when its WeaponType
                    // differs from SkillsBranch. An empty or "0" SkillsBranch makes every item
                    // fit.
                    if (yt.Rows[0]["ProID"].YuanColumnText == "3") weaponFits = !((int)BagIt[i].inv.WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText));
                    else weaponFits = (int)BagIt[i].inv.WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);

                    if ((yt.Rows[0]["SkillsBranch"].YuanColumnText == string.Empty) || (yt.Rows[0]["SkillsBranch"].YuanColumnText == "0"))
                    {
                        weaponFits = true;
                    }
                    j = 0;
                    while (j < EquipIt.Length)
                    {
                        // Once OtherZhuangBeiAuto on a slot returns true, equipped stays true for
                        // the rest of the call, so at most one slot accepts an item per call, even
                        // if isAlreadyShowThisEquip then declines to show it.
                        if (!equipped && (EquipIt[j].inv == null || (EquipIt[j].inv != null && BagIt[i].inv.ATzongfen > EquipIt[j].inv.ATzongfen && BagIt[i].inv.slotType == EquipIt[j].inv.slotType)) && j != 1)
                        {
                            if (weaponFits)
                            {
                                equipped = EquipIt[j].OtherZhuangBeiAuto(BagIt[i].inv);
                                // isAlreadyShowThisEquip is checked second because it records the
                                // item ID as a side effect; only items that a slot accepted get
                                // recorded.
                                if (equipped && isAlreadyShowThisEquip(BagIt[i].inv))
                                {
                                    if (eqInfoObj) eqInfoObj.SendMessage("InfoClose", SendMessageOptions.DontRequireReceiver);

                                    // The stored slot, bag slot and item are read back by
                                    // YesOpenshowCanEquep when the player confirms.
                                    showCanEquepThisItemEqu = EquipIt[j];
                                    showCanEquepThisItembag = BagIt[i];
                                    showCanEquepThisItemInv = BagIt[i].inv;
                                    showCanEquepThisItem = true;
                                    // The confirm and decline handlers are passed as method-name
                                    // strings, so they must match YesOpenshowCanEquep and
                                    // NoOpenshowCanEquep exactly.
                                    AllManage.qrStatic.ShowZhuangBei(gameObject, "YesOpenshowCanEquep", "NoOpenshowCanEquep", BagIt[i].inv.atlasStr, AllManage.AllMge.Loc.Get("info1067"), BagIt[i].inv.itemQuality);
                                }
                            }
                        }
                        j++;
                    }
                }
                i++;
            }
        }
    }
    /// <summary>
    /// Variant of LookCanEquepmentItem. A slot qualifies if it is empty, or if it holds an item of
    /// the same slotType and the weapon fits; ATzongfen is not compared, and acceptance comes from
    /// OtherZhuangBeiAuto111. There is no override for an empty or "0" SkillsBranch, and empty
    /// slots qualify even when the weapon does not fit.
    /// </summary>
    public virtual void LookCanEquepmentItem111()
    {
        var i = 0;
        var j = 0;
        var equipped = false;
        var weaponFits = false;
        if (!showCanEquepThisItem)
        {
            i = 0;
            while (i < BagIt.Length)
            {
                if (BagIt[i].inv != null && (int)BagIt[i].inv.slotType < 12)
                {
                    if (yt.Rows[0]["ProID"].YuanColumnText == "3") weaponFits = !((int)BagIt[i].inv.WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText));
                    else weaponFits = (int)BagIt[i].inv.WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);

                    j = 0;
                    while (j < EquipIt.Length)
                    {
                        if (!equipped && (EquipIt[j].inv == null || (EquipIt[j].inv != null && BagIt[i].inv.slotType == EquipIt[j].inv.slotType && weaponFits != false)) && j != 1)
                        {
                            equipped = EquipIt[j].OtherZhuangBeiAuto111(BagIt[i].inv);
                            // When no dialog is shown, equipped is reset to false, so the scan
                            // keeps trying later slots and items instead of stopping at the first
                            // accepted one.
                            if (equipped && isAlreadyShowThisEquip(BagIt[i].inv))
                            {
                                if (eqInfoObj) eqInfoObj.SendMessage("InfoClose", SendMessageOptions.DontRequireReceiver);

                                showCanEquepThisItemEqu = EquipIt[j];
                                showCanEquepThisItembag = BagIt[i];
                                showCanEquepThisItemInv = BagIt[i].inv;
                                showCanEquepThisItem = true;
                                AllManage.qrStatic.ShowZhuangBei(gameObject, "YesOpenshowCanEquep", "NoOpenshowCanEquep", BagIt[i].inv.atlasStr, AllManage.AllMge.Loc.Get("info1193"), BagIt[i].inv.itemQuality);
                            }
                            else { equipped = false; }
                        }
                        j++;
                    }
                }
                i++;
            }
        }
    }
    /// <summary>
    /// Data-only variant of LookCanEquepmentItem111: it scans bagInventorys against Equeipitems and
    /// decides fit with this class's OtherZhuangBeiAuto(item, index). The dialog has only a confirm
    /// handler, YesHaveEquep, and none of the showCanEquepThisItem fields are set.
    /// </summary>
    public virtual void LookHaveCanEquepmentItem111()
    {
        var i = 0;
        var j = 0;
        var equipped = false;
        var weaponFits = false;
        if (!showCanEquepThisItem)
        {
            i = 0;
            while (i < bagInventorys.Length)
            {
                if (bagInventorys[i] != null && (int)bagInventorys[i].slotType < 12)
                {
                    if (yt.Rows[0]["ProID"].YuanColumnText == "3") weaponFits = !((int)bagInventorys[i].WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText));
                    else weaponFits = (int)bagInventorys[i].WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);

                    j = 0;
                    while (j < Equeipitems.Length)
                    {
                        if (!equipped && (Equeipitems[j] == null || (Equeipitems[j] != null && bagInventorys[i].slotType == Equeipitems[j].slotType && weaponFits != false)) && j != 1)
                        {
                            // Acceptance is by slot index j: useZhuangBeiType[j] must equal the
                            // item's slotType, so only the matching slot index can accept.
                            equipped = OtherZhuangBeiAuto(bagInventorys[i], j);
                            if (equipped && isAlreadyShowThisEquip(bagInventorys[i]))
                            {
                                AllManage.qrStatic.ShowZhuangBei(gameObject, "YesHaveEquep", string.Empty, bagInventorys[i].atlasStr, AllManage.AllMge.Loc.Get("info1193"), bagInventorys[i].itemQuality);
                            }
                            else { equipped = false; }
                        }
                        j++;
                    }
                }
                i++;
            }
        }
    }
    /// <summary>
    /// Data-only counterpart of LookCanEquepmentItem, with the same ATzongfen comparison and
    /// SkillsBranch override, checking bagInventorys against Equeipitems. As there, equipped is
    /// never reset, so the first accepted slot blocks any further acceptance in this call.
    /// </summary>
    public virtual void LookHaveCanEquepmentItem()
    {
        var i = 0;
        var j = 0;
        var equipped = false;
        var weaponFits = false;
        if (!showCanEquepThisItem)
        {
            i = 0;
            while (i < bagInventorys.Length)
            {
                if (bagInventorys[i] != null && (int)bagInventorys[i].slotType < 12)
                {
                    if (yt.Rows[0]["ProID"].YuanColumnText == "3") weaponFits = !((int)bagInventorys[i].WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText));
                    else weaponFits = (int)bagInventorys[i].WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);

                    if ((yt.Rows[0]["SkillsBranch"].YuanColumnText == string.Empty) || (yt.Rows[0]["SkillsBranch"].YuanColumnText == "0"))
                    {
                        weaponFits = true;
                    }
                    j = 0;
                    while (j < Equeipitems.Length)
                    {
                        if (!equipped && (Equeipitems[j] == null || (Equeipitems[j] != null && bagInventorys[i].ATzongfen > Equeipitems[j].ATzongfen && bagInventorys[i].slotType == Equeipitems[j].slotType)) && j != 1)
                        {
                            if (weaponFits)
                            {
                                equipped = OtherZhuangBeiAuto(bagInventorys[i], j);
                                if (equipped && isAlreadyShowThisEquip(bagInventorys[i]))
                                {
                                    AllManage.qrStatic.ShowZhuangBei(gameObject, "YesHaveEquep", string.Empty, bagInventorys[i].atlasStr, AllManage.AllMge.Loc.Get("info1067"), bagInventorys[i].itemQuality);
                                }
                            }
                        }
                        j++;
                    }
                }
                i++;
            }
        }
    }
    /// <summary>
    /// Returns true only for an item not yet suggested whose weapon type fits, and records its ID
    /// in ArrayCanEquep so it is suggested at most once while the list holds it. True means the
    /// item should be shown now.
    /// </summary>
    public virtual bool isAlreadyShowThisEquip(InventoryItem Uinv)
    {
        int i = 0;
        while (i < ArrayCanEquep.Count)
        {
            if (RuntimeServices.EqualityOperator(Uinv.itemID, ArrayCanEquep[i]))
            {
                return false;
            }
            i++;
        }
        // SkillsBranch "0" or "3" accepts any weapon type; any other value must equal the item's
        // WeaponType. Example: SkillsBranch "2" rejects an item whose WeaponType is 1.
        if (yt.Rows[0]["SkillsBranch"].YuanColumnText != "0" && yt.Rows[0]["SkillsBranch"].YuanColumnText != "3" && UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText) != (int)Uinv.WeaponType)
        {
            return false;
        }
        // The ID is added only after both checks pass, so an item rejected for its weapon type is
        // not recorded.
        ArrayCanEquep.Add(Uinv.itemID);
        return true;
    }
    /// <summary>
    /// Confirm handler for the LookHaveCanEquepmentItem dialogs; the coroutine body is the nested
    /// SuggestEquipGenerator built around this instance.
    /// </summary>
    public virtual IEnumerator YesHaveEquep()
    {
        return new InventoryControl.SuggestEquipGenerator(this).GetEnumerator();
    }
    /// <summary>
    /// Builds the main UI once from the "Anchor - MainUI" resource prefab, parented under
    /// TransMainUI at local position zero. It then waits until TransPlayerInfo[1] is set, plus two
    /// more frames, so callers that yield on it can rely on that entry afterwards.
    /// </summary>
    public virtual IEnumerator InsMainUI()
    {
        if (!(bool)AllManage.UICLStatic.objMainUI)
        {

            // MainUIOn is set before the prefab is created, so from this point LookCanForceOver
            // reads the EquipIt slots.
            AllManage.UICLStatic.MainUIOn = true;
            var preMainUIl = (GameObject)Resources.Load("Anchor - MainUI", typeof(GameObject));
            AllManage.UICLStatic.objMainUI = (GameObject)Instantiate(preMainUIl);
            AllManage.UICLStatic.objMainUI.transform.parent = AllManage.UICLStatic.TransMainUI;
            AllManage.UICLStatic.objMainUI.transform.localPosition = Vector3.zero;
        }
        // If the main UI already existed, only this waiting part runs.
        while (AllManage.UICLStatic.TransPlayerInfo[1] == null)
        {
            yield return null;
        }
        yield return null;
        yield return null;
        yield break;
    }
    /// <summary>
    /// Accepts an item for equipment index mID only when the index's slot type, the player's
    /// profession, the level parsed from Plys.Level and the PVP points parsed from Plys.PVPPoint
    /// all meet the item's requirements. Example: level "30" accepts an item with itemLevel 30 but
    /// not 31.
    /// </summary>
    public virtual bool OtherZhuangBeiAuto(InventoryItem otInv, int mID)
    {
        return useZhuangBeiType[mID] == otInv.slotType &&
                    otInv.professionType == PlayerProfession &&
                    UnityBuiltins.parseInt(Plys.Level) >= otInv.itemLevel &&
                    UnityBuiltins.parseInt(Plys.PVPPoint) >= otInv.needPVPPoint;
    }
    /// <summary>
    /// Linear search of the main character's doneTaskID list for an exact string match; mainPS is
    /// resolved once from the main character and reused.
    /// </summary>
    public virtual bool IsAlreadyDoneTaskID(string id)
    {
        if (mainPS == null && PlayerStatus.MainCharacter)
            mainPS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));

        int i;
        for (i = 0; i < mainPS.player.doneTaskID.Length; i++)
        {
            if (mainPS.player.doneTaskID[i] == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Adds an item to bag data. It first looks for a bag page with room, trying pages 1 to
    /// PlayerInventoryNum in order; each SelectBagN is followed by a room check on bagInventorys,
    /// and the writes below go to bagInventorys as left by the last selection. When no page has
    /// room, "tips030" is shown and nothing is added.
    /// </summary>
    public virtual void AddBagItem(InventoryItem inv)
    {
        AllManage.UICLStatic.CategoryTipsAsID(inv.itemID);
        var hasRoom = false;
        if (!hasRoom)
        {
            this.SelectBag1();
            hasRoom = this.jianchabaoguoForXiaoHao(inv);
        }
        // Example: with PlayerInventoryNum 2, pages 1 and 2 are tried and pages 3 and 4 are
        // skipped.
        if (!hasRoom && InventoryControl.PlayerInventoryNum >= 2)
        {
            this.SelectBag2();
            hasRoom = this.jianchabaoguoForXiaoHao(inv);
        }
        if (!hasRoom && InventoryControl.PlayerInventoryNum >= 3)
        {
            this.SelectBag3();
            hasRoom = this.jianchabaoguoForXiaoHao(inv);
        }
        if (!hasRoom && InventoryControl.PlayerInventoryNum >= 4)
        {
            this.SelectBag4();
            hasRoom = this.jianchabaoguoForXiaoHao(inv);
        }
        if (!hasRoom)
        {
            AllManage.tsStatic.Show("tips030");
            return;
        }
        var i = 0;
        var j = 0;
        // Equipment takes the first null entry. If the room found was a matching partial stack
        // rather than an empty slot, no entry is written and only the final refresh runs.
        if ((int)inv.slotType < 12)
        {
            i = 0;
            while (i < this.bagInventorys.Length)
            {
                if (this.bagInventorys[i] == null)
                {
                    this.bagInventorys[i] = inv;
                    this.UpdateBagItem();
                    ShowBagItemRealUI();
                    return;
                }
                i++;
            }
        }
        else
        {
            i = 0;
            for (; i < bagInventorys.Length; i++)
            {
                // A stack qualifies when it shares the five-character prefix and its count is
                // neither 0 nor 20, the same rule jianchabaoguoForXiaoHao uses to find room.
                if ((bagInventorys[i] != null) && (bagInventorys[i].itemID.Length > 5) && ((bagInventorys[i].consumablesNum != 0)
                    && (bagInventorys[i].itemID.Substring(0, 5) == inv.itemID.Substring(0, 5) && bagInventorys[i].consumablesNum != 20)))
                {
                    // Merging rewrites the ID in the same prefix, two-digit count, comma and
                    // index-8 character form used by AddBagItemRealUI, then refreshes and passes
                    // the new ID to mtw.JianChaItem.
                    if (bagInventorys[i].consumablesNum + inv.consumablesNum <= 20)
                    {
                        bagInventorys[i].consumablesNum = bagInventorys[i].consumablesNum + inv.consumablesNum;
                        if (bagInventorys[i].consumablesNum < 10)
                            bagInventorys[i].itemID = string.Concat(new[] {
                                bagInventorys[i].itemID.Substring(0, 5), "0",
                                bagInventorys[i].consumablesNum.ToString(), ",",
                                bagInventorys[i].itemID.Substring(8, 1) });
                        else
                            bagInventorys[i].itemID = string.Concat(new[] {
                                bagInventorys[i].itemID.Substring(0, 5),
                                bagInventorys[i].consumablesNum.ToString(), ",",
                                bagInventorys[i].itemID.Substring(8, 1) });

                        this.UpdateBagItem();
                        mtw.JianChaItem(bagInventorys[i].itemID);
                        ShowBagItemRealUI();
                        return;
                    }

                    // Overflow: the stack is filled to 20 and UpdateBagItem runs before the
                    // remainder is handled. Example: 18 held plus 6 incoming leaves 4, written as
                    // "04". As in AddBagItemRealUI, restItem is the caller's own object.
                    var nums = bagInventorys[i].consumablesNum;
                    bagInventorys[i].consumablesNum = 20;
                    bagInventorys[i].itemID = string.Concat(new[] {
                                bagInventorys[i].itemID.Substring(0, 5),
                                bagInventorys[i].consumablesNum.ToString(), ",",
                                bagInventorys[i].itemID.Substring(8, 1) });
                    this.UpdateBagItem();
                    InventoryItem restItem = inv;
                    restItem.consumablesNum = (nums + inv.consumablesNum) - 20;
                    if (restItem.consumablesNum < 10)
                        restItem.itemID = string.Concat(new[] {
                        restItem.itemID.Substring(0, 5), "0",
                        restItem.consumablesNum.ToString(), ",",
                        restItem.itemID.Substring(8, 1)});
                    else
                        restItem.itemID = string.Concat(new[] {
                        restItem.itemID.Substring(0, 5),
                        restItem.consumablesNum.ToString(), ",",
                        restItem.itemID.Substring(8, 1)});

                    // If the current page still has room, the remainder takes its first null
                    // entry; otherwise AddBagItem2 handles it. If that room was only another
                    // partial stack, no null entry exists, and the outer loop continues with the
                    // reduced inv.
                    if (jianchabaoguoForXiaoHao(restItem))
                    {
                        j = 0;
                        while (j < bagInventorys.Length)
                        {
                            if ((bagInventorys[j] == null))
                            {
                                bagInventorys[j] = restItem;
                                this.UpdateBagItem();
                                mtw.JianChaItem(bagInventorys[j].itemID);
                                ShowBagItemRealUI();
                                return;
                            }
                            j++;
                        }
                    }
                    else
                    {
                        AddBagItem2(restItem);
                        mtw.JianChaItem(restItem.itemID);
                        ShowBagItemRealUI();
                        return;
                    }
                }
            }
            // Reached when no stack took the item: the whole item takes the first null entry.
            i = 0;
            while (i < this.bagInventorys.Length)
            {
                if (this.bagInventorys[i] == null)
                {
                    this.bagInventorys[i] = inv;
                    this.UpdateBagItem();
                    mtw.JianChaItem(bagInventorys[i].itemID);
                    ShowBagItemRealUI();
                    return;
                }
                i++;
            }
        }
        // Reached only when no entry was written, so the view is refreshed anyway.
        ShowBagItemRealUI();
    }
    /// <summary>
    /// Removes the item an ID describes, then rebuilds the bag view. The ID must resolve through
    /// GetItemInfo, since DesBagItem reads the item's ID without a null check.
    /// </summary>
    public virtual void DesBagItemAsID(string id)
    {
        InventoryItem itemInfo = null;
        itemInfo = AllResources.InvmakerStatic.GetItemInfo(id, itemInfo);
        this.DesBagItem(itemInfo);
        this.UpdateBagItem();
        this.ReInitItem1();
    }
    /// <summary>
    /// Finds which of the four bag pages contains the item and clears its whole entry in
    /// bagInventorys, returning whether one was cleared. It does not refresh the view; callers
    /// follow it with UpdateBagItem.
    /// </summary>
    public virtual bool DesBagItem(InventoryItem inv)
    {
        bool found = false;
        if (!found)
        {
            // All four pages are tried regardless of PlayerInventoryNum. The presence check reads
            // BagIt, while the removal below reads bagInventorys of the page left selected.
            SelectNoOpenBag1();
            found = this.jianchabaoguo(inv.itemID);
        }
        if (!found)
        {
            SelectNoOpenBag2();
            found = this.jianchabaoguo(inv.itemID);
        }
        if (!found)
        {
            SelectNoOpenBag3();
            found = this.jianchabaoguo(inv.itemID);
        }
        if (!found)
        {
            SelectNoOpenBag4();
            found = this.jianchabaoguo(inv.itemID);
        }
        if (!found)
        {
            return false;
        }
        int i = 0;
        while (i < this.bagInventorys.Length)
        {
            if (this.bagInventorys[i] != null)
            {
                // Item IDs of 25 or more characters match entries on their first 25 characters.
                // Shorter IDs match any entry of 6 to 11 characters with the same five-character
                // prefix, so a stack is cleared whatever its count. Only the first match is
                // cleared.
                if (inv.itemID.Length >= 25)
                {
                    if (this.bagInventorys[i].itemID.Length >= 25 && this.bagInventorys[i].itemID.Substring(0, 25) == inv.itemID.Substring(0, 25))
                    {
                        this.bagInventorys[i] = null;
                        return true;
                    }
                }
                else if (this.bagInventorys[i].itemID.Length > 5 && this.bagInventorys[i].itemID.Length < 12 && this.bagInventorys[i].itemID.Substring(0, 5) == inv.itemID.Substring(0, 5))
                {
                    this.bagInventorys[i] = null;
                    return true;
                }
            }
            i++;
        }
        return false;
    }
    /// <summary>
    /// Adds one item built from a fixed ID string through the normal AddBagItem path; the lookup
    /// result is not null-checked.
    /// </summary>
    public virtual void fuzhi()
    {
        InventoryItem itemInfo = null;
        itemInfo = AllResources.InvmakerStatic.GetItemInfo("8401,12", itemInfo);
        this.AddBagItem(itemInfo);
    }
    /// <summary>
    /// True when any UI bag slot is empty.
    /// </summary>
    public virtual bool jianchabaoguo()
    {
        int i = 0;
        while (i < this.BagIt.Length)
        {
            if (this.BagIt[i].inv == null)
            {
                return true;
            }
            i++;
        }
        return false;
    }
    /// <summary>
    /// Tells whether a UI bag slot holds the given item. Stackables (slotType 12 and up) match on
    /// the first nine characters: prefix, two-digit count, comma and final character. A stack of 5
    /// therefore does not match an ID carrying 7. Equipment matches on the text before the first
    /// Dstr character.
    /// </summary>
    public virtual bool jianchabaoguo(string itemID)
    {
        int i = 0;
        while (i < this.BagIt.Length)
        {
            if (this.BagIt[i].inv != null)
            {
                // The nine-character Substring runs before the slotType test, so every occupied
                // slot's ID and the given ID need at least nine characters.
                if ((this.BagIt[i].inv.itemID.Substring(0, 9) == itemID.Substring(0, 9) && (int)this.BagIt[i].inv.slotType >= 12)
                    || (this.BagIt[i].inv.itemID.Split(this.Dstr.ToCharArray())[0] == itemID.Split(this.Dstr.ToCharArray())[0] && (int)this.BagIt[i].inv.slotType < 12))
                {
                    return true;
                }
            }
            i++;
        }
        return false;
    }
    /// <summary>
    /// True at the first null entry of bagInventorys, or at the first partial stack with the same
    /// five-character prefix whose count is neither 0 nor 20; AddBagItem uses it to pick a page
    /// with room.
    /// </summary>
    public virtual bool jianchabaoguoForXiaoHao(InventoryItem inv)
    {
        int i = 0;
        while (i < this.bagInventorys.Length)
        {
            if (this.bagInventorys[i] != null)
            {
                // Example: an entry holding 20 of the same prefix does not count as room, while
                // one holding 19 does, even if the incoming amount would overflow it.
                if (this.bagInventorys[i].consumablesNum != 0 && this.bagInventorys[i].itemID.Substring(0, 5) == inv.itemID.Substring(0, 5) && this.bagInventorys[i].consumablesNum != 20)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            i++;
        }
        return false;
    }

}
