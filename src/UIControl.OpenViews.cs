/*
 * Opens, closes and lays out the game's UI panels (store, skills, training, PVP, bag, tasks,
 * trading, crafting and cooking), and takes the player out of dungeons, arenas and battlefields
 * back to a town map. Most panel openers first check canOpenViewAsTaskID. When isGo is false they
 * also play MainTweenMove before the panel appears, and that tween sets isGo back to false when it
 * ends. Each exit path sets Loading.Level to DungeonControl.ReLevel, clears PVP invites and teams
 * through InRoom, sets alljoy.DontJump and waits one frame. It then turns off
 * InRoom.isMessageQueueRunning, leaves the Photon room and loads the "Loading 1" scene. Paid
 * unlocks pass one of this object's method names to UseNewMoney, so that method runs as the
 * follow-up step.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using yuan.YuanPhoton;

public partial class UIControl : Song
{

    public virtual void PVPTeamJieSanDone()
    {
        // Clears the stored team identifier so later team checks see no PVP team.
        myTeam = string.Empty;
    }

    public virtual void ShowFuBenQR()
    {
        // Passes this object together with the names YesFuBen and NoFuBen, so the confirmation
        // dialog's two answers lead to those two methods.
        AllManage.qrStatic.ShowQueRen(gameObject, "YesFuBen", "NoFuBen", "messages008");
    }
   
    public virtual void YesFuBen()
    {
        // Sends the player's acceptance to the team; NoFuBen sends false through the same call.
        InRoom.GetInRoomInstantiate().SendTeamTeamInfo(true);
    }
	
	public virtual void NoFuBen()
    {
        InRoom.GetInRoomInstantiate().SendTeamTeamInfo(false);
    }
   

    /// <summary>
    /// Expects objs to hold the team id as an int, the map suffix as a string and the difficulty as
    /// an int, in that order, so a wrong type in any slot makes the casts throw. For example, (3,
    /// "121", 2) sets TeamID "3fuben", Level "Map121" and nandu "2".
    /// </summary>
    public virtual IEnumerator GoLinShiFuBen(object[] objs)
    {
        // 进入地下城.
        var team = (int)objs[0];
        string map = (string)objs[1];
        var nandu = (int)objs[2];
        Loading.TeamID = team + "fuben";
        Loading.Level = "Map" + map;
        Loading.nandu = nandu.ToString();
        DungeonControl.NowMapLevel = nandu;

        //记录是在主城进的地下城，还是在地下城进的其他地下城
        if (mapType == MapType.zhucheng)
            DungeonControl.ReLevel = Application.loadedLevelName;

        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();

        alljoy.DontJump = true;

        // One frame passes after DontJump and the master-client call before the message queue is
        // stopped and the room is left.
        yield return null;

        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    /// <summary>
    /// Opens a store of type tp over the main UI, creating the main UI from Resources the first
    /// time and reusing it afterwards.
    /// </summary>
    public virtual IEnumerator OpenStoreAsType(int tp)
    {
        //主界面打开特效只打开一次
        if (!objMainUI)
        {
            MainUIOn = true;

            GameObject preMainUIl = Resources.Load("Anchor - MainUI", typeof(GameObject)) as GameObject;
            objMainUI = Instantiate(preMainUIl) as GameObject;
            objMainUI.transform.parent = TransMainUI;
            objMainUI.transform.localPosition = Vector3.zero;
        }

        
        // Waits two frames after creating the main UI before objMainUI is activated.
        yield return null;
        yield return null;

        objMainUI.active = true;
        // Puts bTime one second after the current time.
        bTime = Time.time + 1;

        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 0.ToString());

        isStoreInt = tp;
        StartCoroutine(AllManage.UIALLPCStatic.show11());

        yield return null;
        MoveDaoHang1();

        invcl.QieHuanBagBaoguo();

        // Waits four frames before the store flags are set and the store tab is switched to tp, so
        // the panel started by show11 and the bag switch have frames to run first.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        isStore = true;
        invcl.isCangku = true;
        invcl.isShangdian = false;
        ObjStoreButton1.SetActiveRecursively(false);
        ObjStoreButton2.SetActiveRecursively(false);
        ObjStoreButton3.SetActiveRecursively(false);
        ObjStoreButton4.SetActiveRecursively(false);
        invcl.QieHuanStore(tp);
        invcl.isShangDianTrue(true);

        // Only index 0 is null-checked; entries 1 to 3 are moved unconditionally, so the array
        // must hold at least four transforms. Each entry keeps its y and z and gets x 0, the same
        // reset sdGuiWei performs.
        if (TransStores[0])
            TransStores[0].localPosition = new Vector3(0, TransStores[0].localPosition.y, TransStores[0].localPosition.z);
        TransStores[1].localPosition = new Vector3(0, TransStores[1].localPosition.y, TransStores[1].localPosition.z);
        TransStores[2].localPosition = new Vector3(0, TransStores[2].localPosition.y, TransStores[2].localPosition.z);
        TransStores[3].localPosition = new Vector3(0, TransStores[3].localPosition.y, TransStores[3].localPosition.z);
    }

    public virtual void returnStore()
    {
        // Moves the equipment panel to y 1000 and brings store 0 back to y 0, the opposite of what
        // CloseStore does to store 0.
        transEquep.localPosition = new Vector3(transEquep.localPosition.x, 1000, transEquep.localPosition.z);
        if (TransStores[0])
        TransStores[0].localPosition = new Vector3(TransStores[0].localPosition.x, 0, TransStores[0].localPosition.z);
    }

    public virtual void CloseStore()
    {
        if (TransStores[0])
            TransStores[0].localPosition = new Vector3(TransStores[0].localPosition.x, 1000, TransStores[0].localPosition.z);
        
        isStore = false;
        // Clears isStore before show0 runs, so code that reads the flag already sees the store as
        // closed.
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }

    public virtual void ShowTaskInfoList(MainPlayerStatus Player, MainTask task)
    {
        // Refreshes the task list from the player's status. The NPC functions button is then
        // turned off only when no NPC function is active and the button reference exists.
        TinfoList.SetNowTasklist(Player);

        if (nowNPCType == NPCFunctions.Non && NPCFunctionsButton)
            NPCFunctionsButton.SetActiveRecursively(false);
    }

    public virtual void ShowCanGetTaskInfo(MainTask task)
    {
        TinfoList.SetCanGetTaskInfo(task);
    }
    public virtual void shuchu1()
    {
    }

    public virtual void shuchu2()
    {
    }

    public virtual void XunLianMoveOn()
    {
        StartCoroutine(AllManage.UIALLPCStatic.show22());
    }

    /// <summary>
    /// Opens the consumables purchase panel. When isGo is false it first waits until mTime has
    /// passed, instead of playing the tween.
    /// </summary>
    public virtual IEnumerator StoreMoveOn()
    {
		// Any open warning dialog with an enter-close handler is closed before the panel is shown.
		if (null != PanelStatic.StaticWarnings.warningAllEnterClose)
            PanelStatic.StaticWarnings.warningAllEnterClose.Close();

        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                while (mTime > Time.time)
                    yield return null;
            // The PanelBlood prefab is instantiated only once; later calls reactivate the existing
            // object, and CloseStoreMoveOn deactivates it.
            if (ObjBuyStore == null)
            {
                GameObject preSection = Resources.Load("PanelBlood", typeof(GameObject)) as GameObject;
                ObjBuyStore = Instantiate(preSection) as GameObject;
                ObjBuyStore.transform.parent = ObjBuyStorePar;
                ObjBuyStore.transform.localPosition = Vector3.zero;
            }
            else
                ObjBuyStore.SetActive(true);

            // The buy-information request for TableRead.strPageName is wrapped in a delegate, so
            // RunOpenLoading can run it as part of its loading display.
            PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate() { InRoom.GetInRoomInstantiate().GetBuyInfor(TableRead.strPageName); });
            yield return null;
            // After one frame, the labels are rewritten only if the first result exists, the first
            // price label exists and its text differs from the first result's propPrice. Results 2
            // to 4 are read without their own null checks, and each dictionary must hold propPrice
            // and propName keys.
            if (dicGetResult1 != null && AllManage.buyStoreControl.LabelBloodNum1 && AllManage.buyStoreControl.LabelBloodNum1.text != dicGetResult1["propPrice"])
            {
                AllManage.buyStoreControl.LabelBloodNum1.text = dicGetResult1["propPrice"];
                AllManage.buyStoreControl.LabelBloodNum2.text = dicGetResult2["propPrice"];
                AllManage.buyStoreControl.LabelBloodNum3.text = dicGetResult3["propPrice"];
                AllManage.buyStoreControl.LabelBloodNum4.text = dicGetResult4["propPrice"];

                AllManage.buyStoreControl.LabelBloodName1.text = dicGetResult1["propName"];
                AllManage.buyStoreControl.LabelBloodName2.text = dicGetResult2["propName"];
                AllManage.buyStoreControl.LabelBloodName3.text = dicGetResult3["propName"];
                AllManage.buyStoreControl.LabelBloodName4.text = dicGetResult4["propName"];
            }
        }
    }

    public virtual void CloseStoreMoveOn()
    {
        if (ObjBuyStore)
            ObjBuyStore.SetActive(false);
    }

    public virtual IEnumerator SkillMoveOn()
    {
        if (canOpenViewAsTaskID())
        {
            // While isGo is true the tween is skipped, but the skill selection still opens; the
            // bag, PVP and battle openers below instead do nothing at all while isGo is true.
            if (!isGo)
                yield return StartCoroutine(MainTweenMove());
            StartCoroutine(PlayerSelectSkill());
        }
    }

    public virtual IEnumerator XunLianOverMoveOn()
    {
        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                yield return StartCoroutine(MainTweenMove());
            PlayerSelectXunLian();
        }
    }

    /// <summary>
    /// Starts the tween without waiting for it, so ShowxunLian runs at the same time as the tween.
    /// </summary>
    public virtual void XunLianOverMoveOnNew()
    {
        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                StartCoroutine(MainTweenMove());
            StartCoroutine(ShowxunLian());
        }
    }

    /// <summary>
    /// Calls PlayerSelectXunLian every second frame while isShow is true. Starting from isNum 0,
    /// the fifth pass resets isNum to 0 and clears isShow, ending the loop after five calls.
    /// </summary>
    public virtual IEnumerator ShowxunLian()
    {
        while (isShow)
        {
            PlayerSelectXunLian();
            isNum++;
            if (isNum == 5)
            {
                isShow = false;
                isNum = 0;
            }
            yield return null;
            yield return null;
        }
    }
 
    public virtual IEnumerator yingmoOverMoveOn()
    {
        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                yield return StartCoroutine(MainTweenMove());
            MoveDaoHang9();
            // After switching to navigation tab 9, the PVP control's offline-player button handler
            // runs.
            AllManage.UICLStatic.pvpcl.OffLinePlayerButton();
        }
    }

    public virtual IEnumerator StoreOpenMoveOn()
    {
        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                yield return StartCoroutine(MainTweenMove());

            // Uses the yieldTimes field to wait ten frames after the tween before tab 7 opens.
            yieldTimes = 10;
            while (yieldTimes > 0)
            {
                yieldTimes--;
                yield return null;
            }

            MoveDaoHang7();
        }
    }

    public virtual IEnumerator TaskMoveOn()
    {
        if (canOpenViewAsTaskID())
        {
            if (!isGo)
                yield return StartCoroutine(MainTweenMove());
            MoveDaoHang2();
        }
    }

    public virtual IEnumerator BagMoveOn()
    {
        // Because !isGo is part of the condition, nothing opens while a tween is marked as
        // running.
        if (canOpenViewAsTaskID() && !isGo)
        {
            yield return StartCoroutine(MainTweenMove());
            MoveDaoHang1();
        }
    }

    public virtual IEnumerator PVPMoveOn()
    {
        if (canOpenViewAsTaskID() && !isGo)
        {
            yield return StartCoroutine(MainTweenMove());
            MoveDaoHang9();
        }
    }

    public virtual IEnumerator BattleMoveOn()
    {
        if (canOpenViewAsTaskID() && !isGo)
        {
            yield return StartCoroutine(MainTweenMove());
            MoveDaoHang9();
            // Simulates a click on the battle-select button; DontRequireReceiver keeps Unity from
            // logging an error if no component handles OnClick.
            AllManage.InvclStatic.btnBattleSelect.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Returns true as soon as any one check fails: one of tasks 11, 111, 13, 24, 27, 30, 61, 62 or
    /// 504 not got, or task 11 not done. Only when all ten checks pass does it show message info747
    /// and return false, which blocks the callers above.
    /// </summary>
    public virtual bool canOpenViewAsTaskID()
    {
        if (!MainTW.MainPS.LookTaskIsGet("11") || !MainTW.MainPS.LookTaskIsGet("111") ||
            !MainTW.MainPS.LookTaskIsDone("11") || !MainTW.MainPS.LookTaskIsGet("13") ||
            !MainTW.MainPS.LookTaskIsGet("24") || !MainTW.MainPS.LookTaskIsGet("27") ||
            !MainTW.MainPS.LookTaskIsGet("30") || !MainTW.MainPS.LookTaskIsGet("61") ||
            !MainTW.MainPS.LookTaskIsGet("62") || !MainTW.MainPS.LookTaskIsGet("504"))
            return true;
        else
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info747"));
            return false;
        }
    }

    /// <summary>
    /// Returns true unless task id is both got and done. In that case it shows info747 and returns
    /// false.
    /// </summary>
    public virtual bool canOpenViewAsTaskID(string id)
    {
        if (!MainTW.MainPS.LookTaskIsGet(id) || !MainTW.MainPS.LookTaskIsDone(id))
            return true;
        else
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info747"));
            return false;
        }
    }

    public virtual void TsNotO()
    {
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info778"));
    }

    public virtual void SetMainUI(GameObject obj)
    {
        objMainUI = obj;
    }

    /// <summary>
    /// Runs only when LabelButtonStepRight sits at x 0. It switches to tab 1 and plays a close
    /// tween from 0 to 1000 with time 10. It then repositions the list, sets isGo and plays an open
    /// tween from -1000 to 0 with time 3, whose completion clears isGo again.
    /// </summary>
    public virtual IEnumerator MainTweenMove()
    {
        // The counter is captured by both update lambdas and is not reset between the tweens, so
        // the open tween's updates keep counting from where the close tween's updates stopped.
        int istimes = 0;
        Hashtable OpentHast = new Hashtable();

        OpentHast.Add("fromvalue", -1000);
        OpentHast.Add("tovalue", 0);
        OpentHast.Add("oncomplete", (UpdateMethod)((a) => { isGo = false; }));
        OpentHast.Add("onupdatetarget", gameObject);
        OpentHast.Add("onupdate", (UpdateMethod)((ss) => {  InvkoeInvoke((GameObject)ss, istimes); istimes++; }));
        OpentHast.Add("time", 3);

        Hashtable CloseHast = new Hashtable();

        CloseHast.Add("fromvalue", 0);
        CloseHast.Add("tovalue", 1000);
        CloseHast.Add("onupdatetarget", gameObject);
        CloseHast.Add("onupdate", (UpdateMethod)((ss) => {  InvkoeInvoke((GameObject)ss, istimes); istimes++; }));
        CloseHast.Add("time", 10);

        if (LabelButtonStepRight.localPosition.x == 0)
        {
            MoveDaoHang1();
            // The open tween starts only after the close tween's coroutine has finished, because
            // each one is awaited in turn.
            yield return StartCoroutine(TweenInt.Begin(CloseHast));
            parentListC.Reposition();
            isGo = true;
            yield return StartCoroutine(TweenInt.Begin(OpentHast));
 
        }
    }

    //关闭引导步骤界面
    public virtual void closeNewPlayerInfo()
    {
        // Skips null entries and entries that are already inactive.
        for (int a = 0 ; a<ParentYuan.Length;a++)
        {
            if (ParentYuan[a] != null && ParentYuan[a].active)
                ParentYuan[a].SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Runs only while boolisBag is set and clears it at the end, so repeated calls do nothing
    /// until the flag is set again.
    /// </summary>
    public virtual void reMoveGround()
    {
        if (boolisBag)
        {
            buttonJinengP.enabled = true;
            ButtonZhuP.enabled = false;
            // The skill button first gets y 0 and the main button y -1000. In a main-city map this
            // is then reversed: the main button gets y 0 and the skill button y 1000.
            ButtonJineng.localPosition = new Vector3(ButtonJineng.localPosition.x, 0, ButtonJineng.localPosition.z);

            Objshulan.SetActiveRecursively(false);
            Objdiban.SetActiveRecursively(false);
            // Sets only z: 400 for the skill button parent and 600 for the skill button.
            buttonJinengParent.localPosition = new Vector3(buttonJinengParent.localPosition.x, buttonJinengParent.localPosition.y, 400);
            ButtonJineng.localPosition = new Vector3(ButtonJineng.localPosition.x, ButtonJineng.localPosition.y, 600);

            ButtonZhu.localPosition = new Vector3(ButtonZhu.localPosition.x, -1000, ButtonZhu.localPosition.z);
            isGo = false;

            if (mapType == MapType.zhucheng)
            {
                //更变 和平区 按钮贴图
                ButtonZhuP.enabled = true;
                ButtonZhu.localPosition = new Vector3(ButtonZhu.localPosition.x, 0, ButtonZhu.localPosition.z);

                buttonJinengP.enabled = false;
                //更变 战斗区 按钮贴图
                ButtonJineng.localPosition = new Vector3(ButtonJineng.localPosition.x, 1000, ButtonJineng.localPosition.z);
            }
            boolisBag = false;
        }
    }

    public virtual void sdGuiWei()
    {
        if (TransStores[0])
        TransStores[0].localPosition = new Vector3(0, TransStores[0].localPosition.y, TransStores[0].localPosition.z);
        TransStores[1].localPosition = new Vector3(0, TransStores[1].localPosition.y, TransStores[1].localPosition.z);
        TransStores[2].localPosition = new Vector3(0, TransStores[2].localPosition.y, TransStores[2].localPosition.z);
        TransStores[3].localPosition = new Vector3(0, TransStores[3].localPosition.y, TransStores[3].localPosition.z);
    }

    /// <summary>
    /// Picks the exit path from the loaded scene name. Map200 does nothing. Map311 leaves the
    /// battlefield and goes on to the checks below. Map911 and Map912 leave at once. Map721 asks
    /// for confirmation first.
    /// </summary>
    public virtual IEnumerator returnLevel()
    {
        if (Application.loadedLevelName == "Map200")
            yield break;

        // Finds the PlayerStatus on the main character once and caches it in ps when ps is still
        // null.
        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        //如果是战场的话就离开战场
        if (Application.loadedLevelName == "Map311")
                InRoom.GetInRoomInstantiate().BattlefieldExit();
        //如果是PVP离开
        if (Application.loadedLevelName == "Map911" || Application.loadedLevelName == "Map912")
        {
            StartCoroutine(nowYesReturn());
            yield break;
        }

        //是爬塔秘境，提醒玩家会失败
        if (Application.loadedLevelName == "Map721")
        {
            // TowerReturn is called on yes and the empty NoReturn on no.
            AllManage.qrStatic.ShowQueRen(gameObject, "TowerReturn", "NoReturn", AllManage.AllMge.Loc.Get("meg0157"));
            yield break;
        }

        if (mapType == MapType.fuben)
            AllManage.isOutMainMap = true;

        // With nowmapState other than 0, the else branch leaves through nowYesReturn without the
        // dungeon-clear and reward checks.
        if (nowmapState == 0)
        {
            // An uncleared dungeon asks for confirmation and moves on to ReturnTownNoBoss; no
            // method name is given for the cancel answer. Otherwise, leaving is refused with
            // info765 when the dungeon disallows returning to town and its reward is not done.
            if (mapType == MapType.fuben && !AllManage.dungclStatic.isDungeonClear())
                AllManage.qrStatic.ShowQueRen(gameObject, "ReturnTownNoBoss", string.Empty, "info769");
            else if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
                AllManage.tsStatic.Show("info765");
            else
            {
                Loading.Level = DungeonControl.ReLevel;

                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                AllManage.UICLStatic.RemoveAllTeam();

                if (mapType == MapType.jingjichang)
                {
                    // In the arena map the named room is left and arena PVP is removed before the
                    // general temporary-team removal.
                    InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                    InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                }

                InRoom.GetInRoomInstantiate().RemoveTempTeam();

                alljoy.DontJump = true;
                yield return null;
                // On this path the room is left before the message queue is stopped, and in the
                // arena map the battlefield exit is sent after leaving.
                PhotonNetwork.LeaveRoom();

                if (mapType == MapType.jingjichang)
                    InRoom.GetInRoomInstantiate().BattlefieldExit();
                
                InRoom.isMessageQueueRunning = false;

                StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
            }
        }
        else
            StartCoroutine(nowYesReturn());
    }

    /// <summary>
    /// Starts the tower-failure coroutine and the return coroutine side by side; the return does
    /// not wait for the failure handling to finish.
    /// </summary>
    public virtual void TowerReturn()
    {
        StartCoroutine(WowerFloorlose());
        StartCoroutine(nowYesReturn());
    }

    /// <summary>
    /// Waits three frames, then repeats returnLevel's reward check, but without the dungeon-clear
    /// check that led here.
    /// </summary>
    public virtual IEnumerator ReturnTownNoBoss()
    {
        yield return null;
        yield return null;
        yield return null;

        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
       
        if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
            AllManage.tsStatic.Show("info765");
        else
        {
            Loading.Level = DungeonControl.ReLevel;

            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            InRoom.GetInRoomInstantiate().PVP1InviteRemove();
            InRoom.GetInRoomInstantiate().PVPTeamDissolve();
            AllManage.UICLStatic.RemoveAllTeam();

            if (mapType == MapType.jingjichang)
            {
                InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                InRoom.GetInRoomInstantiate().ActivityPVPRemove();
            }

            InRoom.GetInRoomInstantiate().RemoveTempTeam();

            alljoy.DontJump = true;
            yield return null;
            InRoom.isMessageQueueRunning = false;
            PhotonNetwork.LeaveRoom();

            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    public virtual void YesReturn()
    {
        //蒙克斯回返回都需要消费金币
        AllManage.AllMge.UseNewMoney(UseMoneyType.FallGemReturnTown, UnityScript.Lang.UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText), 0, string.Empty, gameObject, "realYesReturn");
    }

    /// <summary>
    /// Checks only canBackTown, not rewardIsDone, and records player behavior 42 before leaving.
    /// </summary>
    public virtual IEnumerator realYesReturn()
    {
        if (!AllManage.dungclStatic.canBackTown()) //此地下城无法返回主城提示
             AllManage.tsStatic.Show("info765");
        else
        {
            InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 42.ToString());
            AllManage.UICLStatic.RemoveAllTeam();
            Loading.Level = DungeonControl.ReLevel;
            InRoom.GetInRoomInstantiate().PVP1InviteRemove();
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            InRoom.GetInRoomInstantiate().PVPTeamDissolve();
            if (mapType == MapType.jingjichang)
            {
                InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                InRoom.GetInRoomInstantiate().ActivityPVPRemove();
            }
            alljoy.DontJump = true;
            yield return null;
            InRoom.isMessageQueueRunning = false;
            PhotonNetwork.LeaveRoom();
            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    /// <summary>
    /// Leaves with no checks at all. It is used for PVP maps, the tower and any call made when
    /// nowmapState is not 0.
    /// </summary>
    public virtual IEnumerator nowYesReturn()
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 42.ToString());
        AllManage.UICLStatic.RemoveAllTeam();
        Loading.Level = DungeonControl.ReLevel;
        InRoom.GetInRoomInstantiate().PVP1InviteRemove();
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        InRoom.GetInRoomInstantiate().PVPTeamDissolve();
        if (mapType == MapType.jingjichang)
        {
            InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
            InRoom.GetInRoomInstantiate().ActivityPVPRemove();
        }
        alljoy.DontJump = true;
        yield return null;
        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual void NoReturn()
    {
    }

    public virtual void show0()
    {
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }

    /// <summary>
    /// Copies the task, NPC dialog and PVP widget references from an AwakeSet into this
    /// controller's fields. Any field AS leaves null also ends up null here.
    /// </summary>
    public virtual void SetObj(AwakeSet AS)
    {
        TweenTask = AS.TweenTask;
        LabeltaskNPC = AS.LabeltaskNPC;
        Labeltasktitle = AS.Labeltasktitle;
        LabeltaskPlayer = AS.LabeltaskPlayer;
        TaskNCL = AS.TaskNCL;
        SpriteNPC = AS.SpriteNPC;
        LabelButtonStep = AS.LabelButtonStep;
        ShowFindWayButton = AS.ShowFindWayButton;
        NPCtaskItem = AS.NPCtaskItem;
        NPCGroup = AS.NPCGroup;
        parentTaskInfo = AS.parentTaskInfo;
        ButtonNextStep = AS.ButtonNextStep;
        rewardObj = AS.rewardObj;
        ButtonGo = AS.ButtonGo;

        LabelNPCTalk = AS.LabelNPCTalk;
        LabelNPCTalk1 = AS.LabelNPCTalk1;
        LableNPCName = AS.LableNPCName;
        LableNPCTitleName = AS.LableNPCTitleName;
        LabelNPCTouXiangName = AS.LabelNPCTouXiangName;
        NPCFunctionsButton = AS.NPCFunctionsButton;

        refOnePvp = AS.refOnePvp;
        ButtonJingJi = AS.ButtonJingJi;
        ButtonZhanChang = AS.ButtonZhanChang;
        OnePvpList = AS.OnePvpList;
        Battlefield1 = AS.Battlefield1;
        Ylist1 = AS.Ylist1;
        Ylist2 = AS.Ylist2;
        NPCPanel1 = AS.NPCPanel1;
        NPCPanel2 = AS.NPCPanel2;  
    }

    public virtual void getPlayerParameters(TransactionParameters parameters)
    {
        // Keeps the request in TP, which isJiaoYi, YesJiaoYi and NoJiaoYi read later, so TP must
        // be set before those run.
        TP = parameters;
        JiaoYi(TP.playerID);
    }

    public virtual void JiaoYi(string from)
    {
        // The from argument is not used; the info button is told to call isJiaoYi on this object.
        BFI.ShowInfoButton(gameObject,"isJiaoYi");
    }

    //询问是否接受对方的交易请求
    public virtual void isJiaoYi()
    {
        // The prompt text is the requester's name followed by the localized info282 string.
        AllManage.qrStatic.ShowQueRen1(gameObject, "YesJiaoYi", "NoJiaoYi", TP.playerName + AllManage.AllMge.Loc.Get("info282"));
    }

    public virtual void YesJiaoYi()
    {
        //接受交易请求
        BtnGameManaB.SongSendTransactionRequest(yuan.YuanPhoton.ReturnCode.OK, TP.requstType, TP.playerID, "DarkSword2", "PlayerInfo");

    }

    public virtual void NoJiaoYi()
    {
        BtnGameManaB.SongSendTransactionRequest(yuan.YuanPhoton.ReturnCode.NO, TP.requstType, TP.playerID, "DarkSword2", "PlayerInfo");
    }
  
    public virtual void beijujue(string name)
    {
        AllManage.tsStatic.Show1(name + AllManage.AllMge.Loc.Get("messages155"));
    }

    /// <summary>
    /// Opens the trade panel, waits three frames, then plays the tween in reverse before filling in
    /// the panel.
    /// </summary>
    public virtual IEnumerator ShowJiaoYi(string id)
    {
        StartCoroutine(AllManage.UIALLPCStatic.show25());
        yield return null;
        yield return null;
        yield return null;
        tween.Play(false);

        // If no incoming request set TP, a new one is built from TagetName and TagetID.
        if (TP == null)
        {
            TP = new TransactionParameters();
            TP.playerName = TagetName;
            TP.playerID = TagetID;
        }

        TransactionC.ShowJiaoYi(TP.playerName, TP.playerID, id, TagetPro);
    }

    //生产
    public virtual void produceReslist()
    {
        if (Application.loadedLevelName == "Map200")
            return;

        // The panel opens only once mTime has passed. A server switch value of "0" shows info645
        // instead, and the panel also needs canOpenViewAsTaskID("13") to return true.
        if (mTime <= Time.time)
        {
            if (InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.CloseProduceTask) == "0")
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            else if (canOpenViewAsTaskID("13"))
            {
                StartCoroutine(AllManage.UIALLPCStatic.show38());

                if (AllManage.inventoryProduceStatic)
                    AllManage.inventoryProduceStatic.resetList();
            }
        }
    }

    /// <summary>
    /// Same gate as produceReslist, but it checks task 127, has no server-switch check and opens
    /// show3 instead.
    /// </summary>
    public virtual void produceReslist1()
    {
        if (Application.loadedLevelName == "Map200")
            return;

        if (mTime <= Time.time)
        {
            if (canOpenViewAsTaskID("127"))
            {
                StartCoroutine(AllManage.UIALLPCStatic.show3());

                if (AllManage.inventoryProduceStatic)
                    AllManage.inventoryProduceStatic.resetList();
            }
        }
    }

    //开启制造功能
    public virtual void yesZhiZao()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        // Charges the zhizhao cost with zero amounts and names realyesZhiZao as the method to run
        // afterwards.
        AllManage.AllMge.UseNewMoney(UseMoneyType.zhizhao, 0, 0, string.Empty, gameObject, "realyesZhiZao");
    }

    public virtual void realyesZhiZao()
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 17.ToString());
        // Marks making as unlocked in the first row, then reopens the production panel through
        // produceReslist's usual gates.
        InventoryControl.yt.Rows[0]["isOpenMake"].YuanColumnText = "1";
        produceReslist();
    }

    //开启灵魂功能
    public virtual void kaiQiSoul()
    {
        // Opens the soul panel directly, with no map, timer or task gate.
        StartCoroutine(AllManage.UIALLPCStatic.show17());
    }

    public virtual void yesSoul()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        AllManage.AllMge.UseNewMoney(UseMoneyType.linghun, 0, 0, string.Empty, gameObject, "realyesSoul");
    }

    public virtual void realyesSoul()
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 25.ToString());
        // Sets the isOpenSoul column to "1" before the soul panel opens.
        InventoryControl.yt.Rows[0]["isOpenSoul"].YuanColumnText = "1";
        kaiQiSoul();
    }

    public virtual void kaiBaoShi() //镶嵌宝石
    {
        if (Application.loadedLevelName == "Map200")
            return;

        // Opens the inlay panel only once mTime has passed and canOpenViewAsTaskID("128") returns
        // true; kaiBaoShi1 adds a server-switch check and opens show18 instead.
        if (mTime <= Time.time)
        {
            if (canOpenViewAsTaskID("128"))
                StartCoroutine(AllManage.UIALLPCStatic.show2());
        }
    }

    public virtual void kaiBaoShi1()
    {
        if (Application.loadedLevelName == "Map200")
            return;

        if (mTime <= Time.time)
        {
            if (InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.CloseExtractJem) == "0")
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            else if (canOpenViewAsTaskID("128"))
                StartCoroutine(AllManage.UIALLPCStatic.show18());
        }
    }

    public virtual void yesBaoShi()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        AllManage.AllMge.UseNewMoney(UseMoneyType.baoshi, 0, 0, string.Empty, gameObject, "realyesBaoShi");
    }

    public virtual void realyesBaoShi()
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.Task, 14.ToString());
        // Marks inlay as unlocked, then runs kaiBaoShi, so its map, timer and task-128 checks
        // still apply.
        InventoryControl.yt.Rows[0]["isOpenInlay"].YuanColumnText = "1";

        kaiBaoShi();
    }

    //烹饪
    public virtual IEnumerator cookReslist()
    {
        // A server switch value of "0" ends the coroutine after showing info645, before the
        // cooking panel is opened.
        if (InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.CloseCookboxTask) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            yield break;
        }

        StartCoroutine(AllManage.UIALLPCStatic.show5());

        // cookCLStatic is checked before the three-frame wait; only when it already exists is
        // ReLoadFish called after those frames.
        if (AllManage.cookCLStatic)
        {
            yield return null;
            yield return null;
            yield return null;
            AllManage.cookCLStatic.ReLoadFish();
        }
    }

    /// <summary>
    /// 开启烹饪任务
    /// </summary>
    public virtual void yesCook()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        // Charges the openCook cost with zero amounts and names realyesCook as the method to run
        // afterwards.
        AllManage.AllMge.UseNewMoney(UseMoneyType.openCook, 0, 0, string.Empty, gameObject, "realyesCook");
    }

}
