// Entering the game and the world: the character selection's device check, reconnecting and
// channels, the minimap, the language and the main UI's panels, through the game's own classes.
using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

public class WorldTests
{
    static void Start(bool loginOnly = false)
    {
        FreshGame.Start(loginOnly);
    }


    static string Text(string key) => AllManage.AllMge.Loc.Get(key);

    [Fact]
    public void UnboundCharacterEntersOnlyThroughTheBindingPrompt()
    {
        Start(loginOnly: true);
        var select = (SongSelect)Object.FindObjectOfType(typeof(SongSelect));
        var toggles = select.playerListGrid.GetComponentsInChildren<UIToggle>();
        var borin = Boot.Server.Players.Rows.First(r => r["PlayerName"].YuanColumnText == "Borin");
        // A character bound to no device (or another) asks to bind and does not enter.
        toggles.First(t => t.GetComponent<BtnPlayer>().yuanRow["PlayerName"].YuanColumnText == "Borin").value = true;
        select.SendMessage("StartGame");
        Frames(30);
        Assert.Equal(Text("info563"), select.war.warningAllEnterClose.lblInfo.text);
        Assert.Equal("Login-1", Application.loadedLevelName);
        Assert.Equal(string.Empty, borin["deviceID"].YuanColumnText);
        // Confirming binds this device on the server and enters; no saved place means Map200.
        select.war.warningAllEnterClose.btnEnter.SendMessage("OnClick");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Loading 1", 3000));
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, borin["deviceID"].YuanColumnText);
        Assert.Equal("Borin", InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText);
        Assert.Equal("Map200", Loading.Level);
        // There his class's skill ranks (PlayerSkill proType 2) give the skill panel the levels they ask for.
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map200" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        Assert.Equal(new[] { 5, 10, 15 }, AllManage.SkillCLStatic.personSkills[3].level);
        // Then in town his skill panel shows his ranks (rank and branch, two digits each), and a rank-up is paid as hers is.
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map111" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        AllManage.psStatic.Level = "3";
        Commands.Run("send UIAllPanelControl show32");
        Frames(10);
        var skill = AllManage.SkillCLStatic.skItems[0];
        Assert.Equal("messages0601", skill.LabelLevel.text);
        skill.StartCoroutine(skill.OnClick());
        Frames(4);
        AllManage.SkillObjDet.upSkill();
        Frames(6);
        Assert.StartsWith("20;10;", InventoryControl.yt.Rows[0]["Skill"].YuanColumnText);
        Assert.Equal("600", InventoryControl.yt.Rows[0]["Money"].YuanColumnText);
    }

    [Fact]
    public void LeavingToTheLoginScreenLetsTheGameBeEnteredAgain()
    {
        Start();
        Commands.Run("send UIControl Disconnectleave");
        Commands.Run("send QueRen Yes");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Login-1" && BtnManager.my, 600));
        // A wrong password is refused, the last sign-in's pass notwithstanding.
        BtnManager.my.password = "wrong";
        BtnManager.my.BtnLogin();
        Frames(100);
        Assert.Equal("Sign-in refused", BtnManager.my.war.warningAllEnter.lblInfo.text);
        BtnManager.my.password = "123456";
        BtnManager.my.BtnLogin();
        Assert.True(Boot.Until(() => Object.FindObjectOfType<BtnPlayer>(), 600));
        Object.FindObjectOfType<SongSelect>().SendMessage("StartGame");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map111" && PlayerStatus.MainCharacter, 3000));
    }

    [Fact]
    public void PreviewShowsTheChosenClassDressedFromItsEquipItem()
    {
        Start(loginOnly: true);
        Commands.Run("add PlayerSelect");
        var ps = (PlayerSelect)Object.FindObjectOfType(typeof(PlayerSelect));
        var rows = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayers.Rows;
        ps.SendMessage("SelectOnePlayer", rows.First(r => r["PlayerName"].YuanColumnText == "Borin"));
        Frames(2);
        Assert.Same(ps.PObj[2], ps.Player);
        Assert.True(ps.Player.activeSelf);
        Assert.Same(ps.trans, ps.Player.transform.parent);
        Assert.Same(ps.TPWeapon.Weapon1[0], ps.TPWeapon.nowItemWeapon1.transform.parent);
        // Another character: the first hero hides, the new one wears only what its row holds (nothing).
        ps.SendMessage("SelectOnePlayer", rows.First(r => r["PlayerName"].YuanColumnText == "Ayla"));
        Frames(2);
        Assert.False(ps.PObj[2].activeSelf);
        Assert.Same(ps.PObj[1], ps.Player);
        Assert.Null(ps.TPWeapon.nowItemWeapon1);
    }

    [Fact]
    public void ShowcaseHeroesWearTheirOutfitsAndTheSkillDemoCastsOneAtATime()
    {
        // In play: the heroes (instance 0) are then no player's, so their unlearned skills play.
        Start();
        Commands.Run("add PlayerSelect1 PlayerCreatToSkill");
        Frames(40);
        var show = (PlayerSelect1)Object.FindObjectOfType(typeof(PlayerSelect1));
        // Each class hero wears its fixed outfit: the helmet on its mount, the weapon in hand in slot 10, on its mount.
        Assert.Same(show.Person[1].TransHelmet, show.Person[1].nowItemHelmet.transform.parent);
        Assert.Equal("3260813421222005000000000", show.Person[3].playerInventory[10].inv.itemID);
        Assert.Same(show.Person[3].Weapon1[0], show.Person[3].nowItemWeapon1.transform.parent);
        var demo = (PlayerCreatToSkill)Object.FindObjectOfType(typeof(PlayerCreatToSkill));
        demo.SendMessage("SoldierClickGeneral");
        Assert.Equal(Time.time, demo.aSkillSoldier.SkillP[1].cdstime);
        // A click while the demo is busy is dropped; IsBusyClick frees it at once.
        demo.SendMessage("MasterClickSkill1");
        Assert.Equal(-300f, demo.aSkillMaster.SkillP[12].cdstime);
        demo.SendMessage("IsBusyClick");
        demo.SendMessage("MasterClickSkill1");
        Assert.Equal(Time.time, demo.aSkillMaster.SkillP[12].cdstime);
    }

    [Fact]
    public void SecondPreviewClonesTheChosenClassAndDropsThePreviousClone()
    {
        Start(loginOnly: true);
        Commands.Run("add PlayerSelect2");
        var ps = (PlayerSelect2)Object.FindObjectOfType(typeof(PlayerSelect2));
        var rows = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayers.Rows;
        ps.SendMessage("SelectOnePlayer", rows.First(r => r["PlayerName"].YuanColumnText == "Borin"));
        Frames(40);
        var borin = ps.Player;
        Assert.Equal("PObj2(Clone)", borin.name);
        Assert.NotNull(ps.TPWeapon.nowItemWeapon1);
        ps.SendMessage("SelectOnePlayer", rows.First(r => r["PlayerName"].YuanColumnText == "Ayla"));
        Frames(40);
        Assert.False(borin);
        Assert.Equal("PObj1(Clone)", ps.Player.name);
        Assert.Null(ps.TPWeapon.nowItemWeapon1);
    }

    [Fact]
    public void ReconnectJoinsTheMapsRoomOnThisMachinesServer()
    {
        Start();
        Frames(10);
        Assert.True(PhotonNetwork.offlineMode);
        Commands.Run("add ReLian");
        var re = (ReLian)Object.FindObjectOfType(typeof(ReLian));
        re.SendMessage("ButtonLianJie");
        AllManage.qrStatic.Yes();
        Frames(300);
        Assert.False(PhotonNetwork.offlineMode);
        Assert.True(PhotonNetwork.connected);
        Assert.Equal(PlayerInfo.mapName, PhotonNetwork.room.name);
        Assert.Equal("Map11111;0", PhotonNetwork.room.name);
        // Online already: a second reconnect is not started.
        re.SendMessage("ButtonLianJie");
        AllManage.qrStatic.Yes();
        Frames(300);
        Assert.Equal(1, re.times);
        Assert.Equal("Map11111;0", PhotonNetwork.room.name);
        PhotonNetwork.offlineMode = true; // as the next start finds it
    }

    [Fact]
    public void ReconnectWithTheServerDownTriesThreeTimesAndStaysOffline()
    {
        Start();
        Frames(10);
        ExitGames.Client.Photon.LocalPhotonServers.Unregister(Boot.Address);
        try
        {
            Commands.Run("add ReLian");
            var re = (ReLian)Object.FindObjectOfType(typeof(ReLian));
            re.SendMessage("ButtonLianJie");
            AllManage.qrStatic.Yes();
            Frames(600);
            Assert.Equal(3, re.times);
            Assert.True(re.relian);
            Assert.True(PhotonNetwork.offlineMode);
            Assert.Equal(Text("tips099"), AllManage.tsStatic.LabelText2.text);
        }
        finally { ExitGames.Client.Photon.LocalPhotonServers.Register(Boot.Address, Boot.Server); }
    }

    [Fact]
    public void ServerLostInPlayBringsTheReconnectPromptWhoseYesRejoinsEachTime()
    {
        Start();
        Frames(10);
        for (int lost = 0; lost < 2; lost++)
        {
            int before = PlayerUtil.myID;
            Commands.Run("server down");
            // The second time PUN, online since the first, loses its server too, says so and plays on offline.
            if (lost == 1) Assert.Equal((true, Text("tips099")), (PhotonNetwork.offlineMode, AllManage.tsStatic.LabelText2.text));
            Frames(2);
            Assert.Equal(Text("messages003"), AllManage.qrStatic.label.text);
            Assert.False(InRoom.GetInRoomInstantiate().ServerConnected);
            Commands.Run("server up");
            AllManage.qrStatic.Yes();
            // PUN and the game server again: the character sent anew, spawned and in its map.
            Assert.True(Boot.Until(() => PlayerUtil.myID != before && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter.GetComponent<PlayerStatus>().instanceID == PlayerUtil.myID
                && Boot.Server.Sessions.Values.Any(s => s.Row != null && s.Channel == PlayerUtil.myID), 600));
        }
        PhotonNetwork.offlineMode = true; // as the next start finds it
    }

    [Fact]
    public void ChannelChoiceAsksTheServerUnlessItIsTheCurrentOne()
    {
        Start();
        Frames(60);
        var ui = AllManage.UICLStatic;
        Assert.Equal(PlayerUtil.myID, ui.nowmapInstanceID);
        // The current channel: a notice, no question.
        UIControl.nowSelectChannel = ui.nowmapInstanceID;
        ui.SelectChannel(ui.nowmapInstanceID);
        Assert.Equal(Text("messages159"), AllManage.tsStatic.LabelText.text);
        Assert.NotEqual(Text("info1156"), AllManage.qrStatic.label.text);
        // Another: asked, then the server's answer.
        UIControl.nowSelectChannel = ui.nowmapInstanceID + 1;
        ui.SelectChannel(UIControl.nowSelectChannel);
        Assert.Equal(Text("info1156"), AllManage.qrStatic.label.text);
        AllManage.qrStatic.Yes();
        Frames(2);
        Assert.Equal(Text("messages158"), AllManage.tsStatic.LabelText.text);
        // Borin's instance in another map is no channel of this one.
        var borin = new OtherPlayer();
        borin.Send(GameServer.Op.PlayerInMap, "Map231");
        borin.Send(GameServer.Op.AddToMap, 231, Vector3.zero);
        ui.SelectChannel(UIControl.nowSelectChannel);
        AllManage.qrStatic.Yes();
        Frames(100);
        Assert.Same(ui, AllManage.UICLStatic);
        // Here, his channel is there to join: the map loads again into it, the player keeping its own ID.
        borin.Enter("Map111");
        ui.SelectChannel(UIControl.nowSelectChannel);
        AllManage.qrStatic.Yes();
        Assert.True(Boot.Until(() => AllManage.UICLStatic != ui && AllManage.UICLStatic.nowmapInstanceID == PlayerUtil.myID + 1, 600));
        Assert.Equal(PlayerUtil.myID, PlayerStatus.MainCharacter.GetComponent<PlayerStatus>().instanceID);
        UIControl.nowSelectChannel = 0;
    }

    [Fact]
    public void MinimapPlacesTheSelfDotAndSyncsThePositionTable()
    {
        Start();
        Frames(300);
        var map = AllManage.mmp;
        PlayerStatus.MainCharacter.position = new Vector3(40, 0, 20);
        Frames(15);
        // (world - map camera) * 80 / mapsize, the camera at the origin.
        Assert.Equal(new Vector3(40 * 80 / MapCamera.mapsize, 20 * 80 / MapCamera.mapsize, map.selfdot.localPosition.z), map.selfdot.localPosition);
        Assert.Equal("40,20", map.LabelZhuobiao.text);
        // The map panel's refresh (Minimapinfo.Callmap) places the same dot.
        Commands.Run("send UIAllPanelControl show27");
        Frames(5);
        var info = (Minimapinfo)Object.FindObjectOfType(typeof(Minimapinfo));
        info.SendMessage("Callmap");
        Assert.Equal("当前位置坐标：40,20", info.LabelZhuobiao.text);
        Assert.Equal(new Vector3(map.selfdot.localPosition.x, map.selfdot.localPosition.y, 0), info.selfdot.localPosition);
        // A task dot for each task NPC, at its place.
        var dots = map.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("taskdot") && t.name.EndsWith("(Clone)")).Select(t => t.localPosition.x).OrderBy(x => x);
        var npcs = Object.FindObjectsOfType(typeof(npcAI)).Cast<npcAI>().Where(n => n.canFuhao).Select(n => n.transform.position.x * 80 / MapCamera.mapsize).OrderBy(x => x);
        Assert.NotEmpty(dots);
        Assert.Equal(npcs, dots);
        // and a green dot for each NPC.
        Assert.Equal(Object.FindObjectsOfType(typeof(npcAI)).Length, map.GetComponentsInChildren<Transform>().Count(t => t.name == "greendot(Clone)"));
        // The character's 32-unit cell (12, 11) is in the position table, and the nine around it in the list.
        Frames(50);
        Assert.Equal("1211", map.Positiontable[PhotonNetwork.player.ID]);
        Assert.Equal("1110", Minimap.ppIDlist[0]);
        Assert.Equal("1312", Minimap.ppIDlist[8]);
    }

    [Fact]
    public void EffectsSpawnNearTheCharacterAndInTownOnlyNearPlayersAreShown()
    {
        Start();
        Frames(60);
        PlayerStatus.MainCharacter.GetComponent<PlayerApplyBuff>().PlayskillEffect(38);
        Assert.Equal(1, AllResources.EffectGamepoolStatic.transform.childCount);
        new OtherPlayer().Enter("Map111");
        // Borin stands in cell (11, 11): two cells away he is not shown, back near he is again.
        PlayerStatus.MainCharacter.position = new Vector3(0, 0, 70);
        Frames(50);
        Assert.Null(GameObject.Find("Player2(Clone)"));
        PlayerStatus.MainCharacter.position = Vector3.zero;
        Frames(50);
        Assert.NotNull(GameObject.Find("Player2(Clone)"));
    }

    [Fact]
    public void LanguageStartsSilentlyAndASwitchSwapsTheFontAndWarns()
    {
        Start();
        Commands.Run("add LanguageSelect");
        Frames(2);
        var lang = (LanguageSelect)Object.FindObjectOfType(typeof(LanguageSelect));
        Assert.Equal("CH", lang.Loc.currentLanguage);
        Assert.NotEqual(lang.Loc.Get("info599"), lang.war.warningAllEnter.lblInfo.text);
        lang.SendMessage("SelectKorea");
        Assert.Equal("CR", lang.Loc.currentLanguage);
        Assert.Same(lang.FontMaterial[1], lang.MainFont.material);
        Assert.Equal(lang.Loc.Get("info599"), lang.war.warningAllEnter.lblInfo.text);
        // Kept for the next sign-in (SongSelect sends it), and the game's texts (AllManage.Loc) follow.
        Assert.Equal("CR", PlayerPrefs.GetString("Language"));
        Assert.Equal("CR", AllManage.AllMge.Loc.currentLanguage);
    }

    [Fact]
    public void PanelsOpenFromTheirPrefabOneAtATime()
    {
        Start();
        Frames(10);
        var pc = AllManage.UIALLPCStatic;
        var mail = pc.allPanelobject[13];
        var ranking = pc.allPanelobject[16];
        // Too low a level: the code's notices, no panel made.
        AllManage.psStatic.Level = "0";
        pc.StartCoroutine(pc.show7());
        Frames(3);
        Assert.Equal(Text("tips054"), AllManage.tsStatic.LabelText.text);
        Assert.Same(mail, pc.allPanelobject[13]);
        AllManage.psStatic.Level = "1";
        pc.StartCoroutine(pc.show10());
        Frames(3);
        Assert.Equal(Text("info747"), AllManage.tsStatic.LabelText.text);
        Assert.Same(ranking, pc.allPanelobject[16]);

        AllManage.psStatic.Level = "5";
        pc.StartCoroutine(pc.show7());
        Frames(3);
        Assert.Equal("mail", pc.nowStr);
        Assert.True(pc.allPanelobject[13].activeSelf);
        Assert.Same(pc.allPanelobject[13], UIAllPanelControl.mi.gameObject);
        Assert.False(pc.allPanel[0].ap[0].activeSelf);
        pc.StartCoroutine(pc.show8());
        Frames(3);
        Assert.True(pc.allPanelobject[14].activeSelf);
        Assert.False(pc.allPanelobject[13].activeSelf);
        pc.StartCoroutine(pc.show0());
        Frames(3);
        Assert.True(pc.allPanel[0].ap[0].activeSelf);
        Assert.False(pc.allPanelobject[14].activeSelf);
        // The dungeon panel, pushed out of slot 7 by the achievement panel, is still hidden by the next switches.
        pc.StartCoroutine(pc.show26());
        Frames(3);
        var fuben = pc.allPanelobject[7];
        Assert.True(fuben.activeSelf);
        pc.StartCoroutine(pc.show31());
        Frames(3);
        Assert.False(fuben.activeSelf);
        pc.StartCoroutine(pc.show0());
        Frames(3);
        Assert.False(fuben.activeSelf);
    }

    [Fact]
    public void GambleDrawsAPrizeIntoEachSlotAndGivesOneToTheBag()
    {
        Start();
        Frames(10);
        var pc = AllManage.UIALLPCStatic;
        pc.StartCoroutine(pc.show28());
        Frames(3);
        var g = PanelGamble.panelGamble;
        Assert.Same(pc.allPanelobject[40], g.gameObject);
        Assert.True(g.gameObject.activeSelf);
        // Nothing drawn yet: no prize.
        string bag = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        g.SendMessage("BtnEnter");
        Assert.Equal(-1, g.selectIndex);
        Assert.Equal(bag, InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText);
        g.SendMessage("GetItems");
        Assert.All(g.sprites, s => Assert.NotEqual(string.Empty, s.itemID));
        g.SendMessage("BtnEnter");
        Frames(2);
        Assert.Contains(g.sprites[g.selectIndex].itemID, InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText);
    }
}
