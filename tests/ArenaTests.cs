using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static FreshGame;
using yuan.YuanMemoryDB;

public class ArenaTests
{
    static PVPControl Start()
    {
        FreshGame.Start();
        Commands.Run("send UIControl ButtonsPVP");
        Frames(2);
        return AllManage.UICLStatic.pvpcl;
    }

    static List<YuanRow> Waiting(string list) => Boot.Server.Lists.TryGetValue(list, out var l) ? l : new List<YuanRow>();

    [Fact]
    public void DuelQueueMatchesTwoPlayersAndTakesThemIntoTheArena()
    {
        var pvp = Start();
        // Fifty duels today: the panel offers to buy more, nothing is queued.
        InventoryControl.yt.Rows[0]["PVPTimes"].YuanColumnText = "50";
        pvp.DuelButton();
        Frames(3);
        Assert.Equal(PVPType.holdOn, pvp.duelType);
        Assert.Empty(Waiting("PVP"));
        InventoryControl.yt.Rows[0]["PVPTimes"].YuanColumnText = "0";
        pvp.DuelButton();
        Frames(3);
        Assert.Equal(PVPType.inTeam, pvp.duelType);
        Assert.Equal("10001", Waiting("PVP").Single()["PlayerID"].YuanColumnText);

        var rival = new OtherPlayer();
        rival.Send(Op.PVPTeamCreate, null, 4);
        Frames(2);
        Assert.Equal(PVPType.isReady, pvp.duelType);
        Assert.Empty(Waiting("PVP"));
        Assert.Equal("1", (string)rival.Events.Last()[0]);

        pvp.DuelButton();
        Frames(2);
        Assert.Equal("Map111", Application.loadedLevelName);
        rival.Send(Op.LegionPVPInfo, 1);
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map321" && InRoom.isMessageQueueRunning, 600));
        Assert.Equal(ArenaType.juedou, ArenaControl.areType);
        Assert.Equal("Red", UIControl.myTeam);
        Assert.Equal("Blue", ((string[])rival.Events.Last()[0])[1]);
    }

    [Fact]
    public void ATwoOnTwoArenaReadsTheCorpsAndAWinRaisesAndSavesItsRating()
    {
        Start();
        AllManage.UICLStatic.PaiDui2v2();
        var rival = new OtherPlayer();
        rival.Send(Op.PVPTeamCreate, "2", 2);
        Frames(2);
        AllManage.qrStatic.Yes();
        rival.Send(Op.LegionPVPInfo, 1);
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map321" && InRoom.isMessageQueueRunning, 600));
        Assert.Equal(ArenaType.jingjichang, ArenaControl.areType);
        // Ten seconds in, the arena reads Ayla's corps (1).
        Assert.True(Boot.Until(() => ArenaControl.Corps.Rows.Count == 1, 1200));
        // The win, as LookArena would end it (nothing calls LookArena): 1000 + (0.22 × 1000 + 14) × three quarters in a 2v2.
        int lists = int.Parse(InventoryControl.yt.Rows[0]["ListsPoint"].YuanColumnText);
        var thrown = new List<string>();
        UnityEngine.Player.OnException = (e, mb) => thrown.Add(e.ToString());
        AllManage.areCLStatic.WinTeamID = UIControl.myTeamInfo;
        AllManage.areCLStatic.GameOver();
        Frames(5);
        Assert.Equal("1175", ArenaControl.Corps.Rows[0]["Point"].YuanColumnText);
        Assert.Equal((lists + 175).ToString(), InventoryControl.yt.Rows[0]["ListsPoint"].YuanColumnText);
        Assert.Equal("1", Boot.Server.Saved["Corps:1"].Rows[0]["VictoryNum"].YuanColumnText);
        Assert.Equal("1175", Of("10001").Row["ArenaWin"].YuanColumnText);
        // The result board comes up and the arena's part of the death panel closes, with nothing thrown.
        Assert.True(Boot.Until(() => AllManage.areCLStatic.LabelTime1.text.StartsWith("messages044"), 600));
        Frames(1);
        Assert.Empty(thrown);
    }

