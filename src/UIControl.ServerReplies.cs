/*
 * Handles the client side of server replies and a few menu buttons for the main UI controller.
 * Most methods forward a reply to another controller, the main character or a UI object, usually
 * through SendMessage with DontRequireReceiver. Several buttons first read a server switch string
 * and show a localized notice instead of opening when it is "0". State shared across calls
 * includes the panel toggle flags, boolShowPVPInfo (armed by the request, consumed by the reply),
 * StrID (set by ReturnTipsNoPower, read by UseDaoju), the cached nowNPCs array and the lazily
 * created objSection. The activity-join coroutines pause Photon messaging, leave the room and load
 * a loading scene.
 */
using System;
using UnityEngine;
using yuan.YuanPhoton;

public partial class UIControl : Song
{
    /// <summary>
    /// Shows details panel 0 and hides panel 1 by moving them along local y (0 is visible, 3000 is
    /// off-screen) rather than deactivating them. It also plays the background effect and sets
    /// boolPlayerInfoDetails to false, the opposite of PlayerInfoDetailsOff.
    /// </summary>
    public virtual void PlayerInfoDetailsOn()
    {
        this.ObjBackGroundPar.Play();
        this.boolPlayerInfoDetails = false;
        // Vector3 is a struct, so its y is changed on a copy and the copy is assigned back;
        // setting localPosition.y directly would not compile.
        Vector3 localPosition = this.TransPlayerDetails[0].localPosition;
        localPosition.y = 0f;
        this.TransPlayerDetails[0].localPosition = localPosition;
        Vector3 vector32 = this.TransPlayerDetails[1].localPosition;
        vector32.y = 3000f;
        this.TransPlayerDetails[1].localPosition = vector32;
        this.SpritePlayerDetailsButton.spriteName = "UIH_Minor_Button_N";
    }

    /// <summary>
    /// Mirror of PlayerInfoDetailsOn: stops the background effect, moves panel 0 to y=3000 and
    /// panel 1 to y=0, and sets the flag to true.
    /// </summary>
    public virtual void PlayerInfoDetailsOff()
    {
        this.ObjBackGroundPar.Stop();
        this.boolPlayerInfoDetails = true;
        Vector3 localPosition = this.TransPlayerDetails[0].localPosition;
        localPosition.y = 3000f;
        this.TransPlayerDetails[0].localPosition = localPosition;
        Vector3 vector32 = this.TransPlayerDetails[1].localPosition;
        vector32.y = 0f;
        this.TransPlayerDetails[1].localPosition = vector32;
        this.SpritePlayerDetailsButton.spriteName = "UIH_Minor_Button_A";
    }

    /// <summary>
    /// Toggles between the two ride panels after the server switch check. A false flag calls
    /// PlayerInfoRideOff, which sets it true, so the next call takes PlayerInfoRideOn and sets it
    /// back to false.
    /// </summary>
    public virtual void ChangePlayerInfoRide()
    {
        if (InRoom.GetInRoomInstantiate().GetServerSwitchString((BenefitsType)42) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            return;
        }
        if (!this.boolPlayerInfoRide)
        {
            this.PlayerInfoRideOff();
            return;
        }
        this.PlayerInfoRideOn();
    }

    public virtual void PlayerInfoRideOn()
    {
        this.boolPlayerInfoRide = false;
        Vector3 localPosition = this.TransPlayerRide[0].localPosition;
        localPosition.y = 0f;
        this.TransPlayerRide[0].localPosition = localPosition;
        Vector3 vector32 = this.TransPlayerRide[1].localPosition;
        vector32.y = 3000f;
        this.TransPlayerRide[1].localPosition = vector32;
        this.SpritePlayerRideButton.spriteName = "UIH_Minor_Button_N";
    }

    /// <summary>
    /// Besides swapping the panels, asks invcl to reset its grid. With DontRequireReceiver the
    /// message is dropped if no receiver has ResetGridPanel.
    /// </summary>
    public virtual void PlayerInfoRideOff()
    {
        this.boolPlayerInfoRide = true;
        Vector3 localPosition = this.TransPlayerRide[0].localPosition;
        localPosition.y = 3000f;
        this.TransPlayerRide[0].localPosition = localPosition;
        Vector3 vector32 = this.TransPlayerRide[1].localPosition;
        vector32.y = 0f;
        this.TransPlayerRide[1].localPosition = vector32;
        PanelStatic.StaticBtnGameManager.invcl.SendMessage("ResetGridPanel", SendMessageOptions.DontRequireReceiver);
        this.SpritePlayerRideButton.spriteName = "UIH_Minor_Button_A";
    }

