using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using GameServer;
using UnityEngine;
using Xunit;
using static FreshGame;
using yuan.YuanMemoryDB;

public class ArenaTests
{
    /// <summary>A second player on the same server (Borin, of the same account): what it hears.</summary>
    class Rival : IPhotonPeerListener
    {
        public PhotonPeer Peer;
        public readonly List<object[]> Events = new List<object[]>();
        public Rival()
        {
            Peer = new PhotonPeer(this, ConnectionProtocol.Udp);
            Peer.Connect(Boot.Address, "DarkSword2");
            Peer.Service();
            Send(Op.SendID, "10002", "2", "Borin", false, "en", Boot.Server.Players.Rows[0]["deviceID"].YuanColumnText, 111, 0f, 0f, 0f);
        }
        public void Send(Op op, params object[] args)
        {
            Peer.OpCustom((byte)op, new Dictionary<byte, object> { { Key.Args, args } }, true);
            Peer.Service();
        }
        public void DebugReturn(DebugLevel level, string message) { }
        public void OnOperationResponse(OperationResponse r) { if (r.ReturnCode != 0) throw new System.Exception(r.DebugMessage); }
        public void OnStatusChanged(StatusCode statusCode) { }
        public void OnEvent(EventData e) { Events.Add((object[])e[Key.Args]); }
    }

    static PVPControl Start()
    {
        FreshGame.Start();
        Commands.Run("add PVPControl ShowLblState");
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

        var rival = new Rival();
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
        new Rival().Send(Op.LegionPVPAddQueue);
        Frames(2);
        Assert.Equal(PVPType.isReady, pvp.battlefieldType);
        AllManage.areCLStatic.AddKill(new int[0]);
        Frames(3);
        Assert.Equal("messages0461\nmessages0470", AllManage.areCLStatic.LabelBattlefieldPoint.text);
    }

    [Fact]
    public void TempTeamIsLedByItsMakerLeftAndTakenIntoItsDungeon()
    {
        Start();
        Commands.Run("add CreatAndFriendTeam");
        var tasks = AllManage.mtwStatic;
        PanelStatic.StaticBtnGameManager.selectTempListName = "111,1";
        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        Assert.True(UIControl.boolTeamHeadYes);
        Assert.Equal("111,1", Waiting("TempTeam").Single()["Place"].YuanColumnText);
        // Pressed again while leading: the team is left, not a second one made.
        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        Assert.False(UIControl.boolTeamHeadYes);
        Assert.Empty(Waiting("TempTeam"));

        tasks.BtnTaskTempTeamAdd();
        Frames(3);
        AllManage.qrStatic.Yes();
        // In the dungeon's map, its instance goes to the team (TempTeamHeadGoMap) and the pending trip ends.
        Assert.True(Boot.Until(() => !UIControl.boolTeamHeadYes, 600));
        Assert.Equal(1, DungeonControl.NowMapLevel);
    }
}