    static Server.Session Of(string id) => Boot.Server.Sessions.Values.Single(x => x.Row != null && x.Row["PlayerID"].YuanColumnText == id);

    [Fact]
    public void AFieldDuelAskedByAnotherPlayerIsShownOnlyInTheFieldAndFoughtToItsEnd()
    {
        Start();
        var rival = new OtherPlayer();
        rival.Send(Op.PlayerInMap, Of("10001").Map);
        // In town the invite is not shown.
        rival.Send(Op.DuelInvite, Of("10001").InstanceID, 120);
        Frames(2);
        Assert.NotEqual("info1130Borin", AllManage.qrStatic.labelDuelName.text);

        Loading.Level = "Map711";
        AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(100);
        var borin = rival.Enter(Of("10001").Map);
        rival.Send(Op.DuelInvite, Of("10001").InstanceID, 120);
        Frames(2);
        Assert.Equal("info1130Borin", AllManage.qrStatic.labelDuelName.text);
        AllManage.qrStatic.YesDuel();
        Assert.True(Boot.Until(() => borin.gameObject.tag == "Enemy", 600));
        rival.Peer.Service();
        // (His figure here asks him for his animation too: the answers are among what he hears.)
        Assert.Contains(rival.Events, e => e.SequenceEqual(new object[] { 1, Of("10001").InstanceID }));
        // Borin hits her; then he falls: Ayla wins, Borin is a player again, and her health is full again (ResetHp).
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        ps.Dodge = 0;
        ps.ApplyDamage(new[] { Of("10002").InstanceID, 20, 20, 0, 1 });
        Assert.NotEqual(ps.Maxhealth, ps.Health);
        rival.Send(Op.SetCurHP, 0);
        Frames(2);
        Assert.Equal("Player", borin.gameObject.tag);
        Assert.Equal(ps.Maxhealth, ps.Health);
        // A second duel, which she loses: she falls, then is up again with full health and the revive panel closed.
        rival.Send(Op.DuelInvite, Of("10001").InstanceID, 120);
        Frames(2);
        AllManage.qrStatic.YesDuel();
        Assert.True(Boot.Until(() => borin.gameObject.tag == "Enemy", 600));
        ps.ApplyDamage(new[] { Of("10002").InstanceID, 1000000, 20, 0, 1 });
        Assert.True(ps.dead);
        Frames(2);
        Assert.Equal((false, ps.Maxhealth, false), (ps.dead, ps.Health, AllManage.pDeadStatic.parent.activeSelf));
        // A new ask, withdrawn by her leaving's clean-up (UIControl.RemoveAllTeam), can no longer be taken up.
        rival.Send(Op.DuelInvite, Of("10001").InstanceID, 120);
        Frames(2);
        int heard = rival.Events.Count;
        AllManage.UICLStatic.RemoveAllTeam();
        AllManage.qrStatic.YesDuel();
        Frames(2);
        rival.Peer.Service();
        Assert.DoesNotContain(rival.Events.Skip(heard), e => e.SequenceEqual(new object[] { 1, Of("10001").InstanceID }));
        Assert.Contains(rival.Events, e => e.SequenceEqual(new object[] { Of("10001").InstanceID }));
    }

