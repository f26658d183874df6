/*
 * Runs several inventory-screen steps for InventoryControl as coroutine state machines spread over
 * frames: switching to the first equipment tab, finding and then wearing a suggested piece of
 * gear, adding ride items from pet data, and adding soul or digest items. Each enumerator keeps
 * its place in `_state`; the first call to MoveNext runs the default branch, returning
 * `YieldDefault(n)` pauses one frame and resumes at case n, and case 1 ends the coroutine.
 * SuggestEquip writes the `showCanEquepThisItem*` fields and raises the flag; WearSuggested reads
 * those fields, equips the item and lowers the flag again. The soul and digest routines both write
 * the shared `useInvSoul` field.
 */
using System.Collections;
using static AllManage;
using static AllResources;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using yuan;
using Object = UnityEngine.Object;

public partial class InventoryControl : Song
{
    internal sealed partial class EquipTabGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// Enumerator for the tab switch: it places the two tab panels and their sprites in the
        /// first step, then turns `randCam` off for one frame and back on before calling
        /// QieHuanBagBaoguo.
        /// </summary>
        [System.Serializable]
        internal sealed class EquipTabEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal int firstTabY;

            /// <summary>
            /// Vector3 is a struct, so y is changed on this copy and the copy is written back to
            /// localPosition.
            /// </summary>
            internal Vector3 firstTabPosition;

            internal int secondTabY;

            internal Vector3 secondTabPosition;

            /// <summary>
            /// Inventory component whose tabs, camera and bag methods this enumerator drives.
            /// </summary>
            internal InventoryControl owner;

            public EquipTabEnumerator(InventoryControl self_)
            {
                owner = self_;
            }

            /// <summary>
            /// Runs over three frames: the default branch sets up the tabs, case 2 disables the
            /// camera, and case 3 re-enables it and finishes.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // State 1 means the routine has already finished, so MoveNext keeps reporting
                    // the end.
                    case 1:
                        return false;
                    case 2:
                        // The camera stays disabled for exactly one frame between cases 2 and 3.
                        owner.randCam.enabled = false;
                        return YieldDefault(3);
                    case 3:
                        // Turns the camera back on before QieHuanBagBaoguo runs, then marks the
                        // routine finished in the same call.
                        owner.randCam.enabled = true;
                        owner.QieHuanBagBaoguo();
                        YieldDefault(1);
                        return false;
                    default:
                        // Puts panel 0 at y = 0 and panel 1 at y = 1000, so only panel 0 sits at
                        // the origin row; the sprite names below mark tab 0 as selected.
                        firstTabY = 0;
                        firstTabPosition = owner.TransQieHuanEquep[0].localPosition;
                        firstTabPosition.y = firstTabY;
                        owner.TransQieHuanEquep[0].localPosition = firstTabPosition;
                        secondTabY = 1000;
                        secondTabPosition = owner.TransQieHuanEquep[1].localPosition;
                        secondTabPosition.y = secondTabY;
                        owner.TransQieHuanEquep[1].localPosition = secondTabPosition;
                        ((UISprite)owner.SpriteQieHuanEquep[0]).spriteName = "UIB_Tab_A";
                        ((UISprite)owner.SpriteQieHuanEquep[1]).spriteName = "UIB_Tab_N";
                        // BagGuiWei runs with the camera enabled before the first one-frame pause.
                        owner.BagGuiWei();
                        owner.randCam.enabled = true;
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Wraps WearSuggestedEnumerator so that each call to GetEnumerator starts a new run for the
    /// same owner.
    /// </summary>
    [System.Serializable]
    internal sealed class WearSuggestedGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal InventoryControl owner;

        public WearSuggestedGenerator(InventoryControl self_)
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new InventoryControl.WearSuggestedGenerator.WearSuggestedEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class WearSuggestedEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal InventoryControl owner;

            public WearSuggestedEnumerator(InventoryControl self_)
            {
                owner = self_;
            }

