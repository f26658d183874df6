/*
 * Wires up the player's inventory and character screens from a scene setup component, then fills
 * them from the player's data row `yt.Rows[0]` and keeps that row updated. `SetObj` copies UI
 * references into this controller and into the shared `AllManage` controllers. It then starts
 * `NextStart`, which waits one frame and loads bags, equipment, props, mounts, dialogue flags and
 * VIP level in a fixed order. The soul-equipment methods parse an encoded item string into
 * `soulEqueps`, add their stats to `EquipStatus` and keep the soul pet in `rs` and `soulPetInv`.
 * `UpdateSouPetItem` later writes the pet's progress back into the row. Other helpers read row
 * columns as integers with fallbacks, compare time strings, grant offline rewards and raise
 * fishing and mining experience.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class InventoryControl : Song
{
    /// <summary>
    /// Copies every scene reference it needs from `AS` before anything else reads them, since
    /// `NextStart` and the other methods here use these fields directly. It finishes by starting
    /// `NextStart`, so the loading work runs after these assignments are complete.
    /// </summary>
    public virtual void SetObj(AwakeSet AS)
    {
        // Only the listed `obj` slots of the listed tutorial entries are copied, and every other
        // slot in `AllManage.jiaochengCLStatic` keeps whatever it held before.
        AllManage.jiaochengCLStatic.allJiaoCheng[0].obj[1] = AS.allJiaoCheng[0].obj[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[0].obj[2] = AS.allJiaoCheng[0].obj[2];
        AllManage.jiaochengCLStatic.allJiaoCheng[0].obj[3] = AS.allJiaoCheng[0].obj[3];
        AllManage.jiaochengCLStatic.allJiaoCheng[0].obj[4] = AS.allJiaoCheng[0].obj[4];
        AllManage.jiaochengCLStatic.allJiaoCheng[1].obj[1] = AS.allJiaoCheng[1].obj[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[1].obj[5] = AS.allJiaoCheng[1].obj[5];
        AllManage.jiaochengCLStatic.allJiaoCheng[2].obj[1] = AS.allJiaoCheng[2].obj[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[2].obj[2] = AS.allJiaoCheng[2].obj[2];
        AllManage.jiaochengCLStatic.allJiaoCheng[3].obj[3] = AS.allJiaoCheng[3].obj[3];
        AllManage.jiaochengCLStatic.allJiaoCheng[5].obj[0] = AS.allJiaoCheng[5].obj[0];
        AllManage.jiaochengCLStatic.allJiaoCheng[5].obj[1] = AS.allJiaoCheng[5].obj[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[5].obj[2] = AS.allJiaoCheng[5].obj[2];
        AllManage.jiaochengCLStatic.allJiaoCheng[6].obj[3] = AS.allJiaoCheng[6].obj[3];
        AllManage.jiaochengCLStatic.allJiaoCheng[9].obj[1] = AS.allJiaoCheng[9].obj[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[9].obj[5] = AS.allJiaoCheng[9].obj[5];
        // These references go onto the shared `AllManage.UICLStatic` instance rather than onto
        // this object, so other controllers reach them through it. `TransStores` must be set here
        // because `NextStart` reads its first four entries.
        AllManage.UICLStatic.ObjBackGroundPar = AS.ObjBackGroundPar;
        AllManage.UICLStatic.LabelCangZheng = AS.LabelCangZheng;
        AllManage.UICLStatic.SpritePlayerTIao1 = AS.SpritePlayerTIao1;
        AllManage.UICLStatic.TransStores = AS.TransStores;
        AllManage.UICLStatic.TransPlayerInfo = AS.TransPlayerInfo;
        AllManage.UICLStatic.Objshulan = AS.Objshulan;
        AllManage.UICLStatic.Objdiban = AS.Objdiban;
        btnBattleSelect = AS.btnBattleSelect;
        randCam = AS.randCam;
        ProfessionLabel = AS.ProfessionLabel;
        // The label is filled right after it is assigned, from the `PlayerName` column of the
        // first row of `yt`.
        ProfessionLabel.text = yt.Rows[0]["PlayerName"].YuanColumnText;
        ButtonsBag = AS.ButtonsBag;
        DaojuGrid = AS.DaojuGrid;
        EquepInfo = AS.EquepInfo;
        EquipIt = AS.EquipIt;
        SpriteQieHuanBag = AS.SpriteQieHuanBag;
        TransQieHuanBag = AS.TransQieHuanBag;
        PanelDaoJu = AS.PanelDaoJu;
        TransQieHuanParentEquep = AS.TransQieHuanParentEquep;
        buttonsBagCangKu = AS.buttonsBagCangKu;
        SpriteCangku = AS.SpriteCangku;
        SpriteShangdian = AS.SpriteShangdian;
        LabelCangku = AS.LabelCangku;
        SpriteQieHuanEquep = AS.SpriteQieHuanEquep;
        TransQieHuanEquep = AS.TransQieHuanEquep;
        invinfoOBj = AS.invinfoOBj;
        LabelEquepShuXing = AS.LabelEquepShuXing;
        bagButtons = AS.bagButtons;
        SelectBagGuangs = AS.SelectBagGuangs;
        eqInfoObj = AS.eqInfoObj;
        BagIt = AS.BagIt;
        bagParent = AS.bagParent;
        LabelExp = AS.LabelExp;
        LabelHp = AS.LabelHp;
        LabelMana = AS.LabelMana;
        LabelAtk = AS.LabelAtk;
        LabelAtkM = AS.LabelAtkM;
        LabelBaoJi = AS.LabelBaoJi;
        LabelJingZhun = AS.LabelJingZhun;
        LabelHuJia = AS.LabelHuJia;
        LabelFangYu = AS.LabelFangYu;
        LabelShanBi = AS.LabelShanBi;
        LabelFangYuMo = AS.LabelFangYuMo;
        LabelPianXie = AS.LabelPianXie;
        LabelNaiLi = AS.LabelNaiLi;
        LabelLiLiang = AS.LabelLiLiang;
        LabelMinJie = AS.LabelMinJie;
        LabelZhiLi = AS.LabelZhiLi;
        LabelZhuanZhu = AS.LabelZhuanZhu;
        LabelCombat = AS.LabelCombat;
        BarExp = AS.BarExp;
        PlayerInfoRightOtherLabelHuJia = AS.PlayerInfoRightOtherLabelHuJia;
        PlayerInfoRightOtherLabelFangYuMo = AS.PlayerInfoRightOtherLabelFangYuMo;
        PlayerInfoRightOtherLabelAtk = AS.PlayerInfoRightOtherLabelAtk;
        PlayerInfoRightOtherLabelAtkM = AS.PlayerInfoRightOtherLabelAtkM;
        PlayerInfoRightOtherLabelLevel = AS.PlayerInfoRightOtherLabelLevel;
        PlayerInfoRightOtherLabelhp = AS.PlayerInfoRightOtherLabelhp;
        PlayerInfoRightOtherLabelnv = AS.PlayerInfoRightOtherLabelnv;
        PlayerInfoRightOtherLabelName = AS.PlayerInfoRightOtherLabelName;
        PlayerInfoRightOtherLabelVIP = AS.PlayerInfoRightOtherLabelVIP;
        PlayerInfoRightOtherLabelHealthP = AS.PlayerInfoRightOtherLabelHealthP;
        PlayerInfoRightOtherLabelPrestige = AS.PlayerInfoRightOtherLabelPrestige;
        PlayerInfoRightOtherLabelPVPPoint = AS.PlayerInfoRightOtherLabelPVPPoint;
        OtherLabelConquest = AS.OtherLabelConquest;
        OtherLabelHero = AS.OtherLabelHero;
        fsHP = AS.fsHP;
        fsNU = AS.fsNU;
        LabelExpNew1 = AS.LabelExpNew1;
        LabelExpNew2 = AS.LabelExpNew2;
        fsEXP1 = AS.fsEXP1;
        fsEXP2 = AS.fsEXP2;
        SeOtherLabelHp = AS.SeOtherLabelHp;
        SeOtherLabelMana = AS.SeOtherLabelMana;
        SeOtherLabelAtk = AS.SeOtherLabelAtk;
        SeOtherLabelAtkM = AS.SeOtherLabelAtkM;
        SeOtherLabelBaoJi = AS.SeOtherLabelBaoJi;
        SeOtherLabelJingZhun = AS.SeOtherLabelJingZhun;
        SeOtherLabelHuJia = AS.SeOtherLabelHuJia;
        SeOtherLabelFangYu = AS.SeOtherLabelFangYu;
        SeOtherLabelShanBi = AS.SeOtherLabelShanBi;
        SeOtherLabelFangYuMo = AS.SeOtherLabelFangYuMo;
        SeOtherLabelPianXie = AS.SeOtherLabelPianXie;
        SeOtherLabelNaiLi = AS.SeOtherLabelNaiLi;
        SeOtherLabelLiLiang = AS.SeOtherLabelLiLiang;
        SeOtherLabelMinJie = AS.SeOtherLabelMinJie;
        SeOtherLabelZhiLi = AS.SeOtherLabelZhiLi;
        SeOtherLabelZhuanZhu = AS.SeOtherLabelZhuanZhu;
        PlayerInfoOtherLabelHp = AS.PlayerInfoOtherLabelHp;
        PlayerInfoOtherLabelMana = AS.PlayerInfoOtherLabelMana;
        PlayerInfoOtherLabelAtk = AS.PlayerInfoOtherLabelAtk;
        PlayerInfoOtherLabelAtkM = AS.PlayerInfoOtherLabelAtkM;
        PlayerInfoOtherLabelBaoJi = AS.PlayerInfoOtherLabelBaoJi;
        PlayerInfoOtherLabelJingZhun = AS.PlayerInfoOtherLabelJingZhun;
        PlayerInfoOtherLabelHuJia = AS.PlayerInfoOtherLabelHuJia;
        PlayerInfoOtherLabelFangYu = AS.PlayerInfoOtherLabelFangYu;
        PlayerInfoOtherLabelShanBi = AS.PlayerInfoOtherLabelShanBi;
        PlayerInfoOtherLabelFangYuMo = AS.PlayerInfoOtherLabelFangYuMo;
        PlayerInfoOtherLabelPianXie = AS.PlayerInfoOtherLabelPianXie;
        PlayerInfoOtherLabelNaiLi = AS.PlayerInfoOtherLabelNaiLi;
        PlayerInfoOtherLabelLiLiang = AS.PlayerInfoOtherLabelLiLiang;
        PlayerInfoOtherLabelMinJie = AS.PlayerInfoOtherLabelMinJie;
        PlayerInfoOtherLabelZhiLi = AS.PlayerInfoOtherLabelZhiLi;
        PlayerInfoOtherLabelZhuanZhu = AS.PlayerInfoOtherLabelZhuanZhu;
        PlayerInfoOtherLabelCombat = AS.PlayerInfoOtherLabelCombat;
        PlayerInfoOtherLabelPianXie = AS.PlayerInfoOtherLabelPianXie;
        OtherLabelHp = AS.OtherLabelHp;
        OtherLabelMana = AS.OtherLabelMana;
        OtherLabelAtk = AS.OtherLabelAtk;
        OtherLabelAtkM = AS.OtherLabelAtkM;
        OtherLabelBaoJi = AS.OtherLabelBaoJi;
        OtherLabelJingZhun = AS.OtherLabelJingZhun;
        OtherLabelHuJia = AS.OtherLabelHuJia;
        OtherLabelFangYu = AS.OtherLabelFangYu;
        OtherLabelShanBi = AS.OtherLabelShanBi;
        OtherLabelFangYuMo = AS.OtherLabelFangYuMo;
        OtherLabelPianXie = AS.OtherLabelPianXie;
        OtherLabelNaiLi = AS.OtherLabelNaiLi;
        OtherLabelLiLiang = AS.OtherLabelLiLiang;
        OtherLabelMinJie = AS.OtherLabelMinJie;
        OtherLabelZhiLi = AS.OtherLabelZhiLi;
        OtherLabelZhuanZhu = AS.OtherLabelZhuanZhu;
        // More shared UI references follow for `UICLStatic` and then for `UIALLPCStatic`, the
        // panel parents used by other screens.
        AllManage.UICLStatic.bagAllParent = AS.bagAllParent;
        AllManage.UICLStatic.GroundLiaoTian = AS.GroundLiaoTian;
        AllManage.UICLStatic.LiaoTian = AS.LiaoTian;
        AllManage.UICLStatic.TransBag = AS.TransBag;
        AllManage.UICLStatic.TransInvInfo = AS.TransInvInfo;
        AllManage.UICLStatic.TransXunLian = AS.TransXunLian;
        AllManage.UICLStatic.xunPanel = AS.xunPanel;
        AllManage.UICLStatic.ObjStoreButton1 = AS.ObjStoreButton1;
        AllManage.UICLStatic.ObjStoreButton2 = AS.ObjStoreButton2;
        AllManage.UICLStatic.ObjStoreButton3 = AS.ObjStoreButton3;
        AllManage.UICLStatic.ObjStoreButton4 = AS.ObjStoreButton4;
        AllManage.UICLStatic.transEquep = AS.transEquep;
        AllManage.UICLStatic.TweenDaoHang = AS.TweenDaoHang;
        AllManage.UICLStatic.ButtonDaoHang = AS.ButtonDaoHang;
        AllManage.UICLStatic.ParentYuan = AS.ParentYuan;
        AllManage.UICLStatic.AllParent = AS.AllParent;
        AllManage.UICLStatic.TransformButtonPart = AS.TransformButtonPart;
        AllManage.UICLStatic.SpritePlayerInfo = AS.SpritePlayerInfo;
        AllManage.UICLStatic.TransPlayerDetails = AS.TransPlayerDetails;
        AllManage.UICLStatic.SpritePlayerDetailsButton = AS.SpritePlayerDetailsButton;
        AllManage.UICLStatic.infoPlayerObj = AS.infoPlayerObj;
        AllManage.UICLStatic.TransPlayerRide = AS.TransPlayerRide;
        AllManage.UICLStatic.SpritePlayerRideButton = AS.SpritePlayerRideButton;
        AllManage.UICLStatic.OtherShowDuelParent1 = AS.OtherShowDuelParent1;
        AllManage.UICLStatic.OtherShowDuelParent2 = AS.OtherShowDuelParent2;
        AllManage.UICLStatic.OtherShowDuelParent3 = AS.OtherShowDuelParent3;
        AllManage.UICLStatic.OtherObjPVP = AS.OtherObjPVP;
        AllManage.UIALLPCStatic.parentActivity = AS.parentActivity;
        AllManage.UIALLPCStatic.parentPVP = AS.parentPVP;
        AllManage.UIALLPCStatic.parentXunLian = AS.parentXunLian;
        AllManage.UIALLPCStatic.parentAchievementPnael = AS.parentAchievementPnael;
        AllManage.UIALLPCStatic.parentOfflinePlayer = AS.parentOfflinePlayer;
        AllManage.UIALLPCStatic.parentSkill = AS.parentSkill;
        RideGrid = AS.RideGrid;
        ParentRideDown = AS.ParentRideDown;
        NowRideItemIcon = AS.NowRideItemIcon;
        NowRideItemName = AS.NowRideItemName;
        NowRideItemInfo = AS.NowRideItemInfo;
        NowRideItemBianKuang = AS.NowRideItemBianKuang;
        SpriteRideButton1 = AS.SpriteRideButton1;
        // Runs the bulk of the loading as a coroutine on this component, so it goes on after
        // `SetObj` returns.
        StartCoroutine_Auto(NextStart());
    }
    
    /// <summary>
    /// Waits one frame, then fills the screens in order. The bag is cleared before it is refilled.
    /// `BagID` is set to 1 before `ShowBagButton` uses it. The mount is applied last, once the ride
    /// items exist.
    /// </summary>
    public virtual System.Collections.IEnumerator NextStart()
    {
        yield return null;
        // Records the x position of the first four store transforms. `TransStores` needs at least
        // four entries.
        AllManage.UICLStatic.PosStores[0] = AllManage.UICLStatic.TransStores[0].position.x;
        AllManage.UICLStatic.PosStores[1] = AllManage.UICLStatic.TransStores[1].position.x;
        AllManage.UICLStatic.PosStores[2] = AllManage.UICLStatic.TransStores[2].position.x;
        AllManage.UICLStatic.PosStores[3] = AllManage.UICLStatic.TransStores[3].position.x;
        ClearBagItem();
        BagID = 1;
        SetSelectBagItem(Inventory1);
        SetEquipItem(EquipItemStr);
        GetPersonEquipment();
        ShowBagButton(BagID);
        SetDaoJuItem();
        SetRideItem();
        GetTalkShow();
        ReadVIPLevel();
        StartGuiWei();
        SetPlayerInventoryNum(PlayerInventoryNum);
        // When `SelectMounts` is longer than two characters, the two characters at offsets 2–3 are
        // parsed as a number and passed as text. For example, with characters 2–3 being `"05"`,
        // `RideButtonOn` receives `"5"`.
        if (yt.Rows[0]["SelectMounts"].YuanColumnText.Length > 2)
            RideButtonOn(UnityBuiltins.parseInt(yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(2, 2)).ToString());
    }
    
    /// <summary>
    /// Shows the `Serving` column as the VIP text. If it is missing or not a number, `GetBDInfoInt`
    /// falls back to 0 and the label shows `"0"`.
    /// </summary>
    public virtual void ReadVIPLevel()
    {
        LabelVIP.text = RuntimeServices.op_Addition(string.Empty, GetBDInfoInt("Serving", 0));
    }
    
    /// <summary>
    /// Scans `PlayerTitle` for the first row whose title equals `name` exactly and returns its rank
    /// level parsed as an integer. It returns 0 when no row matches or the rank text does not
    /// parse.
    /// </summary>
    public virtual int GetNPCRankLevelAsName(string name)
    {
        foreach (yuan.YuanMemoryDB.YuanRow yuanRow in PlayerTitle.Rows)
        {
            if (yuanRow["PlayerTitle"].YuanColumnText == name)
                return GetRankLevelBDInfoInt(yuanRow["PlayerRankLevel"].YuanColumnText, 0);
        }
        return 0;
    }
    
    /// <summary>
    /// Parses `bd` as an integer. Any exception from the parse returns the fallback `it` instead.
    /// </summary>
    public virtual int GetRankLevelBDInfoInt(string bd, int it)
    {
        int result = 0;
		try
		{
			result = UnityBuiltins.parseInt(bd);
			return result;
		}
		catch (Exception)
		{
            return it;
		}
   }
    
    /// <summary>
    /// `invID` is split by the characters of `QStr`. Nothing happens unless the first part is
    /// non-empty and there are at least two parts. The whole string is looked up as the soul item
    /// for slot 6, and its attribute is sent to `peson` through `CallObjectSoul`. The second part
    /// is split by `JStr`, and each entry is an item id for the slot at the same index.
    /// </summary>
    public virtual void SetEquepSoulItem(string invID)
    {
        int num = 0;
        InventoryItem invForInvID = null;
        string[] array = invID.Split(QStr.ToCharArray());
        if (array[0] != string.Empty && Extensions.get_length(array) > 1)
        {
            invForInvID = AllResources.InvmakerStatic.GetItemInfo(invID, invForInvID);
            soulEqueps[6] = invForInvID;
            peson.SendMessage("CallObjectSoul", invForInvID.itemProAbt);
            string[] array2 = null;
            array2 = array[1].Split(JStr.ToCharArray());
            for (num = 0; num < Extensions.get_length(array2); num++)
            {
                // Empty entries and entries that parse to 0 or less are skipped. Their slot keeps
                // its earlier item rather than being cleared.
                if (array2[num] != string.Empty && UnityBuiltins.parseInt(array2[num]) > 0)
                {
                    invForInvID = AllResources.InvmakerStatic.GetItemInfo(array2[num], invForInvID);
                    soulEqueps[num] = invForInvID;
                }
            }
        }
    }
    
    /// <summary>
    /// Applies each filled soul slot. Slots 0–5 add stats through `RealPes`, slot 6 becomes the
    /// soul pet through `SetRealSoul`, and null slots are skipped. Stats are added on top of the
    /// current `EquipStatus`, so each call accumulates.
    /// </summary>
    public virtual void BuildEquepPes()
    {
        for (int num = 0; num < Extensions.get_length(soulEqueps); num++)
        {
            if (!RuntimeServices.EqualityOperator(soulEqueps[num], null))
            {
                if (num < 6)
                    RealPes(soulEqueps[num]);
                else if (num == 6)
                    SetRealSoul(soulEqueps[num]);
            }
        }
    }
    
    /// <summary>
    /// Adds level times quality to the `EquipStatus` index chosen by the attribute. The mapping is
    /// 1→0, 2→2, 3→5, 4→3, 5→4, and 6–8 map to themselves. For example, attribute 3 with level 10
    /// and quality 3 adds 30 to `EquipStatus[5]`. Other attribute values add nothing, and index 1
    /// is never touched here.
    /// </summary>
    public virtual void RealPes(InventoryItem inv)
    {
        int itemProAbt = inv.itemProAbt;
        if (itemProAbt == 1)
            EquipStatus[0] = EquipStatus[0] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 2)
            EquipStatus[2] = EquipStatus[2] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 3)
            EquipStatus[5] = EquipStatus[5] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 4)
            EquipStatus[3] = EquipStatus[3] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 5)
            EquipStatus[4] = EquipStatus[4] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 6)
            EquipStatus[6] = EquipStatus[6] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 7)
            EquipStatus[7] = EquipStatus[7] + inv.itemLevel * inv.itemQuality;
        else if (itemProAbt == 8)
            EquipStatus[8] = EquipStatus[8] + inv.itemLevel * inv.itemQuality;
    }
    
    /// <summary>
    /// Copies the pet's name, level, quality, attribute, soul experience and skill level into `rs`.
    /// It keeps the item in `soulPetInv` so `UpdateSouPetItem` can compare against it later.
    /// </summary>
    public virtual void SetRealSoul(InventoryItem inv)
    {
        rs.name = inv.itemName;
        rs.level = inv.itemLevel;
        rs.quality = inv.itemQuality;
        rs.attr = inv.itemProAbt;
        rs.attrLevel = inv.SoulExp;
        rs.skillLevel = inv.SkillLevel;
        soulPetInv = inv;
        string[] array = null;
        // Any text after the first `@` is kept in `EquepPetStr`. A missing `@` (`IndexOf` returns
        // -1) still enters this branch, but the split then yields a single part and leaves
        // `EquepPetStr` unchanged.
        if (soulPetInv.itemID.IndexOf("@") != 0)
        {
            array = soulPetInv.itemID.Split(new char[]{ ((char)"@"[0]) });
            if (Extensions.get_length(array) > 1 && array[1] != null && array[1] != string.Empty)
                EquepPetStr = array[1];
        }
    }
    
    public virtual void UpdateSoulPet()
    {
        // While AllManage.SoulCLStatic is set, this method returns at once and changes nothing,
        // not even UpdatePetbool: the soul panel saves the pet (SoulControl.UpShowLevel).
        if (AllManage.SoulCLStatic != null)
        {
            return;
        }
        UpdateSouPetItem();
    }

    /// <summary>Writes the pet's live level and soul experience into its item and the row's EquipItemSoul.</summary>
    public virtual void UpdateSouPetItem()
    {
        // Reset first, so the row is written only when this call actually raises the level or the
        // soul experience.
        UpdatePetbool = false;
        if (!RuntimeServices.EqualityOperator(soulPetInv, null) && !RuntimeServices.EqualityOperator(rs, null))
        {
            // Updates only when the live values in `rs` exceed those stored on the item.
            if (rs.attrLevel > soulPetInv.SoulExp || rs.level > soulPetInv.itemLevel)
            {
                string text = null;
                string text2 = null;
                soulPetInv.itemLevel = rs.level;
                text = soulPetInv.itemLevel.ToString();
                soulPetInv.SoulExp = rs.attrLevel;
                text2 = soulPetInv.SoulExp.ToString();
                // Each value becomes exactly two characters: a single digit gets a leading `"0"`,
                // and anything longer becomes `"99"`. For example, level 7 gives `"07"` and level
                // 120 gives `"99"`.
                if (text.Length < 2)
                    text = RuntimeServices.op_Addition("0", text);
                else if (text.Length > 2)
                    text = "99";
                if (text2.Length < 2)
                    text2 = RuntimeServices.op_Addition("0", text2);
                else if (text2.Length > 2)
                    text2 = "99";
                // Rebuilds the first ten characters of the id, keeping pairs 0–1, 4–5 and 8–9 and
                // replacing 2–3 with the level and 6–7 with the experience. For example,
                // `"ab03cd12ef"` with level 7 and experience 15 becomes `"ab07cd15ef"`. Everything
                // after character 10 is dropped, which is why the `@` part is appended again next.
                soulPetInv.itemID = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(soulPetInv.itemID.Substring(0, 2), text), soulPetInv.itemID.Substring(4, 2)), text2), soulPetInv.itemID.Substring(8, 2));
                if (EquepPetStr != null && EquepPetStr != string.Empty)
                    soulPetInv.itemID = RuntimeServices.op_Addition(soulPetInv.itemID, RuntimeServices.op_Addition("@", EquepPetStr));
                UpdatePetbool = true;
            }
        }
        // Only a raised pet reaches the `EquipItemSoul` column of the data row.
        if (UpdatePetbool)
            yt.Rows[0]["EquipItemSoul"].YuanColumnText = soulPetInv.itemID;
    }
    
    /// <summary>
    /// Reloads the completed-dialogue list from the row, splitting on the characters of `Fstr`.
    /// </summary>
    public virtual void GetTalkShow()
    {
        SpeakComplete = yt.Rows[0]["SpeakComplete"].YuanColumnText;
        useSpeakComplete = SpeakComplete.Split(Fstr.ToCharArray());
    }
    
    /// <summary>
    /// Copies the current entries into an array one longer. It then rebuilds `SpeakComplete` by
    /// joining every non-empty entry, each followed by `";"`, and writes the result back to the
    /// row.
    /// </summary>
    public virtual void AddTalkShow(string str)
    {
        SpeakComplete = string.Empty;
        string[] array = null;
        int num = 0;
        array = useSpeakComplete;
        useSpeakComplete = (string[])(object)new UnityScript.Lang.Array(Extensions.get_length(array) + 1).ToBuiltin(typeof(string));
        for (num = 0; num < Extensions.get_length(array); num++)
            useSpeakComplete[num] = array[num];
        useSpeakComplete[Extensions.get_length(array) - 1] = str;
        for (num = 0; num < Extensions.get_length(useSpeakComplete); num++)
        {
            if (useSpeakComplete[num] != string.Empty)
                SpeakComplete = RuntimeServices.op_Addition(SpeakComplete, RuntimeServices.op_Addition(useSpeakComplete[num], ";"));
        }
        yt.Rows[0]["SpeakComplete"].YuanColumnText = SpeakComplete;
    }
    
    /// <summary>
    /// Reloads the list from the row first, so it sees anything `AddTalkShow` has stored. It
    /// returns true only for an exact match.
    /// </summary>
    public virtual bool CanShowTalkAsMapID(string Mid)
    {
        GetTalkShow();
        int num = 0;
        for (num = 0; num < Extensions.get_length(useSpeakComplete); num++)
            if (useSpeakComplete[num] == Mid)
                return true;
        return false;
    }
    
    /// <summary>
    /// The indicator sprite is enabled only when `CanDailyBenefits` is exactly `"1"`. Any other
    /// value, including an empty one, hides it.
    /// </summary>
    public virtual void JianCeShan()
    {
        if (yt.Rows[0]["CanDailyBenefits"].YuanColumnText == "1")
            SpriteShan.enabled = true;
        else
            SpriteShan.enabled = false;
    }
    
    /// <summary>
    /// Parses the named column of the first row as an integer. A missing column or unparsable text
    /// returns `it` through the catch.
    /// </summary>
    public virtual int GetBDInfoInt(string bd, int it)
    {
        int result = 0;
		try
		{
			result = UnityBuiltins.parseInt(yt.Rows[0][bd].YuanColumnText);
			return result;
		}
		catch (Exception)
		{
			return it;
		}
    }

    /// <summary>
    /// Returns true when `nowTime` minus `oldTime` is strictly below `timeValue` in the chosen
    /// unit. For example, 10:00 to 10:20 with `"min"` and 30 gives 20 &lt; 30, which is true. A
    /// negative difference also counts as true. An unknown unit or an unparsable time returns
    /// false.
    /// </summary>
    public virtual bool LookTimesAs(string oldTime, string nowTime, string timeType, int timeValue)
    {
        TimeSpan timeSpan = default(TimeSpan);
        try
        {
            timeSpan = DateTime.Parse(nowTime) - DateTime.Parse(oldTime);
            switch (timeType)
            {
                case "sec":
                    if (timeSpan.TotalSeconds < timeValue) return true;
                    break;
                case "min":
                    if (timeSpan.TotalMinutes < timeValue) return true;
                    break;
                case "hou":
                    if (timeSpan.TotalHours < timeValue) return true;
                    break;
                case "day":
                    if (timeSpan.TotalDays < timeValue) return true;
                    break;
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }
    
    /// <summary>
    /// Runs its work at most once, because `shangxian` is cleared inside. Server time is preferred
    /// over local time. If an exception occurs before the flag is cleared, the flag stays set and a
    /// later call tries again.
    /// </summary>
    public virtual System.Collections.IEnumerator RewardShangXian()
    {
        if (shangxian)
        {
            try
            {
                if (!RuntimeServices.EqualityOperator(InRoom.GetInRoomInstantiate().serverTime, null))
                    timeShangXian = InRoom.GetInRoomInstantiate().serverTime.ToString();
                else
                    timeShangXian = DateTime.Now.ToString();
                timePowerShangXian = timeShangXian;
                shangxian = false;
                TimeSpan timeSpan = default(TimeSpan);
                timeSpan = DateTime.Parse(yt.Rows[0]["LogonTime"].YuanColumnText) - DateTime.Parse(yt.Rows[0]["HangUpTime"].YuanColumnText);
                // Counts whole half-hours between the hang-up time and the logon time, so 95
                // minutes gives 3.
                ShangXianValue = (int)(timeSpan.TotalMinutes / 30.0);
                // The elapsed seconds are clamped to 60–86400. A 30-second gap therefore counts as
                // 60 seconds, and two days count as 86400.
                hongU.GetHangUp(Mathf.Clamp((int)timeSpan.TotalSeconds, 60, 86400));
                hongU.GetHangUpPower(Mathf.Clamp((int)timeSpan.TotalSeconds, 60, 86400));
            }
            catch (Exception)
            {
            }
            yield return new WaitForSeconds(3f);
        }
    }
    
    /// <summary>
    /// The first `bag` buttons get the `"UIH_Backpack_A"` sprite and the rest get
    /// `"UIH_Backpack_O"`. For example, `bag` = 2 with four buttons marks buttons 0 and 1. Any
    /// exception, such as an unset `ButtonsBag`, is dropped silently.
    /// </summary>
    public virtual void SetPlayerInventoryNum(int bag)
    {
        try
        {
            int num = 0;
            for (num = 0; num < Extensions.get_length(ButtonsBag); num++)
            {
                if (num < bag)
                    ButtonsBag[num].spriteName = "UIH_Backpack_A";
                else
                    ButtonsBag[num].spriteName = "UIH_Backpack_O";
            }
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Fishing experience grows by one only while it is below 300 and below five times the player's
    /// level. The fish's level must also exceed `expFishing / 5 / 6` in integer division. For
    /// example, at player level 20 the cap is 100, and with `expFishing` at 45 the fish must be
    /// level 2 or higher.
    /// </summary>
    public virtual System.Collections.IEnumerator GetOneFish(string id, int level)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        int num = 0;
        num = UnityBuiltins.parseInt(ps.Level) * 5;
        if (expFishing < 300 && expFishing < num && level > expFishing / 5 / 6)
        {
            expFishing++;
            // The row is updated before the two-second wait, and the message appears after it.
            // `ShowFuYeLevel` runs whether or not experience was gained.
            yt.Rows[0]["FishingExp"].YuanColumnText = expFishing.ToString();
            yield return new WaitForSeconds(2f);
            AllManage.tsStatic.Show1(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("messages145"), expFishing));
        }
        ShowFuYeLevel();
    }
    
    /// <summary>
    /// Refreshes the side-skill display only when the skill controller exists.
    /// </summary>
    public virtual void ShowFuYeLevel()
    {
        if (AllManage.SkillCLStatic)
            AllManage.SkillCLStatic.ShowFuYeLevel();
    }
    
    /// <summary>
    /// Works like `GetOneFish` for mining, with the same level-based cap and item-level test but no
    /// fixed 300 ceiling.
    /// </summary>
    public virtual System.Collections.IEnumerator GetOneStone(string id, int level)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        int num = 0;
        num = UnityBuiltins.parseInt(ps.Level) * 5;
        if (expMining < num && level > expMining / 5 / 6)
        {
            expMining++;
            yt.Rows[0]["MiningExp"].YuanColumnText = expMining.ToString();
            yield return new WaitForSeconds(2f);
            AllManage.tsStatic.Show1(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("tips019"), expMining));
        }
        ShowFuYeLevel();
    }
    
    /// <summary>
    /// Spends `num` of the `PlayerJB` currency through `AllManage.AllMge.UseNewMoney`, passing this
    /// object's `gameObject`.
    /// </summary>
    public virtual void Costjinbi(int num)
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.PlayerJB, num, 0, string.Empty, gameObject, string.Empty);
    }
}