    [Fact]
    public void ATeamShowsItsMembersHandsOnItsHeadRemovesAndEndsAndFollowsItsHeadIn()
    {
        Start();
        var ui = AllManage.UICLStatic;
        PanelStatic.StaticBtnGameManager.selectTempListName = "231,1";
        AllManage.mtwStatic.BtnTaskTempTeamAdd();
        Frames(3);
        var rival = new OtherPlayer();
        rival.Send(Op.TempTeamAdd, "231,1");
        Frames(2);
        ui.StartCoroutine(ui.TeamTest());
        Frames(3);
        Assert.Equal(new[] { "10001", "10002" }, ui.teamyt1.Rows.Select(r => r["PlayerID"].YuanColumnText));
        Assert.Equal("Borin", ui.UITeam[0].GetComponent<TeamItem>().LabelName.text);
        Assert.Equal("10001", ui.MyTeamHeadID);
        // Borin, a member, cannot end Ayla's team.
        rival.Send(Op.TeamDissolve);
        Assert.Equal(2, Waiting("TempTeam").Count);

        // The head's slot makes Borin head; then Ayla, a member, cannot remove him.
        ui.StartCoroutine(ui.SelectTeamPlayerAsID("10002"));
        Frames(1);
        ui.TeamZhuanYi();
        Frames(2);
        Assert.Equal("10002", ui.MyTeamHeadID);
        ui.TeamTiChu();
        Frames(2);
        Assert.Equal(2, Waiting("TempTeam").Count);
        // Asked to follow him into an activity (its id after the difficulty), Ayla says no; it is not kept for the next ask.
        rival.Send(Op.TeamHeadIn, "Map23115");
        Frames(2);
        AllManage.qrStatic.No();
        Frames(2);
        // Borin, the head, takes the team into the dungeon: Ayla is asked to follow, and goes.
        rival.Send(Op.TeamHeadIn, "Map2311");
        Frames(2);
        Assert.Equal("DuiYuanGenYes", AllManage.qrStatic.returnFunctionY);
        AllManage.qrStatic.Yes();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map231" && PlayerStatus.MainCharacter, 3000));
        // Ayla leaves; Borin ends what is left.
        ui.TeamTuiChu();
        Frames(2);
        Assert.Equal("10002", Waiting("TempTeam").Single()["PlayerID"].YuanColumnText);
        rival.Send(Op.TeamDissolve);
        Assert.Empty(Waiting("TempTeam"));
    }

    [Fact]
    public void AHeadInAnotherPlayersChannelHandsHisMembersThatInstance()
    {
        FreshGame.Start();
        // Borin is in the dungeon; Ayla makes a team for it, he joins it.
        var borin = new OtherPlayer();
        borin.Enter("Map231");
        int his = Boot.Server.Sessions.Values.Single(x => x.Row == Boot.Server.Players.Rows[1]).InstanceID;
        PanelStatic.StaticBtnGameManager.selectTempListName = "231,1";
        AllManage.mtwStatic.BtnTaskTempTeamAdd();
        Frames(3);
        borin.Send(Op.TempTeamAdd, "231,1");
        // She, the head, goes in on his channel: her members are told to follow into his instance, where she is.
        UIControl.nowSelectChannel = his;
        (Loading.Level, Loading.nandu, UIControl.teamHeadMapName) = ("Map231", "1", "Map2311"); // as the dungeon list's entry sets them
        AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map231" && PlayerStatus.MainCharacter, 3000));
        borin.Heard();
        Assert.Contains(borin.Events, e => e[0].Equals("Map2311") && e[1].Equals(his));
    }

