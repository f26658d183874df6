/*
 * Sets up the HUD when a scene starts and holds the coroutines that later reveal buttons, show the
 * team and use blood potions. Start places or hides controls according to mapType and the loaded
 * level name. It then resolves the shared OpenDoor flag from the Photon room or from
 * DungeonControl.staticRoomSP and waits for PlayerStatus.MainCharacter before running anything
 * that needs the player. OffLineNewerL compares buttons against oldLevel and oldTsk, which it
 * stores after each reveal, and uses BoolButtonWasOpen to tell the exhibition which buttons were
 * already open. Both potion coroutines clear ISbool three seconds after use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using yuan;

public partial class UIControl : Song
{
    public override IEnumerator Start()
    {
        // The message is shown once, because the flag is cleared straight after.
        if (isPGetOutOf)
        {
            AllManage.tsStatic.Show("info1014");
            isPGetOutOf = false;
        }
        // Message queue processing is switched on before the first yield, so it is on from the
        // first frame of the scene.
        InRoom.isMessageQueueRunning = true;
        if (mapType == MapType.jingjichang) MakePreArena();
        if (buttonsZC.isOn) StartCoroutine_Auto(buttonsZC.buttonsOff());
        if (Application.loadedLevelName == "Map271" || Application.loadedLevelName == "Map272") tmcl = (TMonsterControl)FindObjectOfType(typeof(TMonsterControl));
        // The team chat parent is moved to y 3000 rather than deactivated, so it stays active.
        Vector3 teamSayPos = TransTeamParentSay.localPosition;
        teamSayPos.y = 3000;
        TransTeamParentSay.localPosition = teamSayPos;
        // default(Vector3) is a zero scale, which collapses TransKuaiJie on these maps without
        // deactivating it.
        if (mapType == MapType.zhucheng || Application.loadedLevelName == "Map200") TransKuaiJie.localScale = default(Vector3);
        else TransKuaiJie.localScale = Vector3.one;
        Loading.loadstr = string.Empty;
        Loading.LoadingStr = string.Empty;
        // ButtonTiaoGuo is hidden on every map except Map200, and ButtonTopRight is moved to y
        // 3000 only on Map200.
        if (Application.loadedLevelName == "Map200")
        {
            Vector3 topRightPos = ButtonTopRight.localPosition;
            topRightPos.y = 3000;
            ButtonTopRight.localPosition = topRightPos;
        }
        else ButtonTiaoGuo.gameObject.SetActive(false);
        StartPoint = GameObject.FindWithTag("spawn").transform;
        // The six localized task-type labels are built only when the array is still null, so later
        // Start runs reuse the first lookup.
        if (ReferenceEquals(taskLeixingStrs, null))
        {
            taskLeixingStrs = (string[])new UnityScript.Lang.Array(6).ToBuiltin(typeof(string));
            taskLeixingStrs[0] = AllManage.AllMge.Loc.Get("info601");
            taskLeixingStrs[1] = AllManage.AllMge.Loc.Get("info602");
            taskLeixingStrs[2] = AllManage.AllMge.Loc.Get("info603");
            taskLeixingStrs[3] = AllManage.AllMge.Loc.Get("info604");
            taskLeixingStrs[4] = AllManage.AllMge.Loc.Get("info605");
            taskLeixingStrs[5] = AllManage.AllMge.Loc.Get("info606");
        }
        // ButtonZhu and ButtonJineng swap places: the one that fits the map type is enabled at y
        // 0, and the other is disabled and moved to 1000 or -1000.
        if (mapType == MapType.zhucheng)
        {
            ButtonZhuP.enabled = true;
            Vector3 zhuPos = ButtonZhu.localPosition;
            zhuPos.y = 0;
            ButtonZhu.localPosition = zhuPos;
            buttonJinengP.enabled = false;
            Vector3 jinengPos = ButtonJineng.localPosition;
            jinengPos.y = 1000;
            ButtonJineng.localPosition = jinengPos;
        }
        else
        {
            ButtonZhuP.enabled = false;
            Vector3 zhuPos = ButtonZhu.localPosition;
            zhuPos.y = -1000;
            ButtonZhu.localPosition = zhuPos;
            buttonJinengP.enabled = true;
            Vector3 jinengPos = ButtonJineng.localPosition;
            jinengPos.y = 0;
            ButtonJineng.localPosition = jinengPos;
        }
        st = new YuanTimeSpan();
        TuoLi = false;
        // The Photon room property wins when it exists. DungeonControl.staticRoomSP is read only
        // when the room is missing or gives no value, and non-string values are coerced to string.
        string openDoorState = null;
        if (PhotonNetwork.room != null)
        {
            object tm = ((RoomInfo)PhotonNetwork.room).customProperties["OpenDoor"];
            if (!(tm is string)) tm = RuntimeServices.Coerce(tm, typeof(string));
            openDoorState = (string)tm;
        }
        else openDoorState = null;
        if (!RuntimeServices.EqualityOperator(DungeonControl.staticRoomSP, null) && openDoorState == null)
        {
            object tt = DungeonControl.staticRoomSP["OpenDoor"];
            if (!(tt is string)) tt = RuntimeServices.Coerce(tt, typeof(string));
            openDoorState = (string)tt;
        }
        // Only the exact string "1" opens the door. Otherwise "0" is recorded, and any exception
        // from Add is ignored so that Start carries on.
        if (openDoorState != null && openDoorState == "1") OpenDoorNow();
        else
        {
            try
            {
                DungeonControl.staticRoomSP.Add("OpenDoor", "0");
            }
            catch (System.Exception)
            {
            }
        }
        // Only the master client writes the local table back as the room's custom properties.
        if (PhotonNetwork.connected && PhotonNetwork.isMasterClient) PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
        // The two one-second waits together delay everything below by about two seconds.
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
        if (mapType == MapType.fuben) CKBoxLiaoTian.isChecked = false;
        // The rest of Start needs the main character, so this checks again every frame until it
        // exists.
        while (!PlayerStatus.MainCharacter)
        {
            yield return null;
        }
        if (mapType == MapType.fuben && isYtFuben)
        {
            GameObject tplay2 = null;
            // The companion is built from the first row of ytFuben, with ProID parsed as an int,
            // and placed at the main character's current position.
            tplay2 = AllResources.ar.CreatePlayerFuBen(UnityBuiltins.parseInt(ytFuben.Rows[0]["ProID"].YuanColumnText), myTeamInfo, ytFuben.Rows[0]["PlayerName"].YuanColumnText, PlayerStatus.MainCharacter.position);
            // DontRequireReceiver means the spawned object does not need SetMaster or
            // SetPlayerInfoAsYt handlers.
            tplay2.SendMessage("SetMaster", PlayerStatus.MainCharacter, SendMessageOptions.DontRequireReceiver);
            tplay2.SendMessage("SetPlayerInfoAsYt", ytFuben, SendMessageOptions.DontRequireReceiver);
        }
        bool loading = false;
        while (!PlayerStatus.MainCharacter)
        {
            yield return null;
        }
        yield return null;
        if (mapType == MapType.fuben)
        {
            Vector3 autoPlayPos = buttonAutoPlay.position;
            autoPlayPos.y = 3000;
            buttonAutoPlay.position = autoPlayPos;
            Vector3 autoPlay1Pos = buttonAutoPlay1.localPosition;
            autoPlay1Pos.y = 0;
            buttonAutoPlay1.localPosition = autoPlay1Pos;
        }
        // The PlayerStatus component is cached only when it is not yet set, so later lookups are
        // skipped.
        if (!ps && PlayerStatus.MainCharacter) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        if (mapType == MapType.jingjichang)
        {
            invcl.VipYaoPing = 0;
            SpriteXuePing.spriteName = "UIP_Bloodstone";
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages114");
            AllManage.AllMge.SetLabelLanguageAsID(LabelXuePing);
        }
        // The fourth character of the level name picks the map family; for example, "Map321" gives
        // "3". Map321 itself is excluded, and every other such map opens once server time reaches
        // the parsed BattlefieldOpenDoorTime.
        if (Application.loadedLevelName.Substring(3, 1) == "3" || Application.loadedLevelName.Substring(3, 1) == "4") if (Application.loadedLevelName != "Map321" && InRoom.GetInRoomInstantiate().serverTime >= System.DateTime.Parse(BattlefieldOpenDoorTime)) OpenDoorNow();
        // Opendoor is used up here: the door opens once and the flag is reset.
        if (Opendoor) if (Application.loadedLevelName.Substring(3, 1) == "3" || Application.loadedLevelName.Substring(3, 1) == "4")
            {
                OpenDoorNow();
                Opendoor = false;
            }
        // The loop's increment deactivates each UITeam entry in turn, and the body hides
        // TeamGround each time, so TeamGround is left untouched when UITeam is empty.
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length(UITeam); UITeam[i].SetActiveRecursively(false), i++)
        {
            TeamGround.active = false;
        }
        if (mapType == MapType.zhucheng)
        {
            // This makes at most two tries, three seconds apart. A team request is sent only when
            // teamyt is not already updating, and the loop stops as soon as members arrive.
            int attempt = 0;
            while (!loading && teamyt.Count == 0 && attempt < 2)
            {
                yield return new WaitForSeconds(3);
                attempt++;
                if (!teamyt.IsUpdate) InRoom.GetInRoomInstantiate().GetMyTeams(teamyt, "DarkSword2", "PlayerInfo");
                if (teamyt.Count > 0)
                {
                    ShowTeam(teamyt);
                    // With four or more members the invite button is moved to x -3000.
                    if (teamyt.Count >= 4)
                    {
                        Vector3 yaoQingPos = ButtonYaoQing.transform.localPosition;
                        yaoQingPos.x = -3000;
                        ButtonYaoQing.transform.localPosition = yaoQingPos;
                    }
                }
            }
        }
        ScroBvCtrl.SetActiveRecursively(false);
        if (Application.loadedLevelName == "Map212" && !AllManage.InvclStatic.CanMapManaged("2121")) AllManage.dungclStatic.AttackGuide();
        // The tower coroutine runs alongside this one and is given the current towerNum.
        if (Application.loadedLevelName == "Map721") StartCoroutine_Auto(TrappedtowerCallMonsterAsNum(towerNum));
    }

    public IEnumerator MainTweenBeizhu()
    {
        // MainTweenMove starts first, and MoveDaoHang4 runs four frames later, so the tween has
        // already begun.
        if (canOpenViewAsTaskID())
        {
            StartCoroutine_Auto(MainTweenMove());
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            MoveDaoHang4();
        }
    }

    public IEnumerator OffLineNewerL(int rtime)
    {
        int i = 0;
        bool hasButton = false;
        // Index 0 is skipped, and button i records its state in BoolButtonWasOpen[i - 1]; for
        // example, button 3 uses slot 2. A button is hidden when it is not unlocked for the stored
        // oldLevel and oldTsk or when its server switch is "0".
        for (i = 1; i < UnityScript.Lang.Extensions.get_length(ButtonsShowZhu); i++)
        {
            hasButton = GetRealButtonsActiveAsID(i, oldLevel, oldTsk, buttonsActive);
            if (!hasButton || InRoom.GetInRoomInstantiate().GetServerSwitchString(ButtonsTypeShowZhu[i]) == "0")
            {
                ButtonsShowZhu[i].SetActiveRecursively(false);
                BoolButtonWasOpen[i - 1] = false;
            }
            else BoolButtonWasOpen[i - 1] = true;
        }
        for (i = 1; i < UnityScript.Lang.Extensions.get_length(ButtonsGroundShowZhu); i++)
        {
            hasButton = GetRealButtonsActiveAsID(i, oldLevel, oldTsk, buttonsGroundActive);
            if (!hasButton || InRoom.GetInRoomInstantiate().GetServerSwitchString(ButtonsTypeAllGroundShowZhu[i]) == "0")
            {
                ButtonsGroundShowZhu[i].SetActiveRecursively(false);
                // Only ground button 1 is tracked, and it uses slot 6.
                if (i == 1) BoolButtonWasOpen[6] = false;
            }
            else if (i == 1) BoolButtonWasOpen[6] = true;
        }
        yield return new WaitForSeconds(2);
        // The reveal step runs only when rtime still equals startButtonTime and the map is
        // zhucheng.
        if (rtime == startButtonTime && mapType == MapType.zhucheng)
        {
            if (lookShouZhuButtonAll.active)
            {
                while (!PlayerStatus.MainCharacter)
                {
                    yield return null;
                }
                if (!MainPlayerS) MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
                for (i = 1; i < UnityScript.Lang.Extensions.get_length(ButtonsShowZhu); i++)
                {
                    // Unlock is rechecked against the current level and done task. A button is
                    // revealed only if it qualifies now, is still inactive and its server switch
                    // is exactly "1", so buttons hidden above light up here.
                    hasButton = GetRealButtonsActiveAsID(i, UnityBuiltins.parseInt(AllManage.psStatic.Level), MainPlayerS.player.doneTaskID, buttonsActive);
                    if (hasButton && !ButtonsShowZhu[i].active && InRoom.GetInRoomInstantiate().GetServerSwitchString(ButtonsTypeShowZhu[i]) == "1")
                    {
                        ButtonsShowZhu[i].SetActiveRecursively(true);
                        AllManage.UIALLPCStatic.showExhibition37();
                        yield return null;
                        yield return null;
                        // The two-frame wait comes before OpenMe, which gets the open flags and
                        // this button's slot.
                        AllManage.exhbtControl.OpenMe(BoolButtonWasOpen, i - 1);
                        // The child particle emitter runs for about 0.1 seconds, giving a short
                        // burst on reveal.
                        if ((ParticleEmitter)ButtonsShowZhu[i].GetComponentInChildren(typeof(ParticleEmitter))) ((ParticleEmitter)ButtonsShowZhu[i].GetComponentInChildren(typeof(ParticleEmitter))).emit = true;
                        yield return new WaitForSeconds(0.1f);
                        if ((ParticleEmitter)ButtonsShowZhu[i].GetComponentInChildren(typeof(ParticleEmitter))) ((ParticleEmitter)ButtonsShowZhu[i].GetComponentInChildren(typeof(ParticleEmitter))).emit = false;
                    }
                }
                // The current task and level are stored so the next call's first pass compares
                // against them.
                oldTsk = MainPlayerS.player.doneTaskID;
                oldLevel = UnityBuiltins.parseInt(AllManage.psStatic.Level);
            }
            if (lookShouZhuGroundButtonAll.active)
            {
                while (!PlayerStatus.MainCharacter)
                {
                    yield return null;
                }
                yield return null;
                if (!MainPlayerS) MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
                for (i = 1; i < UnityScript.Lang.Extensions.get_length(ButtonsGroundShowZhu); i++)
                {
                    hasButton = GetRealButtonsActiveAsID(i, UnityBuiltins.parseInt(AllManage.psStatic.Level), MainPlayerS.player.doneTaskID, buttonsGroundActive);
                    if (hasButton && !ButtonsGroundShowZhu[i].active && InRoom.GetInRoomInstantiate().GetServerSwitchString(ButtonsTypeAllGroundShowZhu[i]) == "1")
                    {
                        ButtonsGroundShowZhu[i].SetActiveRecursively(true);
                        // Among ground buttons, only button 1 triggers the exhibition, using slot
                        // 6.
                        if (i == 1)
                        {
                            AllManage.UIALLPCStatic.showExhibition37();
                            yield return null;
                            yield return null;
                            AllManage.exhbtControl.OpenMe(BoolButtonWasOpen, 6);
                        }
                    }
                }
                oldTsk = MainPlayerS.player.doneTaskID;
                oldLevel = UnityBuiltins.parseInt(AllManage.psStatic.Level);
            }
        }
    }

    public IEnumerator FindTeamToGoAsTakID(string takid)
    {
        int i = 0;
        yield return null;
        yield return null;
        yield return null;
        // After three frames, the button group opens for any active-button entry whose attr2
        // matches the task id. Ids "126" and "62" never open it, and it opens only when the group
        // is off.
        for (i = 0; i < UnityScript.Lang.Extensions.get_length(buttonsActive); i++) if (buttonsActive[i].attr2 == takid && takid != "126" && takid != "62" && !buttonsZC.isOn) StartCoroutine_Auto(buttonsZC.buttonsOn());
    }

    public IEnumerator Down_downZCId(string takid)
    {
        int i = 0;
        yield return null;
        yield return null;
        yield return null;
        // This version also needs AllButtons to be inactive while buttonsZC itself is active.
        for (i = 0; i < UnityScript.Lang.Extensions.get_length(buttonsActive); i++) if (buttonsActive[i].attr2 == takid && takid != "126" && takid != "62" && !buttonsZC.AllButtons.active && buttonsZC.active) StartCoroutine_Auto(buttonsZC.buttonsOn());
    }

    public IEnumerator GetDown()
    {
        bool have = false;
        // The team request is sent at most once, and then the loop polls every frame with no limit
        // until teamyt1 has members.
        if (!teamyt1.IsUpdate) InRoom.GetInRoomInstantiate().GetMyTeams(teamyt1, "DarkSword2", "PlayerInfo");
        while (!have)
        {
            if (teamyt1.Count > 0)
            {
                have = true;
                ShowTeam(teamyt1);
                if (teamyt1.Count >= 4)
                {
                    Vector3 yaoQingPos = ButtonYaoQing.transform.localPosition;
                    yaoQingPos.x = -3000;
                    ButtonYaoQing.transform.localPosition = yaoQingPos;
                }
            }
            yield return null;
        }
    }

    public IEnumerator ChaoShengJiNengLiquidBlood()
    {
        // On zhucheng the potion view is shown instead of a potion being used.
        if (mapType == MapType.zhucheng)
        {
            UpXuePing.showView();
        }
        else if (UnityBuiltins.parseInt(AllManage.psStatic.Health) >= UnityBuiltins.parseInt(AllManage.psStatic.Maxhealth))
        {
            AllManage.tsStatic.Show("info753");
        }
        else
        {
            // The potion level is clamped to 1 to 10; for example, 0 becomes 1 and 15 becomes 10.
            UseYaoPingAsNum(1, Mathf.Clamp(invcl.VipYaoPingLevel, 1, 10));
            yield return new WaitForSeconds(3f);
            // ISbool is cleared three seconds after use.
            ISbool = false;
        }
    }

    public IEnumerator ChaoShengJiNengLiquidBlood1()
    {
        // PlayerStatus is fetched only when ps is null and the main character exists.
        if ((ps == null) && (PlayerStatus.MainCharacter) && (PlayerStatus.MainCharacter)) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        int kk = 0;
        if (UnityBuiltins.parseInt(ps.Level.Substring(0, 1)) < 10) kk = 2; else kk = UnityBuiltins.parseInt(ps.Level.Substring(0, 1)) * 2;
        // The charge is useBloodXue under the YaoPingMonney money type, passing this gameObject
        // and the name realFullYaoShui.
        AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.YaoPingMonney, useBloodXue, 0, string.Empty, gameObject, "realFullYaoShui");
        yield return new WaitForSeconds(3f);
        // As in ChaoShengJiNengLiquidBlood, ISbool is cleared after three seconds.
        ISbool = false;
    }
}