    /// <summary>
    /// Opens the view only if every gate passes in order: level name, the mTime and bTime
    /// timestamps (it returns while either is still later than Time.time), server switch 45 and the
    /// task check for "13".
    /// </summary>
    public virtual void showBuild()
    {
        if (Application.loadedLevelName == "Map200")
        {
            return;
        }
        if (this.mTime > Time.time)
        {
            return;
        }
        if (Application.loadedLevelName == "Map200")
        {
            return;
        }
        if (this.bTime > Time.time)
        {
            return;
        }
        if (InRoom.GetInRoomInstantiate().GetServerSwitchString((BenefitsType)45) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            return;
        }
        if (this.canOpenViewAsTaskID("13"))
        {
            this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show2());
        }
    }

    /// <summary>
    /// Same gate pattern as showProduct: switch 30 must not be "0" before the panel coroutine
    /// starts.
    /// </summary>
    public virtual void showHole()
    {
        if (InRoom.GetInRoomInstantiate().GetServerSwitchString((BenefitsType)30) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            return;
        }
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show18());
    }

    public virtual void showProduct()
    {
        if (InRoom.GetInRoomInstantiate().GetServerSwitchString((BenefitsType)29) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
            return;
        }
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show3());
    }

    public virtual void OtherShowTask()
    {
        this.TinfoList.showInfo();
    }

    public virtual void OtherShowActivity()
    {
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show8());
    }

    /// <summary>
    /// StartCoroutine_Auto runs the coroutine up to its first yield before returning, so SetParent
    /// runs after that first part of show20.
    /// </summary>
    public virtual void OtherShowDuel()
    {
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show20());
        this.pvpcl.SetParent(this.OtherShowDuelParent1, this.OtherShowDuelParent2, this.OtherShowDuelParent3);
    }

    public virtual void OtherShowOffLinePlayer()
    {
        this.OtherObjPVP.SendMessage("Select4", SendMessageOptions.DontRequireReceiver);
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show29());
    }

    /// <summary>
    /// Arms boolShowPVPInfo so that RetrunShowPVPInfo shows the next battlefield info reply.
    /// </summary>
    public virtual void ButtonShowPVPInfo()
    {
        InRoom.GetInRoomInstantiate().BattlefieldInfo();
        this.boolShowPVPInfo = true;
    }

    /// <summary>
    /// Forwards the reply only while the flag is armed and then clears it, so a reply with no
    /// matching request, or a second one, is ignored. If areCLStatic is missing, the reply is
    /// dropped and the flag stays armed.
    /// </summary>
    public virtual void RetrunShowPVPInfo(object[] objs)
    {
        if (AllManage.areCLStatic && this.boolShowPVPInfo)
        {
            this.boolShowPVPInfo = false;
            this.StartCoroutine_Auto(AllManage.areCLStatic.RetrunShowPVPInfo(objs));
        }
    }

    /// <summary>
    /// The Unity object truth test is false for both null and destroyed controllers, so replies
    /// that arrive while the arena controller is absent are discarded here and in the similar
    /// handlers below.
    /// </summary>
    public virtual void ReturnShowPVPWin(object[] objs)
    {
        if (AllManage.areCLStatic)
        {
            AllManage.areCLStatic.ReturnSHowPVPWin(objs);
        }
    }

    public virtual void ReturnBattlefieldScoreInfo(object[] objs)
    {
        if (AllManage.areCLStatic)
        {
            AllManage.areCLStatic.ReturnBattlefieldScoreInfo(objs);
        }
    }

    /// <summary>
    /// Always passes the result to the build controller, but refreshes its list only when the
    /// result is true.
    /// </summary>
    public virtual void ReturnEquepmentBuild(bool @bool)
    {
        if (EquepmentBuildControl.me)
        {
            EquepmentBuildControl.me.SendMessage("ReturnDoDaZao", @bool, SendMessageOptions.DontRequireReceiver);
            if (@bool)
            {
                EquepmentBuildControl.me.SendMessage("RefreshList", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual void ReturnEquepmentBuildRefresh()
    {
        if (EquepmentBuildControl.me)
        {
            EquepmentBuildControl.me.SendMessage("RefreshList", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ReturnEquepmentHole()
    {
        if (EquepmentPunchControl.me)
        {
            EquepmentPunchControl.me.SendMessage("RefreshList", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ReturnEquepmentProdece()
    {
        if (InventoryProduceControl.me)
        {
            InventoryProduceControl.me.SendMessage("RefreshList", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ReturnTraining(int[] its)
    {
        if (XunLianControl.me)
        {
            XunLianControl.me.SendMessage("returnSetTextAsColor", its, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ReturnTrainingSave()
    {
        if (XunLianControl.me)
        {
            XunLianControl.me.SendMessage("returnSave", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ReturnPVPBossHP(int[] hps)
    {
        if (AllManage.areCLStatic)
        {
            AllManage.areCLStatic.ReturnPVPBossHP(hps);
        }
    }

    /// <summary>
    /// Caches the scene's BattlefieldCityItem on first use, and again after the cached one is
    /// destroyed, so later HP updates skip the scene search. If none exists, the HP value is
    /// discarded.
    /// </summary>
    public virtual void ReturnActivityBoosHP(int hp)
    {
        if (!this.ActivityBoos)
        {
            this.ActivityBoos = (BattlefieldCityItem)UnityEngine.Object.FindObjectOfType(typeof(BattlefieldCityItem));
        }
        if (this.ActivityBoos)
        {
            this.ActivityBoos.SetServerBossHP(hp);
        }
    }

    public virtual void ReturnActivityBossResult()
    {
    }

    /// <summary>
    /// Forwards to the storage controller's handler of the same kind; the "9" and "3" variants
    /// differ only in which handler receives the strings.
    /// </summary>
    public virtual void retrunGetStoreList9(string[] strs)
    {
        if (AllManage.invCangKuStatic)
        {
            AllManage.invCangKuStatic.returnGetStoreList9(strs);
        }
    }

    public virtual void returnGetStoreList3(string[] strs)
    {
        if (AllManage.invCangKuStatic)
        {
            AllManage.invCangKuStatic.returnGetStoreList3(strs);
        }
    }

    /// <summary>
    /// Uses PlayerStatus.MainCharacter without a null check, so this reply assumes the main
    /// character exists.
    /// </summary>
    public virtual void retrunReturnAddExperienceF(int e)
    {
        PlayerStatus.MainCharacter.gameObject.SendMessage("ReturnAddExperienceF", e, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void retrunReturnUpDateLevelF(string[] strs)
    {
        PlayerStatus.MainCharacter.gameObject.SendMessage("ReturnUpDateLevelF", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Copies this controller's STitem reference onto the skill controller; SkillObjREtrun does the
    /// same for the four skim fields.
    /// </summary>
    public virtual void SkillRetrun()
    {
        AllManage.SkillCLStatic.STitem = this.STitem;
    }

    public virtual void SkillObjREtrun()
    {
        AllManage.SkillObjDet.skim1 = this.skim1;
        AllManage.SkillObjDet.skim2 = this.skim2;
        AllManage.SkillObjDet.skim3 = this.skim3;
        AllManage.SkillObjDet.skim4 = this.skim4;
    }

    public virtual void retrunDoneCard(object[] objs)
    {
        this.StartCoroutine_Auto(AllManage.dungclStatic.returnDoneCard(objs));
    }

    public virtual void retrunOpenCard(string id)
    {
        AllManage.CardCLStatic.RealOpenCard(id);
    }

    public virtual void retrunPVPCard(object[] objs)
    {
        AllManage.areCLStatic.returnDuelCard(objs);
    }

    public virtual void ReturnPVPisFall(int pvpStone)
    {
        AllManage.areCLStatic.ReturnPVPisFall(pvpStone);
    }

    /// <summary>
    /// Always notifies secObj first, then branches on mtwStatic.stepValue. For StepZero and StepOne
    /// the task id and stepIsServer are written before the step method is called, so that method
    /// sees them. StepTutorials forwards to the main character, and any other value does nothing
    /// more.
    /// </summary>
    public virtual void returnTaskComplet(string taskid)
    {
        this.secObj.SendMessage("SectionTask", taskid, SendMessageOptions.DontRequireReceiver);
        if (AllManage.mtwStatic.stepValue == "StepZero")
        {
            this.MainTW.serverNowTaskID = taskid;
            this.MainTW.stepIsServer = true;
            AllManage.mtwStatic.InTaskInfoStep();
        }
        else if (AllManage.mtwStatic.stepValue == "StepOne")
        {
            this.MainTW.serverNowTaskID = taskid;
            this.MainTW.stepIsServer = true;
            AllManage.mtwStatic.InTaskInfoStep1();
        }
        else if (AllManage.mtwStatic.stepValue == "StepTutorials")
        {
            PlayerStatus.MainCharacter.SendMessage("returnTaskComplet", taskid, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// This is an iterator, so it does nothing unless started as a coroutine. isWayAddTask is set
    /// now and checked again after the wait, so clearing it during the half second cancels the
    /// automatic FindWay.
    /// </summary>
    public virtual System.Collections.IEnumerator returnAddNewTask(string taskid)
    {
        this.isWayAddTask = true;
        AllManage.UICLStatic.isOpenNpcTalk = false;
        if (AllManage.mtwStatic.stepValue == "StepZero")
        {
            this.MainTW.serverNowTaskID = taskid;
            this.MainTW.stepIsServer = true;
            AllManage.mtwStatic.InTaskInfoStep();
        }
        else if (AllManage.mtwStatic.stepValue == "StepOne")
        {
            this.MainTW.serverNowTaskID = taskid;
            this.MainTW.stepIsServer = true;
            AllManage.mtwStatic.InTaskInfoStep1();
        }
        // FindWay is deferred by 0.5 s of scaled time after the task step update, and only runs if
        // the tutorial flag isGen is false at that point.
        yield return new WaitForSeconds(0.5f);
        if (!AllManage.jiaochengCLStatic.isGen && this.isWayAddTask)
        {
            AllManage.taskILStatic.FindWay();
        }
    }

    /// <summary>
    /// Unlike returnAddNewTask, pathfinding here is not gated: after the 0.5 s wait it always opens
    /// the show0 panel and calls FindWay.
    /// </summary>
    public virtual System.Collections.IEnumerator returnAddActivitiesTask(string taskid)
    {
        AllManage.mtwStatic.AddActivitiesTask(taskid);
        yield return new WaitForSeconds(0.5f);
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
        AllManage.taskILStatic.FindWay();
    }

    public virtual void returnActivitiesTaskComplet(string taskid)
    {
        PlayerStatus.MainCharacter.SendMessage("returnTaskComplet", taskid, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void returnTaskGiveUpAsID(string taskid)
    {
        PlayerStatus.MainCharacter.SendMessage("returnTaskGiveUpAsID", taskid, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void returnTaskAddNumsAsID(string taskid)
    {
        PlayerStatus.MainCharacter.SendMessage("returnTaskAddNumsAsID", taskid, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// These four handlers pass the reply to AllMge unchanged.
    /// </summary>
    public virtual void ReturnUseMoney(UseMoneyType type)
    {
        AllManage.AllMge.ReturnUseMoney(type);
    }

    public virtual void ReturnUseTips(object[] objs)
    {
        AllManage.AllMge.ReturnUseTips(objs);
    }

    public virtual void ReturnCostPower(CostPowerType type)
    {
        AllManage.AllMge.ReturnCostPower(type);
    }

    public virtual void ReturnTipsPower(object[] objs)
    {
        AllManage.AllMge.ReturnTipsPower(objs);
    }

    /// <summary>
    /// Reads the Item column of the first inventory row, splits it on ';', and skips empty pieces.
    /// An entry whose first three characters match "884" is stored in StrID. For example, "88412;"
    /// splits into "88412" and "", so StrID becomes "88412". The method names passed to ShowQueRen
    /// are the same as UseDaoju and UseShangdian below.
    /// </summary>
    public virtual void ReturnTipsNoPower()
    {
        bool flag = false;
        string columnText = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
        char[] chrArray = new char[] { ';' };
        string[] strArrays = columnText.Split(chrArray);
        for (int i = 0; i < (int)strArrays.Length; i++)
        {
            if (strArrays[i] != string.Empty && strArrays[i].Substring(0, 3).Equals("884"))
            {
                this.StrID = strArrays[i];
                flag = true;
                AllManage.qrStatic.ShowQueRen(base.gameObject, "UseDaoju", string.Empty, "info1119");
            }
            if (!flag)
            {
                AllManage.qrStatic.ShowQueRen(base.gameObject, "UseShangdian", string.Empty, "info1120");
            }
        }
    }

    /// <summary>
    /// Uses StrID as set by ReturnTipsNoPower, so it depends on that method having found an entry.
    /// </summary>
    public virtual void UseDaoju()
    {
        AllManage.InvclStatic.UseDaojuAsID(this.StrID);
    }

    public virtual void UseShangdian()
    {
        this.StartCoroutine_Auto(AllManage.UICLStatic.StoreOpenMoveOn());
    }

    /// <summary>
    /// Pauses Photon message dispatch so no network messages are handled during the scene change.
    /// It then sets the target level, for example "12" gives "Map12", and records the current level
    /// in DungeonControl.ReLevel only in the main city map type.
    /// </summary>
    public virtual System.Collections.IEnumerator ReturnActivityJoinSuccess(string mapID)
    {
        PhotonNetwork.isMessageQueueRunning = false;
        Loading.Level = string.Concat("Map", mapID);
        Loading.nandu = "1";
        if (mapType == MapType.zhucheng)
        {
            DungeonControl.ReLevel = Application.loadedLevelName;
        }
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        // DontJump is set again after each of two frame yields, so it stays true on the frames
        // before the room is left.
        alljoy.DontJump = true;
        yield return null;
        alljoy.DontJump = true;
        yield return null;
        // Message handling stays off both in InRoom and in PhotonNetwork until LeaveRoom is called
        // and the "Loading 1" scene load begins.
        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    /// <summary>
    /// Overload for object-array replies: objs[0] is converted to a string map id, and objs[1] is
    /// unboxed into the static mapInstanceID. The rest matches the string overload step for step.
    /// </summary>
    public virtual System.Collections.IEnumerator ReturnActivityJoinSuccess(object[] objs)
    {
        object mapObj = objs[0];
        if (!(mapObj is string))
        {
            mapObj = Boo.Lang.Runtime.RuntimeServices.Coerce(mapObj, typeof(string));
        }
        string mapID = (string)mapObj;
        UIControl.mapInstanceID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(objs[1]);
        PhotonNetwork.isMessageQueueRunning = false;
        Loading.Level = string.Concat("Map", mapID);
        Loading.nandu = "1";
        if (UIControl.mapType == MapType.zhucheng)
        {
            DungeonControl.ReLevel = Application.loadedLevelName;
        }
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        alljoy.DontJump = true;
        yield return null;
        alljoy.DontJump = true;
        yield return null;
        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual void ReturnEquipmentResolve(bool @bool)
    {
        if (AllManage.equipBreakCL)
        {
            this.StartCoroutine_Auto(AllManage.equipBreakCL.ReturnDoDaZao(@bool));
        }
    }

    public virtual void ReturnSellAll()
    {
        if (AllManage.equipBreakCL)
        {
            AllManage.equipBreakCL.RefreshList();
        }
    }

    /// <summary>
    /// Clicks the NPC nearest to the main character. The NPC list is searched for only when the
    /// cache is null or empty. The scan keeps the smallest distance below 99999; for distances 12,
    /// 5 and 30 it picks index 1. If none is below the threshold, index 0 is used.
    /// </summary>
    public virtual void OneNPCTalk()
    {
        float single = 99999f;
        int num = 0;
        if (this.nowNPCs == null || (int)this.nowNPCs.Length == 0)
        {
            this.nowNPCs = (npcAI[])UnityEngine.Object.FindObjectsOfType(typeof(npcAI));
        }
        for (int i = 0; i < (int)this.nowNPCs.Length; i++)
        {
            if ((this.nowNPCs[i].transform.position - PlayerStatus.MainCharacter.transform.position).magnitude < single)
            {
                single = (this.nowNPCs[i].transform.position - PlayerStatus.MainCharacter.transform.position).magnitude;
                num = i;
            }
        }
        // An empty search result leaves nowNPCs empty, so nothing is clicked.
        if (this.nowNPCs != null && (int)this.nowNPCs.Length != 0 && (int)this.nowNPCs.Length > num)
        {
            this.StartCoroutine_Auto(this.nowNPCs[num].OnClick());
        }
    }

    /// <summary>
    /// Same nearest-NPC search as OneNPCTalk, but it only moves the NPC panel on and sets
    /// isOpenNpcTalk when that NPC's FindOtherCanShow returns true.
    /// </summary>
    public virtual void OneNPCTalkNoClick()
    {
        float single = 99999f;
        int num = 0;
        if (this.nowNPCs == null || (int)this.nowNPCs.Length == 0)
        {
            this.nowNPCs = (npcAI[])UnityEngine.Object.FindObjectsOfType(typeof(npcAI));
        }
        for (int i = 0; i < (int)this.nowNPCs.Length; i++)
        {
            if ((this.nowNPCs[i].transform.position - PlayerStatus.MainCharacter.transform.position).magnitude < single)
            {
                single = (this.nowNPCs[i].transform.position - PlayerStatus.MainCharacter.transform.position).magnitude;
                num = i;
            }
        }
        if (this.nowNPCs != null && (int)this.nowNPCs.Length != 0 && (int)this.nowNPCs.Length > num && this.nowNPCs[num].FindOtherCanShow())
        {
            this.nowNPCs[num].NpcMoveOn();
            this.isOpenNpcTalk = true;
        }
    }

    public virtual void ShowTaskInfoList()
    {
        this.TinfoList.showInfo();
    }

    /// <summary>
    /// ints[0] and ints[1] are two signed changes, each with its own unit text. Positive values use
    /// the info554 prefix, negative ones info552 with the absolute value, and zero produces no
    /// message. For example, [-150, 0] sends "&lt;info552&gt; 150 &lt;info335&gt;" to charB, and
    /// also to listBar[0] and listBar[4] when listBar[0] exists.
    /// </summary>
    public virtual void CharBarTextMoney(int[] ints)
    {
        int num = 0;
        int num1 = 0;
        string empty = string.Empty;
        string str = string.Empty;
        num = ints[0];
        num1 = ints[1];
        if (num > 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info554"), num, AllManage.AllMge.Loc.Get("info335"));
        }
        else if (num < 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info552"), Mathf.Abs(num), AllManage.AllMge.Loc.Get("info335"));
        }
        if (empty != string.Empty)
        {
            this.charB.SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
            if (PanelStatic.StaticSendManager.listBar[0])
            {
                PanelStatic.StaticSendManager.listBar[0].SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
                PanelStatic.StaticSendManager.listBar[4].SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (num1 > 0)
        {
            str = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info554"), num1, AllManage.AllMge.Loc.Get("messages053"));
        }
        else if (num1 < 0)
        {
            str = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info552"), Mathf.Abs(num1), AllManage.AllMge.Loc.Get("messages053"));
        }
        // The second message goes out only when listBar[0] exists, and in that case charB gets it
        // as well.
        if (str != string.Empty && PanelStatic.StaticSendManager.listBar[0])
        {
            this.charB.SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
            PanelStatic.StaticSendManager.listBar[0].SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
            PanelStatic.StaticSendManager.listBar[4].SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Same flow as CharBarTextMoney, with info1064 and info1065 as the unit texts.
    /// </summary>
    public virtual void CharBarTextStone(int[] ints)
    {
        int num = 0;
        int num1 = 0;
        string empty = string.Empty;
        string str = string.Empty;
        num = ints[0];
        num1 = ints[1];
        if (num > 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info554"), num, AllManage.AllMge.Loc.Get("info1064"));
        }
        else if (num < 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info552"), Mathf.Abs(num), AllManage.AllMge.Loc.Get("info1064"));
        }
        if (empty != string.Empty)
        {
            this.charB.SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
            if (PanelStatic.StaticSendManager.listBar[0])
            {
                PanelStatic.StaticSendManager.listBar[0].SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
                PanelStatic.StaticSendManager.listBar[4].SendMessage("AddText", empty, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (num1 > 0)
        {
            str = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info554"), num1, AllManage.AllMge.Loc.Get("info1065"));
        }
        else if (num1 < 0)
        {
            str = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info552"), Mathf.Abs(num1), AllManage.AllMge.Loc.Get("info1065"));
        }
        if (str != string.Empty && PanelStatic.StaticSendManager.listBar[0])
        {
            this.charB.SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
            PanelStatic.StaticSendManager.listBar[0].SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
            PanelStatic.StaticSendManager.listBar[4].SendMessage("AddText", str, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// A single value shown as red text through tsStatic; a value of zero shows nothing.
    /// </summary>
    public virtual void CharBarTextPower(int ints)
    {
        int num = 0;
        string empty = string.Empty;
        string str = string.Empty;
        num = ints;
        if (num > 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info552"), num, AllManage.AllMge.Loc.Get("meg0119"));
        }
        else if (num < 0)
        {
            empty = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info554"), Mathf.Abs(num), AllManage.AllMge.Loc.Get("meg0119"));
        }
        if (empty != string.Empty)
        {
            AllManage.tsStatic.ShowRed1(empty);
        }
    }

    /// <summary>
    /// Each of the four entries is coerced to a string dictionary when it is not already one, kept
    /// in a static field, and its propPrice and propName fill the matching pair of store labels. If
    /// either key is missing, the dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public virtual void ReturnPayGameRole(object[] objs)
    {
        object obj = objs[0];
        if (!(obj is System.Collections.Generic.Dictionary<string, string>))
        {
            obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, string>));
        }
        UIControl.dicGetResult1 = (System.Collections.Generic.Dictionary<string, string>)obj;
        object obj2 = objs[1];
        if (!(obj2 is System.Collections.Generic.Dictionary<string, string>))
        {
            obj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(System.Collections.Generic.Dictionary<string, string>));
        }
        UIControl.dicGetResult2 = (System.Collections.Generic.Dictionary<string, string>)obj2;
        object obj3 = objs[2];
        if (!(obj3 is System.Collections.Generic.Dictionary<string, string>))
        {
            obj3 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj3, typeof(System.Collections.Generic.Dictionary<string, string>));
        }
        UIControl.dicGetResult3 = (System.Collections.Generic.Dictionary<string, string>)obj3;
        object obj4 = objs[3];
        if (!(obj4 is System.Collections.Generic.Dictionary<string, string>))
        {
            obj4 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj4, typeof(System.Collections.Generic.Dictionary<string, string>));
        }
        UIControl.dicGetResult4 = (System.Collections.Generic.Dictionary<string, string>)obj4;
        AllManage.buyStoreControl.LabelBloodNum1.text = UIControl.dicGetResult1["propPrice"];
        AllManage.buyStoreControl.LabelBloodNum2.text = UIControl.dicGetResult2["propPrice"];
        AllManage.buyStoreControl.LabelBloodNum3.text = UIControl.dicGetResult3["propPrice"];
        AllManage.buyStoreControl.LabelBloodNum4.text = UIControl.dicGetResult4["propPrice"];
        AllManage.buyStoreControl.LabelBloodName1.text = UIControl.dicGetResult1["propName"];
        AllManage.buyStoreControl.LabelBloodName2.text = UIControl.dicGetResult2["propName"];
        AllManage.buyStoreControl.LabelBloodName3.text = UIControl.dicGetResult3["propName"];
        AllManage.buyStoreControl.LabelBloodName4.text = UIControl.dicGetResult4["propName"];
    }

    public virtual void setTDPurchase(object[] objs)
    {
        int num = 0;
        UseMoneyType useMoneyType = 0;
        num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(objs[0]);
        useMoneyType = (UseMoneyType)objs[1];
    }

    /// <summary>
    /// Declares a duel win only when the exit label differs from this client's team label and the
    /// arena type is juedou.
    /// </summary>
    public virtual void BattlefieldNotifyExit(string battlefieldLabel)
    {
        if (AllManage.areCLStatic != null && UIControl.myTeamInfo != battlefieldLabel && ArenaControl.areType == ArenaType.juedou)
        {
            AllManage.areCLStatic.JueDouWin(true);
        }
    }

    public virtual void ShowInvite()
    {
        AllManage.UIALLPCStatic.show34();
    }

    public virtual void ShowSectionTip()
    {
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show41());
    }

    /// <summary>
    /// The first call loads the section tips prefab from Resources, creates it under parentSection
    /// and zeroes its local position. Later calls only reactivate the existing object.
    /// </summary>
    public virtual void show41()
    {
        if (this.objSection == null)
        {
            GameObject gameObject = (GameObject)Resources.Load("Anchor - Section-tips", typeof(GameObject));
            this.objSection = (GameObject)UnityEngine.Object.Instantiate(gameObject);
            this.objSection.transform.parent = this.parentSection;
            this.objSection.transform.localPosition = Vector3.zero;
            return;
        }
        this.objSection.SetActive(true);
    }

    /// <summary>
    /// Relies on objSection having been created by show41 first. After hiding it, the jump button
    /// is re-enabled, and the two named maps each start their own follow-up.
    /// </summary>
    public virtual void SectionClose()
    {
        this.objSection.SetActive(false);
        if (this.BtnJumpNext)
        {
            this.BtnJumpNext.SetActiveRecursively(true);
        }
        if (Application.loadedLevelName == "Map111")
        {
            this.talkControl.SetActivePanel();
        }
        if (Application.loadedLevelName == "Map200")
        {
            this.StartCoroutine_Auto(AllManage.camStoryStatic.StartStory());
        }
    }

    /// <summary>
    /// Does nothing in the main city. Elsewhere it starts nowYesReturn, sets the static isPGetOutOf
    /// and tells the server.
    /// </summary>
    public virtual void PGetOutOf()
    {
        if (UIControl.mapType != MapType.zhucheng)
        {
            this.StartCoroutine_Auto(this.nowYesReturn());
            UIControl.isPGetOutOf = true;
            InRoom.GetInRoomInstantiate().CZPGetOutOf();
        }
    }

    public virtual void TeamHeadNextLoad()
    {
        if (UIControl.mapType == MapType.fuben)
        {
            this.StartCoroutine_Auto(AllManage.dungclStatic.TeamHeadNextLoad());
        }
    }

    public virtual void SDKSongLoadOut()
    {
        AllResources.ar.SongLoadOut();
    }

    /// <summary>
    /// Bottom is visible only when the map type is zhucheng.
    /// </summary>
    public virtual void ShowBoom()
    {
        if (UIControl.mapType == MapType.zhucheng)
        {
            this.Bottom.SetActive(true);
        }
        else
        {
            this.Bottom.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the given transform's GameObject into slot 1 of tutorial entry 10. Both indices are
    /// fixed, so the tutorial list must already have at least that many entries.
    /// </summary>
    public virtual void SetCourseStepObject(Transform trans)
    {
        AllManage.jiaochengCLStatic.allJiaoCheng[10].obj[1] = trans.gameObject;
    }

    /// <summary>
    /// Deactivates every non-null task item, then hides the first NPC group by moving it to local
    /// y=1000.
    /// </summary>
    public virtual void CloseNPCtaskItem()
    {
        for (int i = 0; i < (int)this.NPCtaskItem.Length; i++)
        {
            if (this.NPCtaskItem[i] != null)
            {
                this.NPCtaskItem[i].gameObject.SetActiveRecursively(false);
            }
        }
        if (this.NPCGroup[0] != null)
        {
            Vector3 localPosition = this.NPCGroup[0].localPosition;
            localPosition.y = 1000f;
            this.NPCGroup[0].localPosition = localPosition;
        }
    }

    public virtual void CloseBoom()
    {
    }

    public virtual void CloseDoneCardButton()
    {
        AllManage.dungclStatic.CloseDoneCardButton();
    }

    /// <summary>
    /// Only shown when the map type is yewai. duel[0] is passed through as the last argument,
    /// duel[1] becomes a string appended to the info1130 text, and duel[2] and duel[3] are appended
    /// to the info1131 and info1132 texts.
    /// </summary>
    public virtual void DuelInvite(object[] duel)
    {
        if (UIControl.mapType == MapType.yewai)
        {
            int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(duel[0]);
            object obj = duel[1];
            if (!(obj is string))
            {
                obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
            }
            string str = (string)obj;
            int num1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(duel[2]);
            int num2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(duel[3]);
            AllManage.qrStatic.ShowDuelQueRen(base.gameObject, "YesDuel", "NoDuel", AllManage.AllMge.Loc.Get("info1133"), string.Concat(AllManage.AllMge.Loc.Get("info1130"), str), string.Concat(AllManage.AllMge.Loc.Get("info1131"), num1), string.Concat(AllManage.AllMge.Loc.Get("info1132"), num2), num);
        }
    }

    /// <summary>
    /// Sends 1 to the server; NoDuel below sends 2.
    /// </summary>
    public virtual void YesDuel()
    {
        ServerRequest.requestAcceptDuel(1);
    }

    public virtual void NoDuel()
    {
        ServerRequest.requestAcceptDuel(2);
    }

    /// <summary>
    /// Shows the server's message text as given, without a localization lookup.
    /// </summary>
    public virtual void duelInviteError(string msg)
    {
        AllManage.tsStatic.Show1(msg);
    }
}