    [Fact]
    public void BattlefieldGateQueueCancelMatchAndScore()
    {
        var pvp = Start();
        // The level gate: Ayla (5) is below 30.
        pvp.BattlefieldButton();
        Frames(3);
        Assert.Equal("tips038", AllManage.tsStatic.LabelText.text);
        Assert.Empty(Waiting("LegionOne"));
        AllManage.psStatic.Level = "30";
        pvp.BattlefieldButton();
        Frames(3);
        Assert.Equal(PVPType.inTeam, pvp.battlefieldType);
        Assert.Single(Waiting("LegionOne"));
        pvp.BattlefieldButton();
        Frames(3);
        Assert.Equal(PVPType.holdOn, pvp.battlefieldType);
        Assert.Empty(Waiting("LegionOne"));

        pvp.BattlefieldButton();
        Frames(3);
        var borin = new OtherPlayer();
        borin.Send(Op.LegionPVPAddQueue);
        Frames(2);
        Assert.Equal(PVPType.isReady, pvp.battlefieldType);
        // No one is asked: both go into the battlefield, whose gates open a minute after its start.
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map421" && InRoom.isMessageQueueRunning && PlayerStatus.MainCharacter, 3000));
        Assert.Equal(ArenaType.zhanchang, ArenaControl.areType);
        Frames(5);
        Assert.Matches("^[1-6]?[0-9]info852$", AllManage.tsStatic.LabelText.text);
        Assert.False(AllManage.UICLStatic.DoorWasOpen);
        AllManage.areCLStatic.AddKill(new int[0]);
        Frames(3);
        Assert.Equal("messages0461\nmessages0470", AllManage.areCLStatic.LabelBattlefieldPoint.text);
        // The battlefield's list: each player in it with the portrait of its class (Borin, in the map too, is a ranger).
        borin.Send(Op.PlayerInMap, "Map421");
        AllManage.UICLStatic.ButtonShowPVPInfo();
        Frames(5);
        Assert.Equal(new[] { "Ayla head-zhanshi", "Borin head-youxia" }, AllManage.areCLStatic.invItemArray.Select(x => x.Labelname.text + " " + x.Spriteicon.spriteName));
        // A mage's row shows the mage's portrait.
        Boot.Server.Players.Rows[1]["ProID"].YuanColumnText = "3";
        AllManage.UICLStatic.ButtonShowPVPInfo();
        Frames(5);
        Assert.Equal("Borin head-fashi", AllManage.areCLStatic.invItemArray.Select(x => x.Labelname.text + " " + x.Spriteicon.spriteName).Last());
        Boot.Server.Players.Rows[1]["ProID"].YuanColumnText = "2";
        // A flag of the map that Borin takes is marked his side's; she walks to it, takes it once (JIQIAO 20), it is hers, and taking it again gives nothing.
        borin.Send(Op.BattlefieldGetFlag, "1");
        Frames(3);
        var flag = Object.FindObjectsOfType<TriggerStone>().Single(f => f.flagID == "1");
        Assert.NotEqual(UIControl.myTeamInfo, flag.myFlagID);
        Input.SetAxis("Vertical", 1);
        Frames(15);
        Input.SetAxis("Vertical", 0);
        for (int i = 0; i < 2; i++) { AllManage.WakCLStatic.SendMessage("StartWaFlag"); Frames(160); }
        Assert.Equal((UIControl.myTeamInfo, 20), (flag.myFlagID, AllManage.psStatic.pvp8Info[0]));
        // Its cards are Map421's row's, five of them.
        AllManage.areCLStatic.NextZhanChang();
        Frames(3);
        var cards = AllManage.areCLStatic.cardCLobj.GetComponent<CardControl>().invs;
        Assert.Equal(("8841", "1201222121300000000000000"), (cards[4].itemID.Substring(0, 4), cards[2].itemID));
    }

    [Fact]
    public void ABattlefieldEndsWhenASidesBossFallsTheLoserPaysItsStones()
    {
        Start();
        AllManage.UICLStatic.CreateXueDi();
        Frames(3);
        var rival = new OtherPlayer();
        rival.Send(Op.LegionOneAdd, "MapOut");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map411" && PlayerStatus.MainCharacter, 3000));
        // Borin comes in: his figure takes his values and wears his gear, and nothing throws.
        var thrown = new List<string>();
        UnityEngine.Player.OnException = (e, mb) => thrown.Add(e.ToString());
        var figure = rival.Enter("Map411");
        Frames(100);
        Assert.Equal("Borin", figure.GetComponent<PlayerInfoInit>().playerName);
        // The info, opened twice, lists both each time (clearing its list keeps the row template).
        for (int i = 0; i < 2; i++) { Commands.Run("send UIControl ButtonShowPVPInfo"); Frames(5); }
        Assert.Equal(new[] { "Ayla", "Borin" }, AllManage.areCLStatic.invItemArray.Select(x => x.Labelname.text));
        Assert.Empty(thrown);
        // Borin fells Ayla's side's boss: everyone in the map gets the tally, Borin's side winning; Ayla has lost and is told her PvP stones.
        Boot.Server.Players.Rows[0]["PVPPoint"].YuanColumnText = "7";
        rival.Send(Op.BattlefieldHitBoss, UIControl.myTeamInfo, 100000);
        Assert.Equal("Blue", rival.Heard()[6]);
        Frames(10);
        Assert.Equal("messages039", AllManage.areCLStatic.LabelGround2.text);
        Assert.Equal("info10587", AllManage.areCLStatic.cardCLobj.GetComponent<CardControl>().LabelPVPStoneFall.text);
    }

