/*
 * Coroutine state machines on UIControl that run the main-UI tween before one of the owner's
 * MoveDaoHang methods, toggle the bag panel, take the player back to town from dungeon and arena
 * maps, and open the trade, cooking and duel-count actions. Each Generator stores its owning
 * UIControl and gives it to a new Enumerator. That Enumerator's MoveNext switches on _state: the
 * default branch is the first step, state 1 means finished, and other states resume after a yield.
 * Yield and YieldDefault record the next state, and a branch ends a run by calling YieldDefault(1)
 * and returning false. The routines share the owner's fields (isGo, mTime, ps, objMainUI and
 * others) and static managers reached through AllManage and InRoom.
 */
using UnityEngine;
using System.Collections;

public partial class UIControl : Song
{
    internal sealed partial class TaskMoveOnGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        [System.Serializable]
        internal sealed class TaskMoveOnEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// The UIControl whose fields, methods and StartCoroutine_Auto every step of this
            /// enumerator uses; the constructor sets it once.
            /// </summary>
            internal UIControl owner;

            public TaskMoveOnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Finishes in one step or two. If canOpenViewAsTaskID fails, nothing moves. If isGo is
            /// false, the tween runs first and MoveDaoHang2 follows when it ends. If isGo is
            /// already true, MoveDaoHang2 runs at once in the first step.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // State 1 is the finished state, so a MoveNext after the run has ended only
                    // reports the end.
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        if (!owner.canOpenViewAsTaskID())
                        {
                            YieldDefault(1);
                            return false;
                        }
                        if (!owner.isGo)
                        {
                            // The Coroutine returned by StartCoroutine_Auto is yielded, so a Unity
                            // coroutine runner resumes this enumerator in state 2 only after
                            // MainTweenMove has completed.
                            return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
                        }
                        break;
                }
                owner.MoveDaoHang2();
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Each GetEnumerator call builds a new enumerator that starts in its default branch, so one
    /// generator object can be run again from the start.
    /// </summary>
    [System.Serializable]
    internal sealed class BagMoveOnGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UIControl owner;

        public BagMoveOnGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new UIControl.BagMoveOnGenerator.BagMoveOnEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class BagMoveOnEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public BagMoveOnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Unlike the task routine, MoveDaoHang1 runs only after the tween. If the view is
            /// blocked or isGo is already true, the run ends without moving anything.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only when the tween coroutine has finished.
                        owner.MoveDaoHang1();
                        break;
                    default:
                        if (owner.canOpenViewAsTaskID() && !owner.isGo)
                        {
                            return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
                        }
                        break;
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed class PvpMoveOnGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UIControl owner;

        public PvpMoveOnGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new UIControl.PvpMoveOnGenerator.PvpMoveOnEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class PvpMoveOnEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public PvpMoveOnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Same gate and tween wait as the bag routine, but it ends with MoveDaoHang9.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.MoveDaoHang9();
                        break;
                    default:
                        if (owner.canOpenViewAsTaskID() && !owner.isGo)
                        {
                            return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
                        }
                        break;
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed class BattleMoveOnGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UIControl owner;

        public BattleMoveOnGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new UIControl.BattleMoveOnGenerator.BattleMoveOnEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class BattleMoveOnEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public BattleMoveOnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Same gate as the PvP routine. After MoveDaoHang9 it also sends OnClick to the battle
            /// select button.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.MoveDaoHang9();
                        // DontRequireReceiver stops Unity from logging an error when no component
                        // on that button handles OnClick.
                        AllManage.InvclStatic.btnBattleSelect.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        break;
                    default:
                        if (owner.canOpenViewAsTaskID() && !owner.isGo)
                        {
                            return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
                        }
                        break;
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Opens the bag when the owner's isGo is false and closes it when isGo is true, so successive
    /// runs alternate. Only these runs flip isGo here.
    /// </summary>
    [System.Serializable]
    internal sealed class ToggleBagGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public ToggleBagGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.ToggleBagGenerator.ToggleBagEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class ToggleBagEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public ToggleBagEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// States: default runs Begin, 2 polls again for the player-info transform, 3 waits one
            /// extra frame, 4 applies the open or close layout, and 5 (open path only) marks the
            /// bag as open one frame later. If TransPlayerInfo[1] is still null on the first frame
            /// and set on the second, the run passes through default, 2, 3, 4 and then 5.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return WaitForPlayerInfo();
                    case 3:
                        return YieldDefault(4);
                    case 4:
                        return ToggleBag();
                    case 5:
                        // Runs one frame after the open layout, so isGo becomes true only here.
                        // The 0.4 s cooldown set in state 4 still stops a new Begin during that
                        // frame.
                        owner.MoveDaoHang8();
                        owner.isGo = true;
                        owner.boolisBag = true;
                        owner.invcl.QieHuanBagBaoguo();
                        ResetStores();
                        YieldDefault(1);
                        return false;
                    default:
                        return Begin();
                }
            }

            /// <summary>
            /// Returns false without recording a state when Map200 is loaded or the cooldown has
            /// not passed. With mTime at 10.4, a call at Time.time 10.2 is ignored and a call at
            /// 10.4 goes on. Dungeon (fuben) and arena (jingjichang) maps show tip info772 instead.
            /// </summary>
            private bool Begin()
            {
                if (UnityEngine.Application.loadedLevelName == "Map200" || !(owner.mTime <= Time.time))
                {
                    return false;
                }
                if (UIControl.mapType == MapType.fuben || UIControl.mapType == MapType.jingjichang)
                {
                    AllManage.tsStatic.Show("info772");
                    return false;
                }
                // isShow is set before the view check, so it stays true even when
                // canOpenViewAsTaskID then ends the run.
                owner.isShow = true;
                if (!owner.canOpenViewAsTaskID())
                {
                    YieldDefault(1);
                    return false;
                }
                // Unity's bool test also treats a destroyed object as missing. In that case the
                // Anchor - MainUI prefab is loaded from Resources again and placed under
                // TransMainUI at its local origin.
                if (!owner.objMainUI)
                {
                    owner.MainUIOn = true;
                    GameObject mainUIPrefab = (GameObject)Resources.Load("Anchor - MainUI", typeof(GameObject));
                    owner.objMainUI = (GameObject)Object.Instantiate(mainUIPrefab);
                    owner.objMainUI.transform.parent = owner.TransMainUI;
                    owner.objMainUI.transform.localPosition = Vector3.zero;
                }
                return WaitForPlayerInfo();
            }

            /// <summary>
            /// Yields null, which a Unity coroutine resumes on the next frame, and comes back
            /// through state 2 until TransPlayerInfo[1] is set. There is no frame limit, so the run
            /// keeps waiting for as long as that slot stays null.
            /// </summary>
            private bool WaitForPlayerInfo()
            {
                if (owner.TransPlayerInfo[1] == null)
                {
                    return YieldDefault(2);
                }
                return YieldDefault(3);
            }

            /// <summary>
            /// Both paths first hide ZhuangBei and push TransPlayerInfo[1] to local y 3000. Both
            /// also set mTime to Time.time plus 0.4, which Begin uses as its cooldown.
            /// </summary>
            private bool ToggleBag()
            {
                AllManage.qrStatic.ZhuangBei.SetActiveRecursively(false);
                SetLocalY(owner.TransPlayerInfo[1], 3000);
                // Open path. In a zhucheng map both button groups are disabled and moved out to y
                // -1000 and y 1000. On other maps the skill button stays enabled at y 0.
                if (!owner.isGo)
                {
                    owner.objMainUI.active = true;
                    owner.objMainUI.transform.localPosition = Vector3.zero;
                    owner.mTime = Time.time + 0.4f;
                    if (UIControl.mapType == MapType.zhucheng)
                    {
                        owner.ButtonZhuP.enabled = false;
                        SetLocalY(owner.ButtonZhu, -1000);
                        owner.buttonJinengP.enabled = false;
                        SetLocalY(owner.ButtonJineng, 1000);
                    }
                    else
                    {
                        owner.buttonJinengP.enabled = true;
                        SetLocalY(owner.ButtonJineng, 0);
                    }
                    // The Bag panel coroutine is started but not awaited, so the activations and z
                    // positions below are applied in the same frame.
                    owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.showThisPanel("Bag"));
                    owner.Objshulan.SetActiveRecursively(true);
                    owner.Objdiban.SetActiveRecursively(true);
                    SetLocalZ(owner.ButtonJineng, 400);
                    SetLocalZ(owner.buttonJinengParent, -500);
                    // The open path continues in state 5 on the next frame. The close path below
                    // finishes in this frame.
                    return YieldDefault(5);
                }
                // Close path. The defaults set here (skill button on at y 0, main button off at y
                // -1000) are reversed straight after for zhucheng maps. Clearing isGo makes the
                // next run open the bag again.
                owner.mTime = Time.time + 0.4f;
                owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
                owner.buttonJinengP.enabled = true;
                owner.ButtonZhuP.enabled = false;
                SetLocalY(owner.ButtonJineng, 0);
                owner.Objshulan.SetActiveRecursively(false);
                owner.Objdiban.SetActiveRecursively(false);
                SetLocalZ(owner.buttonJinengParent, 400);
                SetLocalZ(owner.ButtonJineng, 600);
                SetLocalY(owner.ButtonZhu, -1000);
                owner.isGo = false;
                if (UIControl.mapType == MapType.zhucheng)
                {
                    owner.ButtonZhuP.enabled = true;
                    SetLocalY(owner.ButtonZhu, 0);
                    owner.buttonJinengP.enabled = false;
                    SetLocalY(owner.ButtonJineng, 1000);
                }
                // Closing also shuts the new player info view and hides TeamObj before the store
                // transforms are reset.
                owner.closeNewPlayerInfo();
                owner.TeamObj.SetActiveRecursively(false);
                ResetStores();
                YieldDefault(1);
                return false;
            }

            /// <summary>
            /// Index 0 is moved by world x to PosStores[0], and only if that transform exists.
            /// Indices 1 to 3 are set to local x 0 with no existence check, so they must be
            /// assigned. The warehouse transform goes to local y 1000 only when its manager exists.
            /// </summary>
            private void ResetStores()
            {
                if (owner.TransStores[0])
                {
                    Vector3 position = owner.TransStores[0].position;
                    position.x = owner.PosStores[0];
                    owner.TransStores[0].position = position;
                }
                SetLocalX(owner.TransStores[1], 0);
                SetLocalX(owner.TransStores[2], 0);
                SetLocalX(owner.TransStores[3], 0);
                if (AllManage.invCangKuStatic)
                {
                    SetLocalY(AllManage.invCangKuStatic.transCangku, 1000);
                }
            }

            /// <summary>
            /// Transform.localPosition returns a copy of the Vector3 struct. These helpers change
            /// one component on a local copy and write it back, because assigning to
            /// localPosition.x directly does not compile in C#.
            /// </summary>
            private static void SetLocalX(Transform target, float x)
            {
                Vector3 position = target.localPosition;
                position.x = x;
                target.localPosition = position;
            }

            private static void SetLocalY(Transform target, float y)
            {
                Vector3 position = target.localPosition;
                position.y = y;
                target.localPosition = position;
            }

            private static void SetLocalZ(Transform target, float z)
            {
                Vector3 position = target.localPosition;
                position.z = z;
                target.localPosition = position;
            }
        }
    }

    /// <summary>
    /// Return-to-town request that routes by the loaded scene and the map state. Some maps hand off
    /// to nowYesReturn or a confirmation dialog, and some cases are refused with a tip. Every other
    /// case clears PvP and team state and loads the Loading 1 scene.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnLevelGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public ReturnLevelGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.ReturnLevelGenerator.ReturnLevelEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class ReturnLevelEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public ReturnLevelEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// The default branch holds all checks and the teardown, in order. State 2 runs one
            /// frame later and only leaves the room and starts the scene load.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Leaves the Photon room, exits the battlefield on arena maps and sets
                        // InRoom.isMessageQueueRunning to false before starting the Loading 1
                        // load, which is not awaited.
                        PhotonNetwork.LeaveRoom();
                        if (UIControl.mapType == MapType.jingjichang)
                        {
                            InRoom.GetInRoomInstantiate().BattlefieldExit();
                        }
                        InRoom.isMessageQueueRunning = false;
                        owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                        YieldDefault(1);
                        return false;
                }
                // Map200 ignores the request before any state is touched.
                if (UnityEngine.Application.loadedLevelName == "Map200")
                {
                    return false;
                }
                // Caches the main character's PlayerStatus on the owner when it is not yet set and
                // a main character exists.
                if (owner.ps == null && (bool)PlayerStatus.MainCharacter)
                {
                    owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
                }
                // Map311 exits the battlefield here but still goes on through the checks below.
                if (UnityEngine.Application.loadedLevelName == "Map311")
                {
                    InRoom.GetInRoomInstantiate().BattlefieldExit();
                }
                // Map911 and Map912 leave through the owner's nowYesReturn, which is started
                // without being awaited, and this run ends.
                if (UnityEngine.Application.loadedLevelName == "Map911" || UnityEngine.Application.loadedLevelName == "Map912")
                {
                    owner.StartCoroutine_Auto(owner.nowYesReturn());
                    return false;
                }
                // Map721 only asks for confirmation, passing the owner's GameObject, the names
                // TowerReturn and NoReturn, and the localized text meg0157. The run ends without
                // leaving the map.
                if (UnityEngine.Application.loadedLevelName == "Map721")
                {
                    AllManage.qrStatic.ShowQueRen(owner.gameObject, "TowerReturn", "NoReturn", AllManage.AllMge.Loc.Get("meg0157"));
                    return false;
                }
                // Set for every fuben map before the later checks, so it stays set even when those
                // checks refuse the return.
                if (UIControl.mapType == MapType.fuben)
                {
                    AllManage.isOutMainMap = true;
                }
                // Any nonzero nowmapState takes the nowYesReturn path instead of the standard
                // teardown.
                if (owner.nowmapState != 0)
                {
                    owner.StartCoroutine_Auto(owner.nowYesReturn());
                    YieldDefault(1);
                    return false;
                }
                // A fuben whose dungeon is not cleared asks for confirmation with ReturnTownNoBoss
                // and text info769 instead of leaving.
                if (UIControl.mapType == MapType.fuben && !AllManage.dungclStatic.isDungeonClear())
                {
                    AllManage.qrStatic.ShowQueRen(owner.gameObject, "ReturnTownNoBoss", string.Empty, "info769");
                    YieldDefault(1);
                    return false;
                }
                // Refused with tip info765 only when canBackTown and rewardIsDone are both false.
                // Either one being true allows the return.
                if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
                {
                    AllManage.tsStatic.Show("info765");
                    YieldDefault(1);
                    return false;
                }
                // Loading.Level takes the dungeon's return level before the Loading 1 scene loads.
                // Before leaving, the code resets the Photon master client, PvP invites, PvP team,
                // all teams and the temporary team. Arena maps also leave the current named room.
                Loading.Level = DungeonControl.ReLevel;
                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                AllManage.UICLStatic.RemoveAllTeam();
                if (UIControl.mapType == MapType.jingjichang)
                {
                    InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                    InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                }
                InRoom.GetInRoomInstantiate().RemoveTempTeam();
                alljoy.DontJump = true;
                // Yields one frame as state 2. The Photon room is left, and the scene load
                // started, only on the next MoveNext.
                return YieldDefault(2);
            }
        }
    }

    /// <summary>
    /// Same teardown as the standard return, without the scene and map routing. It waits three
    /// frames first and checks only canBackTown and rewardIsDone.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnTownNoBossGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public ReturnTownNoBossGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.ReturnTownNoBossGenerator.ReturnTownNoBossEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class ReturnTownNoBossEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public ReturnTownNoBossEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// The default branch, state 2 and state 3 each yield one frame, so the checks in state
            /// 4 run on the fourth MoveNext. After the teardown, state 5 clears the message-queue
            /// flag, leaves the Photon room and loads Loading 1.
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
                        if (owner.ps == null && (bool)PlayerStatus.MainCharacter)
                        {
                            owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
                        }
                        if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
                        {
                            AllManage.tsStatic.Show("info765");
                            YieldDefault(1);
                            return false;
                        }
                        Loading.Level = DungeonControl.ReLevel;
                        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                        InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                        InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                        AllManage.UICLStatic.RemoveAllTeam();
                        if (UIControl.mapType == MapType.jingjichang)
                        {
                            InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                            InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                        }
                        InRoom.GetInRoomInstantiate().RemoveTempTeam();
                        alljoy.DontJump = true;
                        return YieldDefault(5);
                    case 5:
                        InRoom.isMessageQueueRunning = false;
                        PhotonNetwork.LeaveRoom();
                        owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                        YieldDefault(1);
                        return false;
                }
                // First step: it checks nothing yet and only yields into state 2.
                return YieldDefault(2);
            }
        }
    }

    /// <summary>
    /// Return that needs only canBackTown. It does not check rewardIsDone, does not remove the
    /// temporary team, and calls SetSetPlayerBehavior before the teardown.
    /// </summary>
    [System.Serializable]
    internal sealed class PaidReturnGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public PaidReturnGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.PaidReturnGenerator.PaidReturnEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class PaidReturnEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public PaidReturnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        InRoom.isMessageQueueRunning = false;
                        PhotonNetwork.LeaveRoom();
                        owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                        YieldDefault(1);
                        return false;
                }
                if (!AllManage.dungclStatic.canBackTown())
                {
                    AllManage.tsStatic.Show("info765");
                    YieldDefault(1);
                    return false;
                }
                // Behavior type 20 with the string 42, since parseInt(42).ToString() produces
                // "42". Team removal and Loading.Level come before the Photon and PvP calls here.
                InRoom.GetInRoomInstantiate().SetSetPlayerBehavior((yuan.YuanPhoton.PlayerBehaviorType)20, UnityScript.Lang.UnityBuiltins.parseInt(42).ToString());
                AllManage.UICLStatic.RemoveAllTeam();
                Loading.Level = DungeonControl.ReLevel;
                InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                if (UIControl.mapType == MapType.jingjichang)
                {
                    InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                    InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                }
                alljoy.DontJump = true;
                // As in the other returns, the room is left and Loading 1 loaded one frame later,
                // in state 2.
                return YieldDefault(2);
            }
        }
    }

    /// <summary>
    /// Same sequence as the paid return with no canBackTown check. Every run makes the behavior
    /// call, clears the teams, and leaves the room one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class ForcedReturnGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public ForcedReturnGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.ForcedReturnGenerator.ForcedReturnEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class ForcedReturnEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public ForcedReturnEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        InRoom.isMessageQueueRunning = false;
                        PhotonNetwork.LeaveRoom();
                        owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                        YieldDefault(1);
                        return false;
                }
                InRoom.GetInRoomInstantiate().SetSetPlayerBehavior((yuan.YuanPhoton.PlayerBehaviorType)20, UnityScript.Lang.UnityBuiltins.parseInt(42).ToString());
                AllManage.UICLStatic.RemoveAllTeam();
                Loading.Level = DungeonControl.ReLevel;
                InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                if (UIControl.mapType == MapType.jingjichang)
                {
                    InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                    InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                }
                alljoy.DontJump = true;
                return YieldDefault(2);
            }
        }
    }

    [System.Serializable]
    internal sealed class ShowTradeGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// Passed through unchanged to ShowJiaoYi as its third argument.
        /// </summary>
        internal string id;

        internal UIControl owner;

        public ShowTradeGenerator(string id, UIControl self_) : base()
        {
            this.id = id;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.ShowTradeGenerator.ShowTradeEnumerator(id, owner);
        }

        [System.Serializable]
        internal sealed class ShowTradeEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal string id;

            internal UIControl owner;

            public ShowTradeEnumerator(string id, UIControl self_) : base()
            {
                this.id = id;
                owner = self_;
            }

            /// <summary>
            /// Starts the owner's show25 coroutine without awaiting it, then yields one frame in
            /// each of the default branch and states 2 and 3. The trade view opens in state 4, on
            /// the fourth MoveNext.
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
                        ((UITweener)owner.tween).Play(false);
                        // TP is built from TagetName and TagetID only when it is missing. An
                        // existing TP keeps its earlier name and ID, and those are what ShowJiaoYi
                        // receives.
                        if (owner.TP == null)
                        {
                            owner.TP = new TransactionParameters();
                            owner.TP.playerName = owner.TagetName;
                            owner.TP.playerID = owner.TagetID;
                        }
                        owner.TransactionC.ShowJiaoYi(owner.TP.playerName, owner.TP.playerID, id, owner.TagetPro);
                        YieldDefault(1);
                        return false;
                }
                owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show25());
                return YieldDefault(2);
            }
        }
    }

    [System.Serializable]
    internal sealed class OpenCookingGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public OpenCookingGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.OpenCookingGenerator.OpenCookingEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class OpenCookingEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public OpenCookingEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Three one-frame waits, in the default branch and states 2 and 3, come before
            /// ReLoadFish in state 4.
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
                        AllManage.cookCLStatic.ReLoadFish();
                        YieldDefault(1);
                        return false;
                }
                // Server switch for benefit type 46. The string 0 stops the run with localized tip
                // info645 before any panel coroutine starts.
                if (InRoom.GetInRoomInstantiate().GetServerSwitchString((yuan.YuanPhoton.BenefitsType)46) == "0")
                {
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
                    return false;
                }
                // show5 is started before the cooking manager is checked, so it still runs when
                // the run then ends because cookCLStatic is missing.
                owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show5());
                if (!AllManage.cookCLStatic)
                {
                    YieldDefault(1);
                    return false;
                }
                return YieldDefault(2);
            }
        }
    }

    [System.Serializable]
    internal sealed class ResetDuelCountGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal UIControl owner;

        public ResetDuelCountGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new UIControl.ResetDuelCountGenerator.ResetDuelCountEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class ResetDuelCountEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal UIControl owner;

            public ResetDuelCountEnumerator(UIControl self_) : base()
            {
                owner = self_;
            }

            /// <summary>
            /// Typed for WaitForSeconds because its only wait is the one-second delay before the
            /// closing tip.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        AllManage.tsStatic.Show("tips091");
                        YieldDefault(1);
                        return false;
                }
                // The double negation means the run stops with localized tip messages162 when
                // PvPYingmoTimes in the first row of InventoryControl.yt is exactly the string 0.
                if (!(InventoryControl.yt.Rows[0]["PvPYingmoTimes"].YuanColumnText != "0"))
                {
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages162"));
                    YieldDefault(1);
                    return false;
                }
                // Calls SetSetPlayerBehavior with type 20 and the string 23, then sets the owner's
                // pvpNum to 0 and writes 0 into the pvp1Num column.
                InRoom.GetInRoomInstantiate().SetSetPlayerBehavior((yuan.YuanPhoton.PlayerBehaviorType)20, UnityScript.Lang.UnityBuiltins.parseInt(23).ToString());
                // owner.ps is used without a null check. Unlike the return routines, this one does
                // not fill it, so it must already be set.
                owner.ps.pvpNum = 0;
                InventoryControl.yt.Rows[0]["pvp1Num"].YuanColumnText = 0.ToString();
                // Waits one second as state 2, then shows tip tips091 and finishes.
                return Yield(2, new WaitForSeconds(1f));
            }
        }
    }

    [System.Serializable]
    internal sealed partial class EnterDuelGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal UIControl owner;

        public EnterDuelGenerator(UIControl self_) : base()
        {
            owner = self_;
        }

        /// <summary>
        /// Each call builds a new EnterDuelEnumerator in its first state, bound to the same owner.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new UIControl.EnterDuelGenerator.EnterDuelEnumerator(owner);
        }
    }
}
