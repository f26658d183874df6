using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ThirdPersonWeapon : MonoBehaviour
{
    /// <summary>
    /// Indexed by equipment ID: RPCShowWeapon and RPCRemoveWeapon write entry equepmentID.
    /// UsingSkillAsID reads entry 10 and expects its inv to be set.
    /// </summary>
    public PersonEquipment[] playerInventory;

    public Transform TransHelmet;

    public Transform[] Spaulders;

    public Transform[] Gauntlets;

    public Transform[] Leggings;

    public Transform Rear;

    public Transform Belt;

    public Transform[] Weapon1;

    public Transform[] Weapon2;

    public GameObject tou;

    public Renderer MainBodyRender;

    public InventoryControl invcl;

    private PhotonView photonView;

    public OtherPlayerControl otherPC;

    /// <summary>
    /// Models currently mounted per slot. ObjClose retires the old model before a new one is
    /// stored, and lookTouRPC, HuanFuWeapon and OnFight read these fields. Spaulders, gauntlets and
    /// leggings use two models each, split across the paired mount transforms.
    /// </summary>
    public BagItem[] EquIt;

    public Transform[] weapons;

    public Transform[] Antherweapons;

    public GameObject nowItemHelmet;

    public GameObject nowItemSpaulders1;

    public GameObject nowItemSpaulders2;

    public GameObject nowItemGauntlets1;

    public GameObject nowItemGauntlets2;

    public GameObject nowItemLeggings1;

    public GameObject nowItemLeggings2;

    public GameObject nowItemRear;

    public GameObject nowItemWeapon1;

    public GameObject nowItemWeapon2;

    /// <summary>
    /// Models for equipment ID 11, the second weapon set. They are mounted with functionID 2 and
    /// left inactive until HuanFuWeapon or OnFight touches them.
    /// </summary>
    public GameObject BeiItemWeapon1;

    public GameObject BeiItemWeapon2;

    /// <summary>
    /// Result of InvmakerStatic.LookTou for the current helmet. When lookTouRPC gets 0, true hides
    /// tou and false shows it.
    /// </summary>
    public bool useBool;

    /// <summary>
    /// Set by RPCShowWeapon for ProID 2 when the equipped weapon type is weapon2. OnFight reads it
    /// to send both hands to Weapon1[2].
    /// </summary>
    public bool isGong;

    /// <summary>
    /// Filled lazily from GetComponent the first time RPCShowWeapon runs for the local player.
    /// </summary>
    private PlayerStatus ps;

    public Texture MainTexture;

    public PlayerStatus playerS;

    /// <summary>
    /// Rebuilt on every OnFight call as a two-entry array of target mounts, one per hand.
    /// </summary>
    private Transform[] useWeapon;


    /// <summary>
    /// Awake runs before Start, so invcl is already found when Start registers this component.
    /// Remote characters return early and leave invcl unset unless the inspector assigned it.
    /// </summary>
    public virtual void Awake() {
        photonView = (PhotonView)GetComponent(typeof(PhotonView));
        if (!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) {
            return;
        }
        invcl = (InventoryControl)UnityEngine.Object.FindObjectOfType(typeof(InventoryControl));
    }
    
    
    /// <summary>
    /// Registers this component as the inventory's TPWeapon, only for the local player. If invcl is
    /// missing, the exception is swallowed and nothing is registered.
    /// </summary>
    public virtual void Start() {
        if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) {
            try {
                this.invcl.TPWeapon = this;
            } catch (Exception) {
            }
        }
    }
    
    
    /// <summary>
    /// With an item, this applies it locally and sends the payload "itemID;equepmentID;HideHelmet",
    /// which ReturnRPCShowWeaponFirst parses in the same order. With null, the removal is sent
    /// first and then applied locally.
    /// </summary>
    public virtual void ShowWeapon(InventoryItem inv, int equepmentID) {
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(inv, null)) {
            this.RPCShowWeaponFirst(inv.itemID, equepmentID, this.GetBDInfoInt("HideHelmet", 0));
            ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_RPCShowWeaponFirst, string.Format("{0};{1};{2}", inv.itemID, equepmentID, this.GetBDInfoInt("HideHelmet", 0)));
        } else {
            ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_RPCRemoveWeapon, equepmentID.ToString());
            this.RPCRemoveWeapon(equepmentID);
        }
    }
    
    
    /// <summary>
    /// Reads column bd of the first row in InventoryControl.yt and parses it as an int. Any
    /// exception, such as a missing table, row or column, returns the fallback it instead. Example:
    /// GetBDInfoInt("HideHelmet", 0) returns 0 when the table is unavailable.
    /// </summary>
    public virtual int GetBDInfoInt(string bd, int it) {
        int num = 0;
        try {
            num = UnityScript.Lang.UnityBuiltins.parseInt(InventoryControl.yt.Rows[0][bd].YuanColumnText);
            return num;
        } catch (Exception) {
            return it;
        }
    }
    
    
    [RPC]
    public virtual void RPCRemoveWeapon(int equepmentID) {
        // Only the entry whose index equals equepmentID is cleared. An ID outside the array
        // changes nothing, and the mounted model is not touched here.
        for (int i = 0; i < this.playerInventory.Length; i++) {
            if (i == equepmentID) {
                this.playerInventory[i].inv = null;
            }
        }
    }
    
    
    /// <summary>
    /// strs holds item ID, equipment ID and helmet flag, the order written by ShowWeapon. strs[1]
    /// and strs[2] are parsed as ints.
    /// </summary>
    public virtual void ReturnRPCShowWeaponFirst(string[] strs) {
        this.RPCShowWeaponFirst(strs[0], UnityScript.Lang.UnityBuiltins.parseInt(strs[1]), UnityScript.Lang.UnityBuiltins.parseInt(strs[2]));
    }
    
    
    [RPC]
    public virtual void RPCShowWeaponFirst(string invID, int equepmentID, int touInt) {
        // Runs the real work as a coroutine because RPCShowWeapon waits before it applies
        // anything.
        this.StartCoroutine_Auto(this.RPCShowWeapon(invID, equepmentID, touInt));
    }
    

    public virtual IEnumerator RPCShowWeapon(string invID, int equepmentID, int touInt) {
        // Half a second passes before the item is resolved. Calls made within that window run in
        // start order after their delays.
        yield return new WaitForSeconds(0.5f);
        InventoryItem item = null;
        item = AllResources.InvmakerStatic.GetItem(invID, item);
        for (int i = 0; i < this.playerInventory.Length; i++) {
            // The item is stored only if the slot at equepmentID has the same slot type as the
            // item. Otherwise the inventory is left as it was, but the models below are still
            // mounted.
            if (i == equepmentID && this.playerInventory[i].invType == item.slotType) {
                this.playerInventory[i].inv = item;
            }
        }
        // A breastplate carries a texture rather than models, so it goes on. Any other item with
        // no models has nothing to mount and ends here.
        if (item.itemmodle1 == null && item.itemmodle2 == null && item.slotType != SlotType.Breastplate) {
            yield break;
        }
        switch (item.slotType) {
        case SlotType.Helmet:
            // ObjClose retires the previous helmet and returns null, so the field is empty until
            // the new model is stored.
            this.nowItemHelmet = this.ObjClose(this.nowItemHelmet);
            item.itemmodle1.transform.parent = this.TransHelmet;
            this.nowItemHelmet = item.itemmodle1;
            if (this.tou != null) {
                // LookTou is consulted only when a tou object exists, so useBool keeps its old
                // value on characters without one.
                this.useBool = AllResources.InvmakerStatic.LookTou(this.nowItemHelmet.name);
            }
            break;
        case SlotType.Spaulders:
            this.nowItemSpaulders1 = this.ObjClose(this.nowItemSpaulders1);
            this.nowItemSpaulders2 = this.ObjClose(this.nowItemSpaulders2);
            item.itemmodle1.transform.parent = this.Spaulders[0];
            item.itemmodle2.transform.parent = this.Spaulders[1];
            this.nowItemSpaulders1 = item.itemmodle1;
            this.nowItemSpaulders2 = item.itemmodle2;
            break;
        case SlotType.Gauntlets:
            this.nowItemGauntlets1 = this.ObjClose(this.nowItemGauntlets1);
            this.nowItemGauntlets2 = this.ObjClose(this.nowItemGauntlets2);
            item.itemmodle1.transform.parent = this.Gauntlets[0];
            item.itemmodle2.transform.parent = this.Gauntlets[1];
            this.nowItemGauntlets1 = item.itemmodle1;
            this.nowItemGauntlets2 = item.itemmodle2;
            break;
        case SlotType.Leggings:
            this.nowItemLeggings1 = this.ObjClose(this.nowItemLeggings1);
            this.nowItemLeggings2 = this.ObjClose(this.nowItemLeggings2);
            item.itemmodle1.transform.parent = this.Leggings[0];
            item.itemmodle2.transform.parent = this.Leggings[1];
            this.nowItemLeggings1 = item.itemmodle1;
            this.nowItemLeggings2 = item.itemmodle2;
            break;
        case SlotType.Rear:
            this.nowItemRear = this.ObjClose(this.nowItemRear);
            item.itemmodle1.transform.parent = this.Rear;
            this.nowItemRear = item.itemmodle1;
            break;
        case SlotType.Breastplate:
            // Sets the body material's main texture. ShowMainTexture puts the stored default back.
            this.MainBodyRender.material.mainTexture = item.itemtexture;
            break;
        case SlotType.Weapon1:
            // Equipment ID 10 is the active weapon set. Its models go to Weapon1[0] and [1] and
            // are recorded in weapons for OnFight.
            if (equepmentID == 10) {
                this.nowItemWeapon1 = this.ObjClose(this.nowItemWeapon1);
                this.nowItemWeapon2 = this.ObjClose(this.nowItemWeapon2);
                if (item.itemmodle1 != null) {
                    item.itemmodle1.transform.parent = this.Weapon1[0];
                    this.weapons[0] = item.itemmodle1.transform;
                    this.nowItemWeapon1 = item.itemmodle1;
                }
                if (item.itemmodle2 != null) {
                    item.itemmodle2.transform.parent = this.Weapon1[1];
                    this.weapons[1] = item.itemmodle2.transform;
                    this.nowItemWeapon2 = item.itemmodle2;
                }
                // For ProID 2, model 1 is re-mounted. A weapon2 type moves it to Weapon1[2] and
                // sets isGong. Any other type puts it back on Weapon1[0] and clears isGong.
                // Example: ProID 2 with a weapon2 item leaves isGong true, so OnFight(false) later
                // sends both hands to Weapon1[2].
                if (this.playerS.ProID == 2) {
                    if (item.WeaponType == PlayerWeaponType.weapon2) {
                        this.isGong = true;
                        item.itemmodle1.transform.parent = this.Weapon1[2];
                        this.weapons[0] = item.itemmodle1.transform;
                    } else {
                        this.isGong = false;
                        item.itemmodle1.transform.parent = this.Weapon1[0];
                        this.weapons[0] = item.itemmodle1.transform;
                        this.nowItemWeapon1 = item.itemmodle1;
                    }
                }
            } else if (equepmentID == 11) {
                if (item.itemmodle1 != null) {
                    ((CloneMesh)item.itemmodle1.GetComponent(typeof(CloneMesh))).functionID = 2;
                    item.itemmodle1.SetActiveRecursively(false);
                    item.itemmodle1.transform.parent = this.Weapon1[0];
                    this.Antherweapons[0] = item.itemmodle1.transform;
                    this.BeiItemWeapon1 = item.itemmodle1;
                }
                if (item.itemmodle2 != null) {
                    ((CloneMesh)item.itemmodle2.GetComponent(typeof(CloneMesh))).functionID = 2;
                    item.itemmodle2.SetActiveRecursively(false);
                    item.itemmodle2.transform.parent = this.Weapon1[1];
                    this.Antherweapons[1] = item.itemmodle2.transform;
                    this.BeiItemWeapon2 = item.itemmodle2;
                }
                if (this.playerS.ProID == 2) {
                    if (item.WeaponType == PlayerWeaponType.weapon2) {
                        this.isGong = true;
                        item.itemmodle1.transform.parent = this.Weapon1[2];
                        this.Antherweapons[0] = item.itemmodle1.transform;
                    } else {
                        this.isGong = false;
                        item.itemmodle1.transform.parent = this.Weapon1[0];
                        this.Antherweapons[0] = item.itemmodle1.transform;
                        this.BeiItemWeapon1 = item.itemmodle1;
                    }
                }
            }
            break;
        }
        // Resets each mounted model to the mount's origin at unit scale and puts it on this
        // character's layer. Models for ID 11 are deliberately not activated here.
        if (item.itemmodle1 != null) {
            item.itemmodle1.transform.localPosition = Vector3.zero;
            item.itemmodle1.transform.localScale = Vector3.one;
            item.itemmodle1.transform.localRotation = Quaternion.identity;
            item.itemmodle1.layer = this.gameObject.layer;
            if (equepmentID != 11) {
                item.itemmodle1.SetActiveRecursively(true);
            }
        }
        if (item.itemmodle2 != null) {
            item.itemmodle2.transform.localPosition = Vector3.zero;
            item.itemmodle2.transform.localScale = Vector3.one;
            item.itemmodle2.transform.localRotation = Quaternion.identity;
            item.itemmodle2.layer = this.gameObject.layer;
            if (equepmentID != 11) {
                item.itemmodle2.SetActiveRecursively(true);
            }
        }
        // Only the owning client applies its helmet setting, tells others its fight state and runs
        // OnFight. The payload is "0" when ps.oob is true and "1" otherwise, matching
        // RetrunOnFight.
        if (PlayerUtil.isMine(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID)) {
            this.lookTou(touInt);
            if (!this.ps) {
                this.ps = (PlayerStatus)this.GetComponent(typeof(PlayerStatus));
            }
            if (this.ps.oob) {
                ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_PlayOnFight, "0");
            } else {
                ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_PlayOnFight, "1");
            }
            this.StartCoroutine_Auto(this.OnFight(this.ps.oob));
        }
        // In the "Login-2" scene the helmet is always shown with mode 0, overriding the stored
        // setting. For the local player this runs after the lookTou above.
        if (Application.loadedLevelName == "Login-2") {
            this.lookTou(0);
        }
    }
    
    
    public virtual void CloneInvItem(GameObject from, GameObject to) {
    }
    
    
    /// <summary>
    /// Skill IDs 3 to 8 and 9 to 14 each expect one weapon type, and for ProID 3 the two are
    /// swapped. If the main weapon in slot 10 is not the expected type, HuanFuWeapon runs. Example:
    /// ProID 1, skill 5, weapon type weapon2 starts the coroutine. IDs outside both ranges do
    /// nothing.
    /// </summary>
    public virtual void UsingSkillAsID(int i, bool _bool) {
        if (this.playerS.ProID != 3) {
            if (i >= 3 && i <= 8) {
                if (this.playerInventory[10].inv.WeaponType != PlayerWeaponType.weapon1) {
                    this.StartCoroutine_Auto(this.HuanFuWeapon(_bool));
                }
            } else {
                if (i >= 9 && i <= 14 && this.playerInventory[10].inv.WeaponType != PlayerWeaponType.weapon2) {
                    this.StartCoroutine_Auto(this.HuanFuWeapon(_bool));
                }
            }
        } else {
            if (i >= 3 && i <= 8) {
                if (this.playerInventory[10].inv.WeaponType != PlayerWeaponType.weapon2) {
                    this.StartCoroutine_Auto(this.HuanFuWeapon(_bool));
                }
            } else {
                if (i >= 9 && i <= 14 && this.playerInventory[10].inv.WeaponType != PlayerWeaponType.weapon1) {
                    this.StartCoroutine_Auto(this.HuanFuWeapon(_bool));
                }
            }
        }
    }
    
    
    /// <summary>
    /// Waits ten frames, then swaps CloneMesh modes between the two weapon sets. With _bool true,
    /// the slot 10 models get 3 and the slot 11 models get 1. With false, the assignment is
    /// reversed. All present models are activated, and any exception is swallowed.
    /// </summary>
    public virtual IEnumerator HuanFuWeapon(bool _bool) {
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        try {
            if (_bool) {
                if (this.nowItemWeapon1) {
                    ((CloneMesh)this.nowItemWeapon1.GetComponent(typeof(CloneMesh))).functionID = 3;
                    this.nowItemWeapon1.SetActiveRecursively(true);
                }
                if (this.nowItemWeapon2) {
                    ((CloneMesh)this.nowItemWeapon2.GetComponent(typeof(CloneMesh))).functionID = 3;
                    this.nowItemWeapon2.SetActiveRecursively(true);
                }
                if (this.BeiItemWeapon1) {
                    ((CloneMesh)this.BeiItemWeapon1.GetComponent(typeof(CloneMesh))).functionID = 1;
                    this.BeiItemWeapon1.SetActiveRecursively(true);
                }
                if (this.BeiItemWeapon2) {
                    ((CloneMesh)this.BeiItemWeapon2.GetComponent(typeof(CloneMesh))).functionID = 1;
                    this.BeiItemWeapon2.SetActiveRecursively(true);
                }
            } else {
                if (this.BeiItemWeapon1) {
                    ((CloneMesh)this.BeiItemWeapon1.GetComponent(typeof(CloneMesh))).functionID = 3;
                    this.BeiItemWeapon1.SetActiveRecursively(true);
                }
                if (this.BeiItemWeapon2) {
                    ((CloneMesh)this.BeiItemWeapon2.GetComponent(typeof(CloneMesh))).functionID = 3;
                    this.BeiItemWeapon2.SetActiveRecursively(true);
                }
                if (this.nowItemWeapon1) {
                    ((CloneMesh)this.nowItemWeapon1.GetComponent(typeof(CloneMesh))).functionID = 1;
                    this.nowItemWeapon1.SetActiveRecursively(true);
                }
                if (this.nowItemWeapon2) {
                    ((CloneMesh)this.nowItemWeapon2.GetComponent(typeof(CloneMesh))).functionID = 1;
                    this.nowItemWeapon2.SetActiveRecursively(true);
                }
            }
        } catch (Exception) {
        }
    }
    
    
    /// <summary>
    /// Sends the helmet mode to other clients first, then applies it locally.
    /// </summary>
    public virtual void lookTou(int it) {
        ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_lookTouRPC, it.ToString());
        this.lookTouRPC(it);
    }
    
    
    [RPC]
    public virtual void lookTouRPC(int it) {
        // Mode 0 shows the helmet with functionID 1 and shows or hides tou based on useBool. Any
        // other value shows tou and gives the helmet functionID 3.
        if (this.tou != null && this.nowItemHelmet != null) {
            if (it == 0) {
                ((CloneMesh)this.nowItemHelmet.GetComponent(typeof(CloneMesh))).functionID = 1;
                this.nowItemHelmet.SetActiveRecursively(true);
                if (this.useBool) {
                    this.tou.SetActiveRecursively(false);
                } else {
                    this.tou.SetActiveRecursively(true);
                }
            } else {
                this.tou.SetActiveRecursively(true);
                ((CloneMesh)this.nowItemHelmet.GetComponent(typeof(CloneMesh))).functionID = 3;
                this.nowItemHelmet.SetActiveRecursively(true);
            }
        }
        // With no helmet mounted, tou is always shown whatever the mode.
        if (this.nowItemHelmet == null && this.tou != null) {
            this.tou.SetActiveRecursively(true);
        }
    }
    
    
    /// <summary>
    /// Sets the old model's CloneMesh to functionID 2 and activates it. It always returns null so
    /// callers can clear their field in the same assignment. A model without CloneMesh throws here.
    /// </summary>
    public virtual GameObject ObjClose(GameObject obj) {
        if (obj != null) {
            ((CloneMesh)obj.GetComponent(typeof(CloneMesh))).functionID = 2;
            obj.active = true;
        }
        return null;
    }
    
    
    public virtual void ObjCloseAsTypeFirst(SlotType sType, int EquepmentID) {
        ServerRequest.syncAct(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_lookTouRPC, string.Format("{0};{1}", UnityScript.Lang.UnityBuiltins.parseInt((int) sType), EquepmentID));
        // Applies the slot clear locally after the network message, converting the enum to its int
        // for the RPC signature.
        this.ObjCloseAsType(UnityScript.Lang.UnityBuiltins.parseInt((int) sType), EquepmentID);
    }
    
    
    /// <summary>
    /// strs holds the slot type as an int and the equipment ID, in that order.
    /// </summary>
    public virtual void ReturnObjCloseAsType(string[] strs) {
        this.ObjCloseAsType(UnityScript.Lang.UnityBuiltins.parseInt(strs[0]), UnityScript.Lang.UnityBuiltins.parseInt(strs[1]));
    }
    
    
    [RPC]
    public virtual void ObjCloseAsType(int sType1, int EquepmentID) {
        // The int is cast back to SlotType. Breastplate and unknown values match no branch, so
        // only the helmet refresh at the end runs.
        SlotType slotType = default(SlotType);
        slotType = (SlotType) sType1;
        SlotType slotType2 = slotType;
        if (slotType2 == SlotType.Helmet) {
            this.nowItemHelmet = this.ObjClose(this.nowItemHelmet);
        } else {
            if (slotType2 == SlotType.Spaulders) {
                this.nowItemSpaulders1 = this.ObjClose(this.nowItemSpaulders1);
                this.nowItemSpaulders2 = this.ObjClose(this.nowItemSpaulders2);
            } else {
                if (slotType2 == SlotType.Gauntlets) {
                    this.nowItemGauntlets1 = this.ObjClose(this.nowItemGauntlets1);
                    this.nowItemGauntlets2 = this.ObjClose(this.nowItemGauntlets2);
                } else {
                    if (slotType2 == SlotType.Leggings) {
                        this.nowItemLeggings1 = this.ObjClose(this.nowItemLeggings1);
                        this.nowItemLeggings2 = this.ObjClose(this.nowItemLeggings2);
                    } else {
                        if (slotType2 == SlotType.Rear) {
                            this.nowItemRear = this.ObjClose(this.nowItemRear);
                        } else {
                            if (slotType2 == SlotType.Weapon1) {
                                // Weapon slots are cleared by equipment ID, not by slot type: 10
                                // clears the active set, 11 the second set, and other IDs clear
                                // nothing.
                                if (EquepmentID == 10) {
                                    this.nowItemWeapon1 = this.ObjClose(this.nowItemWeapon1);
                                    this.nowItemWeapon2 = this.ObjClose(this.nowItemWeapon2);
                                } else {
                                    if (EquepmentID == 11) {
                                        this.BeiItemWeapon1 = this.ObjClose(this.BeiItemWeapon1);
                                        this.BeiItemWeapon2 = this.ObjClose(this.BeiItemWeapon2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reapplies the stored HideHelmet setting, defaulting to 0, so tou shows again if the
        // helmet was removed.
        this.lookTou(this.GetBDInfoInt("HideHelmet", 0));
    }
    
    
    public virtual void ShowMainTexture() {
        this.MainBodyRender.material.mainTexture = this.MainTexture;
    }
    
    
    /// <summary>
    /// Decodes the fight flag sent from RPCShowWeapon: "0" means true and "1" means false. Any
    /// other string is ignored.
    /// </summary>
    public virtual void RetrunOnFight(string strBool) {
        if (strBool == "0") {
            this.StartCoroutine_Auto(this.OnFight(true));
        } else {
            if (strBool == "1") {
                this.StartCoroutine_Auto(this.OnFight(false));
            }
        }
    }
    
    
    [RPC]
    public virtual IEnumerator OnFight(bool _bool) {
        // _bool true selects the Weapon2 mounts, and false selects Weapon1[0] and [1]. For ProID 2
        // with isGong set, both hands go to Weapon1[2].
        this.useWeapon = (Transform[]) new UnityScript.Lang.Array(2).ToBuiltin(typeof(Transform));
        if (_bool) {
            this.useWeapon[0] = this.Weapon2[0];
            this.useWeapon[1] = this.Weapon2[1];
        } else {
            this.useWeapon[0] = this.Weapon1[0];
            this.useWeapon[1] = this.Weapon1[1];
            if (this.playerS.ProID == 2 && this.isGong) {
                this.useWeapon[0] = this.Weapon1[2];
                this.useWeapon[1] = this.Weapon1[2];
            }
        }
        // Each active-set weapon gets functionID 3 and is activated, then two frames later it is
        // reparented, reset to the mount origin and given functionID 1. Failures in either step
        // are swallowed, and the frames still pass.
        if (this.weapons[0]) {
            try {
                ((CloneMesh)((Component)this.weapons[0]).GetComponent(typeof(CloneMesh))).functionID = 3;
                ((Component)this.weapons[0]).gameObject.active = true;
            } catch (Exception) {
            }
            yield return null;
            yield return null;
            try {
                this.weapons[0].parent = this.useWeapon[0];
                this.weapons[0].localPosition = Vector3.zero;
                this.weapons[0].localRotation = Quaternion.identity;
                ((CloneMesh)((Component)this.weapons[0]).GetComponent(typeof(CloneMesh))).functionID = 1;
                ((Component)this.weapons[0]).gameObject.SetActiveRecursively(true);
            } catch (Exception) {
            }
        }
        if (this.weapons[1]) {
            try {
                ((CloneMesh)((Component)this.weapons[1]).GetComponent(typeof(CloneMesh))).functionID = 3;
                ((Component)this.weapons[1]).gameObject.active = true;
            } catch (Exception) {
            }
            yield return null;
            yield return null;
            try {
                this.weapons[1].parent = this.useWeapon[1];
                this.weapons[1].localPosition = Vector3.zero;
                this.weapons[1].localRotation = Quaternion.identity;
                ((CloneMesh)((Component)this.weapons[1]).GetComponent(typeof(CloneMesh))).functionID = 1;
                ((Component)this.weapons[1]).gameObject.SetActiveRecursively(true);
            } catch (Exception) {
            }
        }
        // Second-set weapons are only moved to the same mounts after two frames. Their CloneMesh
        // mode and active state are left as they are.
        if ((bool)this.Antherweapons[0]) {
            yield return null;
            yield return null;
            try {
                this.Antherweapons[0].parent = this.useWeapon[0];
                this.Antherweapons[0].localPosition = Vector3.zero;
                this.Antherweapons[0].localRotation = Quaternion.identity;
            } catch (Exception) {
            }
        }
        if ((bool)this.Antherweapons[1]) {
            yield return null;
            yield return null;
            try {
                this.Antherweapons[1].parent = this.useWeapon[1];
                this.Antherweapons[1].localPosition = Vector3.zero;
                this.Antherweapons[1].localRotation = Quaternion.identity;
            } catch (Exception) {
            }
        }
    }
    
    
    /// <summary>
    /// Clicking a remote tagged player on a zhucheng or yewai map opens the panel, waits three
    /// frames and then looks for an OtherPlayerControl. It keeps polling once per frame until one
    /// exists before passing this character's data and itself along.
    /// </summary>
    public virtual IEnumerator OnClick() {
        if (!PlayerUtil.isMine(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID) && ((Component)this).gameObject.CompareTag("Player") && (UIControl.mapType == MapType.zhucheng || UIControl.mapType == MapType.yewai)) {
            AllManage.UIALLPCStatic.showJiaoYi25();
            yield return null;
            yield return null;
            yield return null;
            if (!(bool)this.otherPC) {
                this.otherPC = (OtherPlayerControl)UnityEngine.Object.FindObjectOfType(typeof(OtherPlayerControl));
            }
            while (!(bool)this.otherPC) {
                yield return null;
                this.otherPC = (OtherPlayerControl)UnityEngine.Object.FindObjectOfType(typeof(OtherPlayerControl));
            }
            this.otherPC.ShowRemotePlayer(this.playerS.PlayerName, this.playerS.Level, this.playerS.ProID.ToString(), this.playerS.PlayerID.ToString(), this.playerS.GuildName, ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).forceValue.ToString(), ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).selectTitle, this.playerS.Maxhealth, this.playerS.Maxmana, this.playerS.PVPRank, this.playerS.instanceID, ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).playerDuelState);
            this.otherPC.ClickMe(this);
        }
        // Clicking your own main character makes the main camera target it.
        if (PlayerUtil.isMine(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID) && PlayerStatus.MainCharacter == ((Component)this).transform) {
            ((Component)Camera.main).SendMessage("SetTarget", ((Component)this).transform);
        }
    }
    
    
    /// <summary>
    /// Relies on otherPC already being set, as OnClick does, and also hands over the full
    /// playerInventory.
    /// </summary>
    public virtual void chakanMe() {
        this.otherPC.SetNewPlayer(this.playerInventory);
        this.otherPC.ShowRemotePlayer(this.playerS.PlayerName, this.playerS.Level, this.playerS.ProID.ToString(), this.playerS.PlayerID.ToString(), this.playerS.GuildName, ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).forceValue.ToString(), ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).selectTitle, this.playerS.Maxhealth, this.playerS.Maxmana, this.playerS.PVPRank, this.playerS.instanceID, ((PlayerInfoInit)this.GetComponent(typeof(PlayerInfoInit))).playerDuelState);
        this.otherPC.ZHaoXiang(((Component)this).gameObject);
    }
    
    
    public virtual void OnDoubleClick() {
        if (PlayerUtil.isMine(((PlayerStatus)this.GetComponent(typeof(PlayerStatus))).instanceID) && PlayerStatus.MainCharacter == ((Component)this).transform) {
            ((Component)UnityEngine.Camera.main).SendMessage("SetTarget", ((Component)this).transform);
        }
    }
    
    
    /// <summary>
    /// When a character other than the local main one is destroyed, any ArenaControl in the scene
    /// is notified.
    /// </summary>
    public virtual void OnDestroy() {
        if (PlayerStatus.MainCharacter != ((Component)this).transform) {
            ArenaControl arenaControl = default(ArenaControl);
            arenaControl = (ArenaControl)UnityEngine.Object.FindObjectOfType(typeof(ArenaControl));
            if ((bool)arenaControl) {
                arenaControl.DuiFangLiKai();
            }
        }
    }
    
    
    public virtual void Main() {
    }

}