    [Fact]
    public void TempTeamIsLedByItsMakerLeftAndTakenIntoItsDungeon()
    {
        Start();
        var tasks = AllManage.mtwStatic;
        PanelStatic.StaticBtnGameManager.selectTempListName = "111,1";
        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        Assert.True(UIControl.boolTeamHeadYes);
        Assert.Equal("111,1", Waiting("TempTeam").Single()["Place"].YuanColumnText);
        // Pressed again while leading (the team panel not yet made): the team is left, not a second one made.
        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        Assert.False(UIControl.boolTeamHeadYes);
        Assert.Empty(Waiting("TempTeam"));
        Assert.Equal("info1144", AllManage.tsStatic.LabelText.text);
        // The team panel (show40) names its leave button for the head, and that button leaves too.
        tasks.BtnTaskTempTeamAdd();
        Commands.Run("send UIAllPanelControl show40");
        Frames(3);
        Assert.Equal("buttons022", AllManage.creatFriendTeam.LabText.text);
        Commands.Run("send CreatAndFriendTeam TeamEscClick");
        Assert.Empty(Waiting("TempTeam"));

        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        var rival = new OtherPlayer();
        rival.Send(Op.TempTeamAdd, "111,1");
        AllManage.qrStatic.Yes();
        // In the dungeon's map, its instance goes to the team (TempTeamHeadGoMap) and the pending trip ends; Borin, a member, is asked to follow.
        Assert.True(Boot.Until(() => !UIControl.boolTeamHeadYes, 600));
        Assert.Equal(1, DungeonControl.NowMapLevel);
        Frames(2);
        Assert.Equal(new object[] { AllManage.UICLStatic.nowmapInstanceID, "111,1" }, rival.Heard());
    }

    [Fact]
    public void AJoinerIsATempTeamMemberLeavesOrFollowsItsHeadIn()
    {
        Start();
        var rival = new OtherPlayer();
        rival.Send(Op.TempTeamAdd, "231,1");
        PanelStatic.StaticBtnGameManager.selectTempListName = "231,1";
        AllManage.mtwStatic.BtnTaskTempTeamAdd();
        Frames(3);
        Assert.Equal("info1141", AllManage.tsStatic.LabelText.text);
        Assert.False(UIControl.boolTeamHeadYes);
        Assert.NotEqual("", Loading.TeamID);
        // Asked to follow Borin in, she says no (TeamPlayerYesNO): she leaves; her team ID goes, and Borin is told his team is himself.
        rival.Send(Op.TempTeamHeadGoMap, 1001);
        Frames(2);
        AllManage.qrStatic.No();
        Frames(2);
        Assert.Equal("", Loading.TeamID);
        Assert.Equal(new[] { "10002" }, ((YuanTable)rival.Heard()[0]).Rows.Select(r => r["PlayerID"].YuanColumnText));
        // She joins again; Borin goes in: Ayla is asked to follow, and goes to his instance.
        AllManage.mtwStatic.BtnTaskTempTeamAdd();
        Frames(3);
        rival.Send(Op.TempTeamHeadGoMap, 1001);
        Frames(2);
        Assert.Equal("TeamPlayerYesOK", AllManage.qrStatic.returnFunctionY);
        AllManage.qrStatic.Yes();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map231" && PlayerStatus.MainCharacter, 3000));
        Assert.Equal(0, UIControl.tempTeammapInstensID);
    }
}
