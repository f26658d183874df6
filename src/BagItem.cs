/*
 * Runs one inventory slot widget. It holds at most one InventoryItem in inv, draws its icon, frame
 * and count or status mark, and moves items between slots through a shared ItemMove. A drag starts
 * in OnDrag, which hands the item to ItemMove and empties the slot. OnDrop on the target slot then
 * checks slot type, profession, level, PVP points and weapon branch, and either places the item
 * through SetInv, stacks it, or sends it down the YesMaiChu or YesMaiRu paths. The two SetInv
 * overloads repaint the slot and, when canJiaoHuan is set, give the replaced item back to
 * ItemMove. After each change, CopyToBagIt and an UpdateBagItem message keep InventoryControl in
 * step, and the AllManage statics inv, bagit and realit carry the item from the drop to the later
 * request methods.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BagItem : Song
{
    /// <summary>
    /// The shared drag helper. Awake and both SetInv overloads fall back to AllManage.ItMoveStatic
    /// when this is unset.
    /// </summary>
    public ItemMove itemMove;
    /// <summary>
    /// The kind of slot this widget is. OnDrop compares it with the dragged item's slotType, and
    /// several checks compare its numeric value with 11 or 12, so the order of SlotType members
    /// matters.
    /// </summary>
    public SlotType myType;
    public ProfessionType myProfessionType;
    /// <summary>
    /// Receives SendMessage updates such as UpdateBagItem, and is also searched for
    /// InventoryControl or SoulControl. Awake defaults it to the AllManage.InvclStatic object.
    /// </summary>
    public GameObject invObj;
    /// <summary>
    /// When this slot is the drag source on the Bag path, OnDrop on the target slot copies this
    /// value into its own mServerIndex.
    /// </summary>
    public int serverIndex;
    public BagItem.TutorialType tutorialType;
    public int mm;
    public EquepmentItemInfo EquepInfo;
    public bool isChaKan;
    public bool isShangDian;
    public LabelLinkItemInfo YuanInfo;
    public bool isEquepment;
    public bool isJiaoYi;
    public bool isFanPai;
    public rendercamerapic ShowOtherPlayer;
    /// <summary>
    /// The item shown in this slot, or null when the slot is empty. Most methods treat null as an
    /// empty slot, but SetInv's display code expects it to be set.
    /// </summary>
    public InventoryItem inv;
    /// <summary>
    /// The slot the dragged item came from. OnDrop reads it from the GameObject it is given.
    /// </summary>
    private BagItem BagI;
    /// <summary>
    /// Set by SetInv. It is false only for items with a slot type below 12 that fail the level,
    /// PVPPoint or profession test.
    /// </summary>
    public bool canZB;
    private PlayerStatus ps;
    /// <summary>
    /// bool1 to bool7 hold OnDrop's intermediate results. Each drop rewrites them before they are
    /// read, so they carry nothing from one drop to the next.
    /// </summary>
    private bool bool1;
    private bool bool2;
    private bool bool3;
    private bool bool4;
    private bool bool5;
    private bool bool6;
    private bool bool7;
    /// <summary>
    /// On a Digest slot, a SoulBag that is set but holds no item blocks drops here.
    /// </summary>
    public BagItem SoulBag;
    /// <summary>
    /// Compared with SoulControl.NumDigestButtons. A BagDigest slot accepts Digest items only while
    /// this is below that value, and a click at or above it sends ButtonPlusDigestBag.
    /// </summary>
    public int MySoulLevel;
    /// <summary>
    /// A Digest slot refuses drops while this value is higher than the player's Level.
    /// </summary>
    public int MySoul2Level;
    /// <summary>
    /// When set, items with an itemHole above 0 are never placed here. Auction slots show info1171
    /// instead, and other slots stay silent.
    /// </summary>
    public bool isLookBangDing;
    public bool isEquepSoul;
    /// <summary>
    /// A one-shot flag. OnDrop sets it before SetInv so that the item being replaced goes to
    /// ItemMove.ItemJiaoHuan, and SetInv clears it when it does so.
    /// </summary>
    public bool canJiaoHuan;
    public bool isAuctionItem;
    private string useStr;
    /// <summary>
    /// The source slot's serverIndex, saved by OnDrop and read by RequestRandomItem and
    /// RequestStoreItem.
    /// </summary>
    private int mServerIndex;
    public UISprite invSprite;
    public UILabel labelItemNum;
    public UISprite SpriteBiankuang;
    /// <summary>
    /// Identifies this slot to InventoryControl in UpdatePES, GoShowWeapon, CloseInvItem,
    /// reMoveWeapon and CanSkillAsID.
    /// </summary>
    public int EquepmentID;
    /// <summary>
    /// With a mail set, the slot writes its itemID into mail.invStr when filled and clears it when
    /// emptied.
    /// </summary>
    public bool isMail;
    public MailInfo mail;
    public UISprite SpriteWen;
    /// <summary>
    /// When false, OnDrag never starts a drag, and OnClick may show YuanInfo for the item.
    /// </summary>
    public bool canMove;
    public InventoryControl iib;
    public UISprite liangKuang;

    /// <summary>
    /// canMove starts true, so slots can be dragged unless a caller turns this off.
    /// </summary>
    public BagItem()
    {
        this.useStr = string.Empty;
        this.canMove = true;
    }

    /// <summary>
    /// Fills unset references from AllManage statics and always starts with an empty slot. A slot
    /// that should show an item must get it later through SetInv or GetInvAsID.
    /// </summary>
    public override void Awake()
    {
        if (!(bool) this.itemMove)
            this.itemMove = AllManage.ItMoveStatic;
        if ((UnityEngine.Object) this.invObj == (UnityEngine.Object) null)
            this.invObj = AllManage.InvclStatic.gameObject;
        this.inv = (InventoryItem) null;
        if ((UnityEngine.Object) this.YuanInfo == (UnityEngine.Object) null)
            this.YuanInfo = AllManage.yuaninfoStatic;
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, and this one ends at once.
    /// </summary>
    public override System.Collections.IEnumerator Start()
    {
        return UnityRuntimeServices.EmptyEnumerator;
    }

    /// <summary>
    /// Registers this slot with ItemMove through SetJiaoHuan on every press, before any drag or
    /// drop reaches it.
    /// </summary>
    public virtual void OnPress()
    {
        this.itemMove.SetJiaoHuan(this);
    }

    /// <summary>
    /// A coroutine run on click. Non-Digest, non-Soul items open the EquepInfo panel, Digest and
    /// Soul items go to SoulControl, and YuanInfo serves as a simpler info view in several cases.
    /// More than one block can run on a single click.
    /// </summary>
    public virtual System.Collections.IEnumerator OnClick()
    {
        if (!RuntimeServices.EqualityOperator((object) this.inv, (object) null) && (UnityEngine.Object) this.EquepInfo != (UnityEngine.Object) null)
        {
            // Digest and Soul items skip the EquepInfo panel here and are handled by the second
            // block.
            if (this.inv.slotType != SlotType.Digest && this.inv.slotType != SlotType.Soul)
            {
                // isChaKan suppresses the ItemInfoOn message, but the panel is still filled.
                if (!this.isChaKan)
                    this.invObj.SendMessage("ItemInfoOn", SendMessageOptions.DontRequireReceiver);
                this.EquepInfo.showEquItemInfo(this.inv, this);
                // The panel's cantMaichu flag mirrors isEquepment on each click, so it never keeps
                // a value from another slot.
                if (this.isEquepment)
                    this.EquepInfo.cantMaichu = true;
                else
                    this.EquepInfo.cantMaichu = false;
                // For isShangDian slots, the panel remembers this slot's serverIndex and this
                // BagItem as MaiBag, and its buttons are moved through ButtonMoveOut and the
                // ButtonMoveOutBiJiao coroutine.
                if (this.isShangDian)
                {
                    this.EquepInfo.NowClickItemIndex = this.serverIndex;
                    this.EquepInfo.ButtonMoveOut(false);
                    this.StartCoroutine_Auto(this.EquepInfo.ButtonMoveOutBiJiao(false));
                    this.EquepInfo.MaiBag = this;
                }
                if (this.myType == SlotType.Cangku)
                    this.EquepInfo.CloseDownButton();
            }
            // Turns ShowOtherPlayer off for one second and then on again. The yield suspends this
            // coroutine, so everything below runs only after that second.
            if ((bool) (UnityEngine.Object) this.ShowOtherPlayer)
            {
                this.ShowOtherPlayer.enabled = false;
                yield return (object) new WaitForSeconds(1f);
                this.ShowOtherPlayer.enabled = true;
            }
        }
        if (!RuntimeServices.EqualityOperator((object) this.inv, (object) null))
        {
            if (this.inv.slotType == SlotType.Digest || this.inv.slotType == SlotType.Soul)
            {
                // If invObj has no SoulControl, the call on the null result throws; it also throws
                // if LookDitemInfo itself fails. The catch then shows YuanInfo at this slot's
                // position for the item's itemID.
                try
                {
                    ((SoulControl) this.invObj.GetComponent(typeof (SoulControl))).LookDitemInfo(this.inv);
                }
                catch (System.Exception)
                {
                    ((Component) this.YuanInfo).gameObject.SetActiveRecursively(true);
                    ((Component) this.YuanInfo).transform.position = ((Component) this).transform.position;
                    this.YuanInfo.SetItemID(this.inv.itemID);
                }
            }
            // Slots that can't be dragged, or that have isJiaoYi set, show item details through
            // YuanInfo when no EquepInfo is set.
            if ((!this.canMove || this.isJiaoYi) && (UnityEngine.Object) this.EquepInfo == (UnityEngine.Object) null && (UnityEngine.Object) this.YuanInfo != (UnityEngine.Object) null)
            {
                ((Component) this.YuanInfo).gameObject.SetActiveRecursively(true);
                ((Component) this.YuanInfo).transform.position = ((Component) this).transform.position;
                this.YuanInfo.SetItemID(this.inv.itemID);
            }
        }
        // Runs even when the slot is empty, so a full BagDigest row can still ask invObj for
        // ButtonPlusDigestBag.
        if (this.myType == SlotType.BagDigest && this.MySoulLevel >= SoulControl.NumDigestButtons && (UnityEngine.Object) this.invObj != (UnityEngine.Object) null)
            this.invObj.SendMessage("ButtonPlusDigestBag", SendMessageOptions.DontRequireReceiver);
        // isFanPai slots always open YuanInfo for the held item, in addition to any panel opened
        // above.
        if (this.isFanPai)
        {
            ((Component) this.YuanInfo).gameObject.SetActiveRecursively(true);
            ((Component) this.YuanInfo).transform.position = ((Component) this).transform.position;
            this.YuanInfo.SetItemID(this.inv.itemID);
        }
    }

    /// <summary>
    /// Passes the id and a fresh InventoryItem to InvmakerStatic.GetItemInfo, then places the
    /// result with SetInv, so every display and save rule of SetInv applies.
    /// </summary>
    public virtual void GetInvAsID(string id)
    {
        InventoryItem item = new InventoryItem();
        item = AllResources.InvmakerStatic.GetItemInfo(id, item);
        this.SetInv(item);
    }

    /// <summary>
    /// Leaves auction.ItemID untouched when the slot is empty.
    /// </summary>
    public virtual void GetItemID(AuctionSell auction)
    {
        if (!RuntimeServices.EqualityOperator((object) null, (object) this.inv))
            auction.ItemID = this.inv.itemID;
    }

    /// <summary>
    /// Called on the target slot when a drag ends over it. The tests are computed first, and then
    /// one of three outcomes follows: place or stack the item, refuse it, or, when every test
    /// fails, try the Shangdian or Bag path.
    /// </summary>
    public virtual void OnDrop(GameObject go)
    {
        // ItemMove.mInv is the dragged item, so a null value means nothing is being dragged.
        if (RuntimeServices.EqualityOperator((object) ItemMove.mInv, (object) null))
            return;
        // go must carry the BagItem the drag came from; drops from other objects are ignored.
        this.BagI = (BagItem) go.GetComponent(typeof (BagItem));
        if (!(bool) ((UnityEngine.Object) this.BagI))
            return;
        // bool1 holds for a drop into a Bag slot from any slot other than a Shangdian slot.
        bool isBagDrop = this.myType == SlotType.Bag;
        if (isBagDrop)
            isBagDrop = this.BagI.myType != SlotType.Shangdian;
        this.bool1 = isBagDrop;
        // bool2 holds when the item's slotType equals this slot's type and the player meets the
        // profession, Level and PVPPoint needs, each tested only if the one before passed.
        // Example: a Weapon1 item with itemLevel 30 dropped on a Weapon1 slot by a level 25 player
        // gives false.
        bool canEquip = this.myType == ItemMove.mInv.slotType;
        if (canEquip)
            canEquip = ItemMove.mInv.professionType == InventoryControl.PlayerProfession;
        if (canEquip)
            canEquip = UnityBuiltins.parseInt(InventoryControl.Plys.Level) >= ItemMove.mInv.itemLevel;
        if (canEquip)
            canEquip = UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) >= ItemMove.mInv.needPVPPoint;
        this.bool2 = canEquip;
        // bool3 holds for any drop onto a Cangku slot, whatever the item.
        this.bool3 = this.myType == SlotType.Cangku;
        // bool4 holds for a Bag slot that already has an item while the source is a different slot
        // type. It refuses the drop below even when other tests pass.
        bool isOccupiedBag = this.myType == SlotType.Bag;
        if (isOccupiedBag)
            isOccupiedBag = this.BagI.myType != this.myType;
        if (isOccupiedBag)
            isOccupiedBag = !RuntimeServices.EqualityOperator((object) this.inv, (object) null);
        this.bool4 = isOccupiedBag;
        // bool5 accepts in four ways, tried in order: an empty BagSoul slot taking a Soul item, a
        // BagDigest slot taking a Digest item while MySoulLevel is below NumDigestButtons,
        // matching slot types, or a Soul slot taking a Soul item.
        bool canPlace = this.myType == SlotType.BagSoul;
        if (canPlace)
            canPlace = ItemMove.mInv.slotType == SlotType.Soul;
        if (canPlace)
            canPlace = RuntimeServices.EqualityOperator((object) this.inv, (object) null);
        if (!canPlace)
        {
            canPlace = this.myType == SlotType.BagDigest;
            if (canPlace)
                canPlace = ItemMove.mInv.slotType == SlotType.Digest;
            if (canPlace)
                canPlace = this.MySoulLevel < SoulControl.NumDigestButtons;
        }
        if (!canPlace)
            canPlace = this.myType == ItemMove.mInv.slotType;
        if (!canPlace)
        {
            canPlace = this.myType == SlotType.Soul;
            if (canPlace)
                canPlace = ItemMove.mInv.slotType == SlotType.Soul;
        }
        this.bool5 = canPlace;
        // bool7 starts true and is narrowed only for Weapon1 items when SkillsBranch in row 0 of
        // InventoryControl.yt is neither "0" nor "3". With ProID "3" the WeaponType must differ
        // from SkillsBranch, and otherwise it must equal it. Example: ProID "1" and SkillsBranch
        // "2" let only WeaponType 2 pass.
        this.bool6 = true;
        this.bool7 = true;
        if (ItemMove.mInv.slotType == SlotType.Weapon1 && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "0" && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "3")
            this.bool7 = !(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "3") ? (int) ItemMove.mInv.WeaponType == UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText) : (int) ItemMove.mInv.WeaponType != UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText);
        // Explains a failed bool2 test when the types match. Profession is checked first, with no
        // message for NON items, then Level, then PVPPoint, and only the first failure is shown.
        // The messages alone don't stop the drop.
        if (this.myType == ItemMove.mInv.slotType)
        {
            if (ItemMove.mInv.professionType != InventoryControl.PlayerProfession)
            {
                if (ItemMove.mInv.professionType != ProfessionType.NON)
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info612"));
            }
            else if (UnityBuiltins.parseInt(InventoryControl.Plys.Level) < ItemMove.mInv.itemLevel)
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info613"));
            else if (UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) < ItemMove.mInv.needPVPPoint)
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info611"));
        }
        // The weapon-branch message is suppressed for auction slots.
        if (!this.bool7 && !this.isAuctionItem)
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1115"));
        // At least one acceptance test passed. The next line can still refuse the drop.
        if (this.bool1 || this.bool2 || (this.bool3 || this.bool5))
        {
            // Refuses the drop when bool4 is set, or when the item and slot share a type below 12
            // and either bool2 or bool7 failed. Example: a Weapon1 item the player's level is too
            // low for, dropped on a Weapon1 slot, stops here.
            if (this.bool4 || !this.bool2 && (int) ItemMove.mInv.slotType < 12 && ItemMove.mInv.slotType == this.myType || !this.bool7 && (int) ItemMove.mInv.slotType < 12 && ItemMove.mInv.slotType == this.myType)
                return;
            // Items with holes are not placed in isLookBangDing slots. Auction slots get info1171,
            // and in both cases the slot is left as it was.
            if (this.isLookBangDing && ItemMove.mInv.itemHole > 0)
            {
                if (!this.isAuctionItem)
                    return;
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1171"));
            }
            else
            {
                // A Digest slot whose SoulBag is set but empty takes nothing.
                if (this.myType == SlotType.Digest && (UnityEngine.Object) this.SoulBag != (UnityEngine.Object) null && RuntimeServices.EqualityOperator((object) this.SoulBag.inv, (object) null))
                    return;
                if (this.myType == SlotType.Digest)
                {
                    // ps is cached from PlayerStatus.MainCharacter the first time it is needed,
                    // and the next line reads its Level.
                    if ((UnityEngine.Object) this.ps == (UnityEngine.Object) null && (bool) ((UnityEngine.Object) PlayerStatus.MainCharacter))
                        this.ps = (PlayerStatus) ((Component) PlayerStatus.MainCharacter).gameObject.GetComponent(typeof (PlayerStatus));
                    if (this.MySoul2Level > UnityBuiltins.parseInt(this.ps.Level))
                        return;
                }
                // A Weapon1 drop stops when CanSkillAsID reports true for the dragged WeaponType
                // and this slot's EquepmentID.
                if (this.myType == SlotType.Weapon1 && AllManage.InvclStatic.CanSkillAsID((int) ItemMove.mInv.WeaponType, this.EquepmentID))
                    return;
                // The Weapon1 slot on the GameObject named Equepment2 takes items only from player
                // level 50.
                if (this.myType == SlotType.Weapon1 && ((UnityEngine.Object) ((Component) this).gameObject).name == "Equepment2")
                {
                    if ((UnityEngine.Object) this.ps == (UnityEngine.Object) null && (bool) ((UnityEngine.Object) PlayerStatus.MainCharacter))
                        this.ps = (PlayerStatus) ((Component) PlayerStatus.MainCharacter).gameObject.GetComponent(typeof (PlayerStatus));
                    if (UnityBuiltins.parseInt(this.ps.Level) < 50)
                        return;
                }
                // Advances tutorial 8. A drop into an equipSoul slot moves it on at step 2, and a
                // drop into an equipDigest slot moves it on at step 4. Any other slot or step does
                // nothing.
                switch (this.tutorialType)
                {
                    case BagItem.TutorialType.equipSoul:
                        if ((bool) ((UnityEngine.Object) AllManage.jiaochengCLStatic) && AllManage.jiaochengCLStatic.JiaoChengID == 8 && AllManage.jiaochengCLStatic.step == 2)
                        {
                            this.StartCoroutine_Auto(AllManage.jiaochengCLStatic.NextStep());
                            break;
                        }
                        break;
                    case BagItem.TutorialType.equipDigest:
                        if ((bool) ((UnityEngine.Object) AllManage.jiaochengCLStatic) && AllManage.jiaochengCLStatic.JiaoChengID == 8 && AllManage.jiaochengCLStatic.step == 4)
                        {
                            this.StartCoroutine_Auto(AllManage.jiaochengCLStatic.NextStep());
                            break;
                        }
                        break;
                }
                // From here on the drop is accepted. canJiaoHuan makes SetInv hand any current
                // item back to ItemMove, and MoveClear returns the dragged item.
                AllManage.ItMoveStatic.isDrop = false;
                this.canJiaoHuan = true;
                InventoryItem movedItem = this.itemMove.MoveClear();
                // Two Consumables whose itemIDs share the first four characters are merged through
                // AddBagItem, and this slot keeps its current item. Any other pair replaces the
                // slot's item through SetInv.
                if (!RuntimeServices.EqualityOperator((object) this.inv, (object) null) && this.inv.slotType == SlotType.Consumables && movedItem.slotType == SlotType.Consumables && this.inv.itemID.Substring(0, 4) == movedItem.itemID.Substring(0, 4))
                {
                    AllManage.UICLStatic.contShowCategoryTips = false;
                    AllManage.InvclStatic.AddBagItem(movedItem);
                }
                else
                    this.SetInv(movedItem);
                // Saves by copying slot data into InventoryControl first and then sending
                // UpdateBagItem. BagSoul, BagDigest, Soul and Digest slots get extra refresh
                // messages.
                AllManage.InvclStatic.CopyToBagIt();
                this.invObj.SendMessage("UpdateBagItem", SendMessageOptions.DontRequireReceiver);
                if (this.myType != SlotType.BagSoul && this.myType != SlotType.BagDigest && (this.myType != SlotType.Soul && this.myType != SlotType.Digest))
                    return;
                this.invObj.SendMessage("UpdateBagSoulItem", SendMessageOptions.DontRequireReceiver);
                this.invObj.SendMessage("UpdateBagDigestItem", SendMessageOptions.DontRequireReceiver);
                // Soul slots ask for UpdateOnEquepSoulItem, and the other three soul and digest
                // kinds ask for UpdateEquepSoulItem.
                if (this.myType == SlotType.Soul)
                    this.invObj.SendMessage("UpdateOnEquepSoulItem", SendMessageOptions.DontRequireReceiver);
                else
                    this.invObj.SendMessage("UpdateEquepSoulItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            // Every test failed. Only an empty slot whose type is above 11 can still take the
            // item, through the Shangdian or Bag path; ps is cached here for YesMaiRu.
            if ((UnityEngine.Object) this.ps == (UnityEngine.Object) null && (bool) ((UnityEngine.Object) PlayerStatus.MainCharacter))
                this.ps = (PlayerStatus) ((Component) PlayerStatus.MainCharacter).gameObject.GetComponent(typeof (PlayerStatus));
            if ((int) this.myType <= 11 || !RuntimeServices.EqualityOperator((object) this.inv, (object) null))
                return;
            // For a drop into a Shangdian slot from another kind of slot, the dragged item goes to
            // AllManage.inv and the source slot (AllManage.bagit, set in OnDrag) goes to realit
            // before YesMaiChu runs.
            if (this.myType == SlotType.Shangdian && this.BagI.myType != SlotType.Shangdian)
            {
                AllManage.inv = ItemMove.mInv;
                AllManage.realit = AllManage.bagit;
                this.YesMaiChu();
            }
            else
            {
                // For a drop into a Bag slot, the source slot's serverIndex is kept for the
                // request methods.
                if (this.myType != SlotType.Bag)
                    return;
                AllManage.inv = ItemMove.mInv;
                this.mServerIndex = this.BagI.serverIndex;
                this.YesMaiRu();
            }
        }
    }

    /// <summary>
    /// Calls UseNewMoney with fixed arguments and the itemID, and names realYesMaiChu as a string
    /// together with this GameObject, so renaming that method must be done in both places.
    /// </summary>
    public virtual void YesMaiChu()
    {
        AllManage.AllMge.UseNewMoney((yuan.YuanPhoton.UseMoneyType) 5, 500, 0, AllManage.inv.itemID, ((Component) this).gameObject, "realYesMaiChu");
    }

    /// <summary>
    /// Only when DesBagItem reports success are the player behavior recorded and the bag refreshed.
    /// AllManage.inv is cleared either way.
    /// </summary>
    public virtual void realYesMaiChu()
    {
        if (AllManage.InvclStatic.DesBagItem(AllManage.inv))
        {
            InRoom.GetInRoomInstantiate().SetSetPlayerBehavior((yuan.YuanPhoton.PlayerBehaviorType) 3, AllManage.inv.itemID);
            AllManage.InvclStatic.UpdateBagItem();
        }
        AllManage.inv = (InventoryItem) null;
    }

    /// <summary>
    /// Reads this.ps, which OnDrop's fallback branch fills just before calling here. It goes ahead
    /// for Formula or Rear items, during tutorial 5 step 1 when TutorialsDetectionAsID("51") holds,
    /// or when the player passes isBlood and isMoney for the item's costBlood and costGold.
    /// </summary>
    public virtual void YesMaiRu()
    {
        if (AllManage.inv.slotType == SlotType.Formula || AllManage.inv.slotType == SlotType.Rear || (AllManage.jiaochengCLStatic.JiaoChengID == 5 && AllManage.jiaochengCLStatic.step == 1 && AllManage.InvclStatic.TutorialsDetectionAsID("51") || this.ps.isBlood(ToInt.StrToInt(AllManage.inv.costBlood)) && this.ps.isMoney(ToInt.StrToInt(AllManage.inv.costGold))))
        {
            // Items with itemQuality 0 and a first itemID digit below 7 go to RequestRandomItem,
            // and all others to RequestStoreItem. Both are handed to RunOpenLoading as actions.
            if (AllManage.inv.itemQuality == 0 && UnityBuiltins.parseInt(AllManage.inv.itemID.Substring(0, 1)) < 7)
                PanelStatic.StaticBtnGameManager.RunOpenLoading(new System.Action(this.RequestRandomItem));
            else
                PanelStatic.StaticBtnGameManager.RunOpenLoading(new System.Action(this.RequestStoreItem));
        }
        // AllManage.inv is cleared whether or not a request was started.
        AllManage.inv = (InventoryItem) null;
    }

    /// <summary>
    /// Drops the pending item in AllManage.inv and starts no request.
    /// </summary>
    public virtual void NoMai()
    {
        AllManage.inv = (InventoryItem) null;
    }

    /// <summary>
    /// Runs OnDrop's bool2 and bool7 tests on an item passed in directly and shows the matching
    /// message on failure. Unlike OnDrop, the profession message appears even for NON items, and
    /// nothing is shown on success.
    /// </summary>
    public virtual bool OtherZhuangBei(InventoryItem otInv)
    {
        bool flag = true;
        if (otInv.slotType == SlotType.Weapon1 && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "0" && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "3")
            flag = !(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "3") ? (int) otInv.WeaponType == UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText) : (int) otInv.WeaponType != UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText);
        int num;
        if (this.myType == otInv.slotType && otInv.professionType == InventoryControl.PlayerProfession && (UnityBuiltins.parseInt(InventoryControl.Plys.Level) >= otInv.itemLevel && UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) >= otInv.needPVPPoint) && flag)
        {
            num = 1;
        }
        else
        {
            if (this.myType == otInv.slotType)
            {
                if (otInv.professionType != InventoryControl.PlayerProfession)
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info612"));
                else if (UnityBuiltins.parseInt(InventoryControl.Plys.Level) < otInv.itemLevel)
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info613"));
                else if (UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) < otInv.needPVPPoint)
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info611"));
            }
            if (!flag && !this.isAuctionItem)
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1115"));
            num = 0;
        }
        return num != 0;
    }

    /// <summary>
    /// A silent form of OtherZhuangBei: it returns the same result but shows no messages.
    /// </summary>
    public virtual bool OtherZhuangBeiAuto(InventoryItem otInv)
    {
        bool flag = true;
        if (otInv.slotType == SlotType.Weapon1 && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "0" && InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText != "3")
            flag = !(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "3") ? (int) otInv.WeaponType == UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText) : (int) otInv.WeaponType != UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText);
        return this.myType == otInv.slotType && otInv.professionType == InventoryControl.PlayerProfession && (UnityBuiltins.parseInt(InventoryControl.Plys.Level) >= otInv.itemLevel && UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) >= otInv.needPVPPoint) && flag;
    }

    /// <summary>
    /// Works like OtherZhuangBeiAuto, except that the weapon-branch test applies to every Weapon1
    /// item, including when SkillsBranch is "0" or "3".
    /// </summary>
    public virtual bool OtherZhuangBeiAuto111(InventoryItem otInv)
    {
        bool flag = true;
        if (otInv.slotType == SlotType.Weapon1)
            flag = !(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "3") ? (int) otInv.WeaponType == UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText) : (int) otInv.WeaponType != UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText);
        return this.myType == otInv.slotType && otInv.professionType == InventoryControl.PlayerProfession && (UnityBuiltins.parseInt(InventoryControl.Plys.Level) >= otInv.itemLevel && UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) >= otInv.needPVPPoint) && flag;
    }

    /// <summary>
    /// Places the item with SetInv and then saves. The UpdateBagItem message is skipped when invObj
    /// is unset.
    /// </summary>
    public virtual void RealSetZHuangbei(InventoryItem otInv)
    {
        this.SetInv(otInv);
        AllManage.InvclStatic.CopyToBagIt();
        if (!(bool) ((UnityEngine.Object) this.invObj))
            return;
        this.invObj.SendMessage("UpdateBagItem", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Copies slot data into InventoryControl and then notifies invObj if it is set. SetInv calls
    /// this for slot types up to 11.
    /// </summary>
    public virtual void InvSave()
    {
        AllManage.InvclStatic.CopyToBagIt();
        if (!(bool) ((UnityEngine.Object) this.invObj))
            return;
        this.invObj.SendMessage("UpdateBagItem", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The same save as the end of an accepted OnDrop. Unlike InvSave, it sends to invObj without
    /// checking that it is set.
    /// </summary>
    public virtual void InvOnDrapSave()
    {
        AllManage.InvclStatic.CopyToBagIt();
        this.invObj.SendMessage("UpdateBagItem", SendMessageOptions.DontRequireReceiver);
        if (this.myType != SlotType.BagSoul && this.myType != SlotType.BagDigest && (this.myType != SlotType.Soul && this.myType != SlotType.Digest))
            return;
        this.invObj.SendMessage("UpdateBagSoulItem", SendMessageOptions.DontRequireReceiver);
        this.invObj.SendMessage("UpdateBagDigestItem", SendMessageOptions.DontRequireReceiver);
        if (this.myType == SlotType.Soul)
            this.invObj.SendMessage("UpdateOnEquepSoulItem", SendMessageOptions.DontRequireReceiver);
        else
            this.invObj.SendMessage("UpdateEquepSoulItem", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Puts v into the slot and repaints everything about it. Later writes to labelItemNum win, so
    /// a red X overrides an arrow, and an arrow overrides a count. v must not be null, since its
    /// fields are read throughout.
    /// </summary>
    public virtual void SetInv(InventoryItem v)
    {
        // Uses Unity's bool test on the component, so a missing ItemMove is replaced by the shared
        // one. Any exception here is ignored.
        try
        {
            if (!(bool) this.itemMove)
                this.itemMove = AllManage.ItMoveStatic;
        }
        catch (System.Exception)
        {
        }
        this.itemMove.MoveCleraReal();
        // For slot types up to 11 this save runs before inv changes, so it stores the previous
        // contents. Callers such as OnDrop and RealSetZHuangbei save again afterwards.
        if ((int) this.myType <= 11)
            this.InvSave();
        // For an empty slot, the new icon is switched on.
        if (RuntimeServices.EqualityOperator((object) this.inv, (object) null))
        {
            this.inv = v;
            this.invSprite.enabled = true;
            this.invSprite.spriteName = this.inv.atlasStr;
        }
        else
        {
            // For a filled slot, the old item's models are reactivated with functionID 2, ignoring
            // errors, and the old item goes to ItemJiaoHuan once if canJiaoHuan is set.
            try
            {
                if ((UnityEngine.Object) this.inv.itemmodle1 != (UnityEngine.Object) null)
                {
                    ((CloneMesh) this.inv.itemmodle1.GetComponent(typeof (CloneMesh))).functionID = 2;
                    this.inv.itemmodle1.active = true;
                }
                if ((UnityEngine.Object) this.inv.itemmodle2 != (UnityEngine.Object) null)
                {
                    ((CloneMesh) this.inv.itemmodle2.GetComponent(typeof (CloneMesh))).functionID = 2;
                    this.inv.itemmodle2.active = true;
                }
            }
            catch (System.Exception)
            {
            }
            if (this.canJiaoHuan)
            {
                this.canJiaoHuan = false;
                this.itemMove = AllManage.ItMoveStatic;
                this.itemMove.ItemJiaoHuan(this.inv);
            }
            this.inv = v;
            this.invSprite.spriteName = this.inv.atlasStr;
        }
        // Keeps the mail's invStr in step with the slot.
        if (this.isMail && (UnityEngine.Object) this.mail != (UnityEngine.Object) null)
            this.mail.invStr = this.inv.itemID;
        // Consumables and Packs show their consumablesNum, and other items get a blank label.
        if (this.inv.slotType == SlotType.Consumables || this.inv.slotType == SlotType.Packs)
        {
            if ((bool) ((UnityEngine.Object) this.labelItemNum))
                this.labelItemNum.text = this.inv.consumablesNum.ToString();
        }
        else if ((bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = string.Empty;
        BagItemType bagItemType = new BagItemType();
        bagItemType.inv = this.inv;
        bagItemType.myType = this.myType;
        this.SpriteBiankuang.enabled = true;
        // For slot types below 12, an itemQuality below 6 gives frame "yanse"+quality, and higher
        // values subtract 4. Example: quality 3 gives yanse3, and quality 7 also gives yanse3. The
        // weapon and non-weapon branches use the same rule.
        if ((int) this.inv.slotType < 12)
        {
            if (this.inv.slotType == SlotType.Weapon1 || this.inv.slotType == SlotType.Weapon2)
            {
                if (this.inv.itemQuality < 6)
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
                else
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (this.inv.itemQuality - 4));
            }
            else if (this.inv.itemQuality < 6)
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
            else
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (this.inv.itemQuality - 4));
            // LookCanForceOver's result adds a green up mark for Force_Higher or a red down mark
            // for Force_Lower. Force_NON leaves the label as it is.
            int num = AllManage.InvclStatic.LookCanForceOver(this.inv);
            if (num == CommonDefine.Force_NON)
            {
            }
            else if (num == CommonDefine.Force_Higher)
            {
                if ((bool) ((UnityEngine.Object) this.labelItemNum))
                    this.labelItemNum.text = "[00ff21]▲";
            }
            else if (num == CommonDefine.Force_Lower && (bool) ((UnityEngine.Object) this.labelItemNum))
                this.labelItemNum.text = "[FF0000]▼";
        }
        else if (this.inv.slotType != SlotType.Soul && this.inv.slotType == SlotType.Digest)
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) 1);
        else
        {
            // Only Digest items take the fixed yanse1 frame above. Other items read one grade
            // digit from itemID, at index 5 for Formula and index 8 otherwise. Below 6 the frame
            // follows itemQuality, and from 6 up it is yanse plus grade-4, so grade 7 gives
            // yanse3.
            int grade = UnityBuiltins.parseInt(this.inv.itemID.Substring(this.inv.slotType == SlotType.Formula ? 5 : 8, 1));
            if (this.inv.slotType == SlotType.Soul)
            {
                if (grade < 6)
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
                else
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (grade - 4));
            }
            else if (grade < 6)
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
            else
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (grade - 4));
        }
        // InventoryControl.Plys is filled from MainCharacter if it is still null, because the next
        // lines read it without a check.
        if ((UnityEngine.Object) InventoryControl.Plys == (UnityEngine.Object) null && (UnityEngine.Object) PlayerStatus.MainCharacter != (UnityEngine.Object) null)
            InventoryControl.Plys = (PlayerStatus) ((Component) PlayerStatus.MainCharacter).gameObject.GetComponent(typeof (PlayerStatus));
        // canZB can fail only for slot types below 12, and a failure puts the red X in the label.
        if ((UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) < this.inv.needPVPPoint || UnityBuiltins.parseInt(InventoryControl.Plys.Level) < this.inv.itemLevel || (int) this.inv.professionType != (int) InventoryControl.PlayerProfession) && (int) this.inv.slotType < 12)
            this.canZB = false;
        else
            this.canZB = true;
        if (!this.canZB && (bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = "[FF0000]X";
        // itemQuality 0 with a first itemID digit below 7 shows SpriteWen and forces frame yanse1.
        // This is the same rule that sends YesMaiRu to RequestRandomItem.
        if (this.inv.itemQuality == 0 && UnityBuiltins.parseInt(this.inv.itemID.Substring(0, 1)) < 7)
        {
            if ((bool) ((UnityEngine.Object) this.SpriteWen))
                this.SpriteWen.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) 1);
        }
        else if ((bool) ((UnityEngine.Object) this.SpriteWen))
            this.SpriteWen.enabled = false;
        // mm values 9 and 10 override the frame with "yuanY"+itemQuality, and 10 also turns the
        // icon back on.
        if (this.mm == 9)
        {
            this.SpriteBiankuang.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yuanY", (object) this.inv.itemQuality);
        }
        else if (this.mm == 10)
        {
            this.SpriteBiankuang.enabled = true;
            this.invSprite.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yuanY", (object) this.inv.itemQuality);
        }
        // mm 0 slots with a type from 1 to 10 push the item into InventoryControl for this
        // EquepmentID. mm 5 slots start SoulControl.GoShowSoul instead.
        if (this.mm == 0)
        {
            if ((UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (int) this.myType < 11 && ((int) this.myType > 0 && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (InventoryControl)))))
            {
                ((InventoryControl) this.invObj.GetComponent(typeof (InventoryControl))).UpdatePES(this.inv, this.EquepmentID);
                ((InventoryControl) this.invObj.GetComponent(typeof (InventoryControl))).GoShowWeapon(bagItemType, this.EquepmentID);
            }
        }
        else if (this.mm == 5 && (UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (SoulControl))))
            this.StartCoroutine_Auto(((SoulControl) this.invObj.GetComponent(typeof (SoulControl))).GoShowSoul(bagItemType.inv));
    }

    /// <summary>
    /// Hides SpriteWen if it exists. OnDrag, OtherYiChu and invClear all end here.
    /// </summary>
    public virtual void ColseWen()
    {
        if (!(bool) ((UnityEngine.Object) this.SpriteWen))
            return;
        this.SpriteWen.enabled = false;
    }

    /// <summary>
    /// Blanks the label, SpriteWen and frame but leaves inv and the icon sprite as they are.
    /// </summary>
    public virtual void ColseWenOther()
    {
        if ((bool) ((UnityEngine.Object) this.SpriteWen))
            this.SpriteWen.enabled = false;
        if ((bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = string.Empty;
        if (!(bool) ((UnityEngine.Object) this.SpriteBiankuang))
            return;
        this.SpriteBiankuang.enabled = false;
    }

    /// <summary>
    /// A count of 0 shows a blank label. inv must be set whenever labelItemNum exists.
    /// </summary>
    public virtual void showConsumablesNum()
    {
        if (!(bool) ((UnityEngine.Object) this.labelItemNum))
            return;
        if (this.inv.consumablesNum == 0)
            this.labelItemNum.text = string.Empty;
        else
            this.labelItemNum.text = this.inv.consumablesNum.ToString();
    }

    /// <summary>
    /// Starts a drag by handing the item to ItemMove, emptying this slot, saving, and telling
    /// InventoryControl or SoulControl that the item is gone.
    /// </summary>
    public virtual void OnDrag(Vector2 delta)
    {
        // Drags with two or more touches are ignored.
        if (UnityEngine.Input.touchCount >= 2)
            return;
        // Soul and Digest items can't be dragged while SoulCLStatic.Building is set.
        if (!RuntimeServices.EqualityOperator((object) this.inv, (object) null) && (this.inv.slotType == SlotType.Soul || this.inv.slotType == SlotType.Digest) && AllManage.SoulCLStatic.Building)
            return;
        // invSprite is hidden once the drag starts, so later OnDrag calls in the same drag skip
        // this block. A slot with the icon showing must hold an item here.
        if (this.invSprite.enabled && this.canMove)
        {
            ItemMove.itemMove = true;
            // AllManage.bagit records the source slot, and OnDrop's Shangdian path copies it into
            // realit.
            AllManage.bagit = this;
            if ((int) this.inv.slotType < 11)
                AllManage.InvclStatic.ShowLiangKuang(this.inv);
            // With BasedOnDelta, NGUI still sends a click only if the touch has moved less than
            // its drag threshold.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            this.itemMove.MoveStart(this.inv, this);
            this.invSprite.enabled = false;
            if ((UnityEngine.Object) this.inv.itemmodle1 != (UnityEngine.Object) null)
            {
                ((CloneMesh) this.inv.itemmodle1.GetComponent(typeof (CloneMesh))).functionID = 2;
                this.inv.itemmodle1.active = true;
            }
            if ((UnityEngine.Object) this.inv.itemmodle2 != (UnityEngine.Object) null)
            {
                ((CloneMesh) this.inv.itemmodle2.GetComponent(typeof (CloneMesh))).functionID = 2;
                this.inv.itemmodle2.active = true;
            }
            // Taking a Breastplate out of a Breastplate slot asks InventoryControl for
            // GoShowMainTexture.
            if (this.inv.slotType == SlotType.Breastplate && this.myType == SlotType.Breastplate)
                AllManage.InvclStatic.GoShowMainTexture();
            if ((int) this.myType < 11)
                AllManage.InvclStatic.CloseInvItem(this.myType, this.EquepmentID);
            // The slot is emptied before saving, so CopyToBagIt stores it without the item, which
            // ItemMove now holds.
            this.inv = (InventoryItem) null;
            AllManage.InvclStatic.CopyToBagIt();
            AllManage.InvclStatic.UpdateBagItem();
            AllManage.ItMoveStatic.isDrop = true;
            // inv is already null here, so InventoryControl receives an empty item for this
            // EquepmentID.
            if (this.mm == 0 && (UnityEngine.Object) this.invObj != (UnityEngine.Object) null && ((int) this.myType < 11 && (int) this.myType > 0))
            {
                this.iib = (InventoryControl) this.invObj.GetComponent(typeof (InventoryControl));
                if ((bool) ((UnityEngine.Object) this.iib))
                {
                    BagItemType bagItemType = new BagItemType();
                    bagItemType.inv = this.inv;
                    bagItemType.myType = this.myType;
                    this.iib.UpdatePES(this.inv, this.EquepmentID);
                    this.iib.GoShowWeapon(bagItemType, this.EquepmentID);
                }
            }
            if ((bool) ((UnityEngine.Object) this.labelItemNum))
                this.labelItemNum.text = string.Empty;
            this.SpriteBiankuang.enabled = false;
            // mm 0 slots with a type from 1 to 10 call reMoveWeapon, and mm 5 slots call
            // SoulControl.reMoveSoul.
            if (this.mm == 0)
            {
                if ((UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (int) this.myType < 11 && ((int) this.myType > 0 && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (InventoryControl)))))
                    ((InventoryControl) this.invObj.GetComponent(typeof (InventoryControl))).reMoveWeapon(this.EquepmentID);
            }
            else if (this.mm == 5 && (UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (SoulControl))))
                ((SoulControl) this.invObj.GetComponent(typeof (SoulControl))).reMoveSoul();
            if (this.isMail && (UnityEngine.Object) this.mail != (UnityEngine.Object) null)
                this.mail.invStr = string.Empty;
        }
        // Runs on every OnDrag call, even when no drag starts.
        this.ColseWen();
    }

    /// <summary>
    /// Empties the slot from code without involving ItemMove. It reactivates the old item's models,
    /// clears the mail, label and frame, then saves and refreshes the bag.
    /// </summary>
    public virtual void OtherYiChu()
    {
        this.invSprite.enabled = false;
        if (!RuntimeServices.EqualityOperator((object) this.inv, (object) null))
        {
            if ((UnityEngine.Object) this.inv.itemmodle1 != (UnityEngine.Object) null)
            {
                ((CloneMesh) this.inv.itemmodle1.GetComponent(typeof (CloneMesh))).functionID = 2;
                this.inv.itemmodle1.active = true;
            }
            if ((UnityEngine.Object) this.inv.itemmodle2 != (UnityEngine.Object) null)
            {
                ((CloneMesh) this.inv.itemmodle2.GetComponent(typeof (CloneMesh))).functionID = 2;
                this.inv.itemmodle2.active = true;
            }
        }
        this.inv = (InventoryItem) null;
        if (this.isMail && (UnityEngine.Object) this.mail != (UnityEngine.Object) null)
            this.mail.invStr = string.Empty;
        if ((bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = string.Empty;
        this.SpriteBiankuang.enabled = false;
        AllManage.InvclStatic.CopyToBagIt();
        AllManage.InvclStatic.UpdateBagItem();
        this.ColseWen();
    }

    /// <summary>
    /// A lighter clear than OtherYiChu: there is no model reactivation and no CopyToBagIt or
    /// UpdateBagItem.
    /// </summary>
    public virtual void invClear()
    {
        if (this.invSprite.enabled)
            this.invSprite.enabled = false;
        if ((bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = string.Empty;
        this.inv = (InventoryItem) null;
        this.SpriteBiankuang.enabled = false;
        if (this.isMail && (UnityEngine.Object) this.mail != (UnityEngine.Object) null)
            this.mail.invStr = string.Empty;
        this.ColseWen();
    }

    /// <summary>
    /// An item with a null or empty itemID counts as no item when the slot is enabled.
    /// </summary>
    public virtual void OnEnable()
    {
        if (this.inv != null && string.IsNullOrEmpty(this.inv.itemID))
            this.inv = (InventoryItem) null;
    }

    /// <summary>
    /// Works like SetInv(v) with two differences: it does not call MoveCleraReal, and for
    /// grade-based frames below 6 the grade itself picks the sprite, not itemQuality.
    /// </summary>
    public virtual void SetInv(InventoryItem v, int sss)
    {
        try
        {
            if (!(bool) this.itemMove)
                this.itemMove = AllManage.ItMoveStatic;
        }
        catch (System.Exception)
        {
        }
        if ((int) this.myType <= 11)
            this.InvSave();
        if (RuntimeServices.EqualityOperator((object) this.inv, (object) null))
        {
            this.inv = v;
            this.invSprite.enabled = true;
            this.invSprite.spriteName = this.inv.atlasStr;
        }
        else
        {
            try
            {
                if ((UnityEngine.Object) this.inv.itemmodle1 != (UnityEngine.Object) null)
                {
                    ((CloneMesh) this.inv.itemmodle1.GetComponent(typeof (CloneMesh))).functionID = 2;
                    this.inv.itemmodle1.active = true;
                }
                if ((UnityEngine.Object) this.inv.itemmodle2 != (UnityEngine.Object) null)
                {
                    ((CloneMesh) this.inv.itemmodle2.GetComponent(typeof (CloneMesh))).functionID = 2;
                    this.inv.itemmodle2.active = true;
                }
            }
            catch (System.Exception)
            {
            }
            if (this.canJiaoHuan)
            {
                this.canJiaoHuan = false;
                this.itemMove = AllManage.ItMoveStatic;
                this.itemMove.ItemJiaoHuan(this.inv);
            }
            this.inv = v;
            this.invSprite.spriteName = this.inv.atlasStr;
        }
        if (this.isMail && (UnityEngine.Object) this.mail != (UnityEngine.Object) null)
            this.mail.invStr = this.inv.itemID;
        if (this.inv.slotType == SlotType.Consumables || this.inv.slotType == SlotType.Packs)
        {
            if ((bool) ((UnityEngine.Object) this.labelItemNum))
                this.labelItemNum.text = this.inv.consumablesNum.ToString();
        }
        else if ((bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = string.Empty;
        BagItemType bagItemType = new BagItemType();
        bagItemType.inv = this.inv;
        bagItemType.myType = this.myType;
        this.SpriteBiankuang.enabled = true;
        if ((int) this.inv.slotType < 12)
        {
            if (this.inv.slotType == SlotType.Weapon1 || this.inv.slotType == SlotType.Weapon2)
            {
                if (this.inv.itemQuality < 6)
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
                else
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (this.inv.itemQuality - 4));
            }
            else if (this.inv.itemQuality < 6)
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) this.inv.itemQuality);
            else
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (this.inv.itemQuality - 4));
            int num = AllManage.InvclStatic.LookCanForceOver(this.inv);
            if (num == CommonDefine.Force_NON)
            {
            }
            else if (num == CommonDefine.Force_Higher)
            {
                if ((bool) ((UnityEngine.Object) this.labelItemNum))
                    this.labelItemNum.text = "[00ff21]▲";
            }
            else if (num == CommonDefine.Force_Lower && (bool) ((UnityEngine.Object) this.labelItemNum))
                this.labelItemNum.text = "[FF0000]▼";
        }
        else if (this.inv.slotType != SlotType.Soul && this.inv.slotType == SlotType.Digest)
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) 1);
        else
        {
            // Example: grade 3 gives yanse3 and grade 8 gives yanse4.
            int grade = UnityBuiltins.parseInt(this.inv.itemID.Substring(this.inv.slotType == SlotType.Formula ? 5 : 8, 1));
            if (this.inv.slotType == SlotType.Soul)
            {
                if (grade < 6)
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) grade);
                else
                    this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (grade - 4));
            }
            else if (grade < 6)
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) grade);
            else
                this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) (grade - 4));
        }
        if ((UnityEngine.Object) InventoryControl.Plys == (UnityEngine.Object) null && (UnityEngine.Object) PlayerStatus.MainCharacter != (UnityEngine.Object) null)
            InventoryControl.Plys = (PlayerStatus) ((Component) PlayerStatus.MainCharacter).gameObject.GetComponent(typeof (PlayerStatus));
        if ((UnityBuiltins.parseInt(InventoryControl.Plys.PVPPoint) < this.inv.needPVPPoint || UnityBuiltins.parseInt(InventoryControl.Plys.Level) < this.inv.itemLevel || (int) this.inv.professionType != (int) InventoryControl.PlayerProfession) && (int) this.inv.slotType < 12)
            this.canZB = false;
        else
            this.canZB = true;
        if (!this.canZB && (bool) ((UnityEngine.Object) this.labelItemNum))
            this.labelItemNum.text = "[FF0000]X";
        if (this.inv.itemQuality == 0 && UnityBuiltins.parseInt(this.inv.itemID.Substring(0, 1)) < 7)
        {
            if ((bool) ((UnityEngine.Object) this.SpriteWen))
                this.SpriteWen.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yanse", (object) 1);
        }
        else if ((bool) ((UnityEngine.Object) this.SpriteWen))
            this.SpriteWen.enabled = false;
        if (this.mm == 9)
        {
            this.SpriteBiankuang.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yuanY", (object) this.inv.itemQuality);
        }
        else if (this.mm == 10)
        {
            this.SpriteBiankuang.enabled = true;
            this.invSprite.enabled = true;
            this.SpriteBiankuang.spriteName = RuntimeServices.op_Addition("yuanY", (object) this.inv.itemQuality);
        }
        if (this.mm == 0)
        {
            if ((UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (int) this.myType < 11 && ((int) this.myType > 0 && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (InventoryControl)))))
            {
                ((InventoryControl) this.invObj.GetComponent(typeof (InventoryControl))).UpdatePES(this.inv, this.EquepmentID);
                ((InventoryControl) this.invObj.GetComponent(typeof (InventoryControl))).GoShowWeapon(bagItemType, this.EquepmentID);
            }
        }
        else if (this.mm == 5 && (UnityEngine.Object) this.invObj != (UnityEngine.Object) null && (bool) ((UnityEngine.Object) this.invObj.GetComponent(typeof (SoulControl))))
            this.StartCoroutine_Auto(((SoulControl) this.invObj.GetComponent(typeof (SoulControl))).GoShowSoul(bagItemType.inv));
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Sends mServerIndex minus 12, the gold cost doubled and negated, and the blood cost negated.
    /// Example: mServerIndex 14, costGold "50" and costBlood "10" give 2, -100 and -10. It reads
    /// AllManage.inv at the moment it runs.
    /// </summary>
    internal void RequestRandomItem()
    {
        InRoom.GetInRoomInstantiate().GetRandomItem(this.mServerIndex - 12, DungeonControl.level, ToInt.StrToInt(AllManage.inv.costGold) * -1 * 2, ToInt.StrToInt(AllManage.inv.costBlood) * -1);
    }

    /// <summary>
    /// Uses mServerIndex unchanged, the current nowSelectStoreType and the same cost signs as
    /// RequestRandomItem, and also sends the itemID.
    /// </summary>
    internal void RequestStoreItem()
    {
        InRoom.GetInRoomInstantiate().BuyStoreClient(AllManage.invCangKuStatic.nowSelectStoreType, this.mServerIndex, ToInt.StrToInt(AllManage.inv.costGold) * -1 * 2, ToInt.StrToInt(AllManage.inv.costBlood) * -1, DungeonControl.level, AllManage.inv.itemID);
    }

    /// <summary>
    /// Chooses which tutorial 8 step a drop into this slot advances. empty advances none.
    /// </summary>
    [Serializable]
    public enum TutorialType
    {
        empty,
        equipSoul,
        equipDigest,
    }
}