            /// <summary>
            /// Equips `showCanEquepThisItemInv` into `showCanEquepThisItemEqu`; if that slot is
            /// occupied this happens in the first call, and if it is empty it happens one frame
            /// later, after the bag is refreshed.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // Resumes one frame after DesBagItem and rebuilds the bag view before falling
                    // through to the shared equip tail.
                    case 2:
                        {
                            owner.UpdateBagItem();
                            owner.ReInitItem1();
                            break;
                        }
                    default:
                        {
                            // The equip slot already holds an item, so the bag slot is flagged for
                            // a swap and the tail runs in this same call.
                            if (!RuntimeServices.EqualityOperator(owner.showCanEquepThisItemEqu.inv, null))
                            {
                                ItMoveStatic.SetJiaoHuan(owner.showCanEquepThisItembag);
                            }
                            else
                            {
                                // The slot is empty, so the item is removed from the bag first and
                                // the routine waits one frame.
                                owner.DesBagItem(owner.showCanEquepThisItemInv);
                                return YieldDefault(2);
                            }

                            break;
                        }
                }

                // Shared tail for both branches; it allows swapping on the slot before
                // RealSetZHuangbei receives the item.
                owner.showCanEquepThisItemEqu.canJiaoHuan = true;
                owner.showCanEquepThisItemEqu.RealSetZHuangbei(owner.showCanEquepThisItemInv);
                // Lowering the flag lets SuggestEquip search for another suggestion the next time
                // it runs.
                owner.showCanEquepThisItem = false;
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Wraps SuggestEquipEnumerator; it yields Coroutine values so that Unity waits for InsMainUI
    /// to finish before the search runs.
    /// </summary>
    [System.Serializable]
    internal sealed class SuggestEquipGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal InventoryControl owner;

        public SuggestEquipGenerator(InventoryControl self_)
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new InventoryControl.SuggestEquipGenerator.SuggestEquipEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class SuggestEquipEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Loop counters and the success flag are fields, because the state machine keeps its
            /// locals here.
            /// </summary>
            internal int bagIndex;

            internal int equipIndex;

            internal bool equipped;

            internal InventoryControl owner;

            public SuggestEquipEnumerator(InventoryControl self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // Runs after InsMainUI has completed; it searches only when no suggestion is
                    // already showing.
                    case 2:
                        {
                            bagIndex = 0;
                            equipIndex = 0;
                            equipped = false;
                            if (!owner.showCanEquepThisItem)
                            {
                                bagIndex = 0;
                                for (; bagIndex < owner.BagIt.Length; bagIndex++)
                                {
                                    // Bag slots with no item, or with a slotType of 12 or more,
                                    // are never offered.
                                    if (RuntimeServices.EqualityOperator(owner.BagIt[bagIndex].inv, null) ||
                                        (int)owner.BagIt[bagIndex].inv.slotType >= 12) continue;
                                    equipIndex = 0;
                                    for (; equipIndex < owner.EquipIt.Length; equipIndex++)
                                    {
                                        // After one successful OtherZhuangBeiAuto, every remaining
                                        // pair is skipped, so a run makes at most one suggestion.
                                        if (equipped) continue;
                                        // Equip slot 1 is always skipped. An occupied slot is
                                        // passed over unless the bag item's ATzongfen is strictly
                                        // higher and its slotType matches: 120 against 100 moves
                                        // on to the attempt, while 100 against 100 is skipped. An
                                        // empty slot goes straight to OtherZhuangBeiAuto.
                                        if (!RuntimeServices.EqualityOperator(owner.EquipIt[equipIndex].inv, null) &&
                                            ((Object)owner.EquipIt[equipIndex] == (Object)null ||
                                             owner.BagIt[bagIndex].inv.ATzongfen <= owner.EquipIt[equipIndex].inv.ATzongfen ||
                                             owner.BagIt[bagIndex].inv.slotType != owner.EquipIt[equipIndex].inv.slotType) ||
                                            equipIndex == 1) continue;
                                        // OtherZhuangBeiAuto decides whether this pairing counts;
                                        // a false result moves on to the next equip slot.
                                        equipped = owner.EquipIt[equipIndex].OtherZhuangBeiAuto(owner.BagIt[bagIndex].inv);
                                        if (!equipped) continue;
                                        // The Unity object test is true only while the info window
                                        // object exists; the message is sent without requiring a
                                        // receiver.
                                        if ((bool)(Object)owner.eqInfoObj)
                                            owner.eqInfoObj.SendMessage("InfoClose", SendMessageOptions.DontRequireReceiver);
                                        // Records the slot, bag cell and item that WearSuggested
                                        // later reads, then raises the flag that blocks further
                                        // searches.
                                        owner.showCanEquepThisItemEqu = owner.EquipIt[equipIndex];
                                        owner.showCanEquepThisItembag = owner.BagIt[bagIndex];
                                        owner.showCanEquepThisItemInv = owner.BagIt[bagIndex].inv;
                                        owner.showCanEquepThisItem = true;
                                        // YesOpenshowCanEquep is started without waiting, and the
                                        // loop continues in the same frame.
                                        owner.StartCoroutine_Auto(owner.YesOpenshowCanEquep());
                                    }
                                }
                            }

                            YieldDefault(1);
                            return false;
                        }
                    default:
                        // First step: starts InsMainUI and yields its Coroutine, so case 2 runs
                        // only after it finishes.
                        return Yield(2, owner.StartCoroutine_Auto(owner.InsMainUI()));
                }
            }
        }
    }

    /// <summary>
    /// Wraps AddRideItemEnumerator, passing on the item id to look up in the pet rows.
    /// </summary>
    [System.Serializable]
    internal sealed class AddRideItemGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal string id;

        internal InventoryControl owner;

        public AddRideItemGenerator(string id, InventoryControl self_)
        {
            this.id = id;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new InventoryControl.AddRideItemGenerator.AddRideItemEnumerator(id, owner);
        }

        [System.Serializable]
        internal sealed class AddRideItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Current pet row during the scan; it is a field so the state machine can keep it.
            /// </summary>
            internal yuan.YuanMemoryDB.YuanRow row;

            internal ItemRide itemRide;

            internal GameObject rideObject;

            /// <summary>
            /// Enumerator over `PlayerPet.Rows`, also used by UnityRuntimeServices.Update to write
            /// the row back.
            /// </summary>
            internal IEnumerator rows;

            internal int rideZ;

            internal Vector3 ridePosition;

            internal string id;

            internal InventoryControl owner;

            public AddRideItemEnumerator(string id, InventoryControl self_)
            {
                this.id = id;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        {
                            // Runs one frame after the ride objects were parented, so the grid
                            // repositions with all of them present.
                            owner.RideGrid.repositionNow = true;
                            YieldDefault(1);
                            return false;
                        }
                    default:
                        {
                            // Without a ride grid, the routine ends at once and creates nothing.
                            if (!(bool)(Object)owner.RideGrid) return false;

                            rows = UnityRuntimeServices.GetEnumerator(InventoryControl.PlayerPet.Rows);
                            while (rows.MoveNext())
                            {
                                object current = rows.Current;
                                // Rows that are not already YuanRow are converted through the Boo
                                // runtime before the cast.
                                if (!(current is yuan.YuanMemoryDB.YuanRow))
                                {
                                    current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
                                }

                                row = (yuan.YuanMemoryDB.YuanRow)current;
                                // Ids of four characters or fewer never match. Every row whose
                                // ItemID equals the id gets its own ride object, so duplicate rows
                                // produce duplicate entries.
                                if (id.Length > 4 && row["ItemID"].YuanColumnText == id)
                                {
                                    itemRide = null;
                                    // The new ride object is parented under the grid with its
                                    // local z set to 0, keeping its x and y.
                                    rideObject = (GameObject)Object.Instantiate(owner.RidePre);
                                    rideObject.transform.parent = owner.RideGrid.transform;
                                    rideZ = 0;
                                    ridePosition = rideObject.transform.localPosition;
                                    ridePosition.z = rideZ;
                                    rideObject.transform.localPosition = ridePosition;
                                    itemRide = (ItemRide)rideObject.GetComponent(typeof(ItemRide));
                                    // Fills the ride entry from the row's ItemID, Name, ItemInfo
                                    // and MyLevel columns and passes the owner along.
                                    itemRide.AddRideObj(row["ItemID"].YuanColumnText, row["Name"].YuanColumnText,
                                        row["ItemInfo"].YuanColumnText,
                                        row["MyLevel"].YuanColumnText, owner);
                                    // Writes the current row back through the enumerator, then
                                    // records the new object in the owner's ride list.
                                    UnityRuntimeServices.Update(rows, row);
                                    owner.AddNewRideInArray(rideObject);
                                }
                            }

                            // Waits one frame after the scan before asking the grid to reposition.
                            return YieldDefault(2);
                        }
                }
            }
        }
    }

    /// <summary>
    /// Wraps AddSoulItemEnumerator, passing on the item id to resolve.
    /// </summary>
    [System.Serializable]
    internal sealed class AddSoulItemGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal string id;

        internal InventoryControl owner;

        public AddSoulItemGenerator(string ID, InventoryControl self_)
        {
            id = ID;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new InventoryControl.AddSoulItemGenerator.AddSoulItemEnumerator(id, owner);
        }

        [System.Serializable]
        internal sealed class AddSoulItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal string id;

            internal InventoryControl owner;

            public AddSoulItemEnumerator(string ID, InventoryControl self_)
            {
                id = ID;
                owner = self_;
            }

            /// <summary>
            /// When isSoul17 is false, it calls showSoul17 and then yields four frames (states 2,
            /// 3, 4 and 5) before adding the item; otherwise it adds the item during the first
            /// call.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return YieldDefault(3);
                    case 3:
                        return YieldDefault(4);
                    case 4:
                        return YieldDefault(5);
                    case 5:
                        break;
                    default:
                        {
                            if (!UIALLPCStatic.isSoul17())
                            {
                                UIALLPCStatic.showSoul17();
                                return YieldDefault(2);
                            }

                            break;
                        }
                }

                // Builds a fresh InventoryItem, fills it from the id through GetItemInfo, and
                // hands the result to the soul bag. The result is stored in the shared
                // `useInvSoul` field.
                owner.useInvSoul = new InventoryItem();
                owner.useInvSoul = InvmakerStatic.GetItemInfo(id, owner.useInvSoul);
                SoulCLStatic.AddBagSoulItem(owner.useInvSoul);
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Wraps AddDigestItemEnumerator, which follows the same steps as the soul routine.
    /// </summary>
    [System.Serializable]
    internal sealed class AddDigestItemGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal string id;

        internal InventoryControl owner;

        public AddDigestItemGenerator(string ID, InventoryControl self_)
        {
            id = ID;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new InventoryControl.AddDigestItemGenerator.AddDigestItemEnumerator(id, owner);
        }

        [System.Serializable]
        internal sealed class AddDigestItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal string id;

            internal InventoryControl owner;

            public AddDigestItemEnumerator(string ID, InventoryControl self_)
            {
                id = ID;
                owner = self_;
            }

            /// <summary>
            /// Uses the same four-frame wait after showSoul17 as the soul routine when isSoul17 is
            /// false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return YieldDefault(3);
                    case 3:
                        return YieldDefault(4);
                    case 4:
                        return YieldDefault(5);
                    case 5:
                        break;
                    default:
                        {
                            if (!UIALLPCStatic.isSoul17())
                            {
                                UIALLPCStatic.showSoul17();
                                return YieldDefault(2);
                            }

                            break;
                        }
                }

                // Same item build as the soul routine, but the item goes to AddBagDigestItem; it
                // also overwrites the shared `useInvSoul` field.
                owner.useInvSoul = new InventoryItem();
                owner.useInvSoul = InvmakerStatic.GetItemInfo(id, owner.useInvSoul);
                SoulCLStatic.AddBagDigestItem(owner.useInvSoul);
                YieldDefault(1);
                return false;
            }
        }
    }
}
