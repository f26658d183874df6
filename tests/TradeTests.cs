using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static FreshGame;

/// <summary>Trading, inspecting another player, training and team chat, driven as a player's clicks drive them.</summary>
public class TradeTests
{
    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;
    static string Saved(string column) => Boot.Server.Players.Rows[0][column].YuanColumnText;
    static string Tip => AllManage.tsStatic.LabelText.text;
    static void Send(string type, string method) => Commands.Run("send " + type + " " + method);

    static void Start(params string[] panels)
    {
        FreshGame.Start();
        foreach (var p in panels) Commands.Run("add " + p);
        Frames(30);
    }

    /// <summary>Borin asks to trade; the info button that his ask shows asks Ayla, who answers yes or no.</summary>
    static void Answer(OtherPlayer borin, string button)
    {
        borin.Send(Op.TransactionRequest, "OK", "Transaction", "10001", "DarkSword2", "PlayerInfo");
        Frames(2);
        Send("ButtonForwardInfo", "ClickReturn");
        Send("QueRen", button);
        Frames(30);
    }

    [Fact]
    public void AnAskAcceptedOpensTheTradeForBothAndRefusedTellsTheAsker()
    {
        Start();
        var trade = AllManage.UICLStatic.TransactionC;
        var borin = new OtherPlayer();
        borin.Send(Op.PlayerInMap, "Map111");
        Answer(borin, "No");
        Assert.Equal(new object[] { "Ayla" }, borin.Heard());
        Assert.Equal("", trade.transactionID);
        Answer(borin, "Yes");
        Assert.Equal(("Borin", "10002"), (trade.lblPlayerName.text, trade.playerID));
        Assert.Equal(new object[] { "Ayla", trade.transactionID }, borin.Heard());
        // An ask to a character not in the game is refused.
        borin.Send(Op.TransactionRequest, "OK", "Transaction", "10003", "DarkSword2", "PlayerInfo");
        Assert.Equal("no player 10003 in the game", borin.Refused);
    }

    [Fact]
    public void ClickingAnotherPlayerShowsHisNameLevelAndTitleWithTheTitlesRank()
    {
        Start();
        var borin = new OtherPlayer();
        var copy = borin.Enter("Map111");
        Frames(10);
        copy.SendMessage("OnClick");
        Frames(10);
        var panel = Object.FindObjectOfType<OtherPlayerControl>();
        Assert.Equal(("Borin", "1", "Knight", "10002"), (panel.LabelName.text, panel.LabelLevel.text, panel.LabelTitle.text, panel.playerID));
        Assert.Equal(2, copy.GetComponent<PlayerInfoInit>().rankInt);
        // A click on one's own character opens nothing.
        Object.Destroy(panel.gameObject);
        PlayerStatus.MainCharacter.SendMessage("OnClick");
        Frames(10);
        Assert.Null(Object.FindObjectOfType<OtherPlayerControl>());
        // Borin clicked while the panel is hidden: he is shown once the panel appears.
        var pc = AllManage.UIALLPCStatic;
        pc.showJiaoYi25();
        pc.allPanelobject[4].SetActiveRecursively(false);
        copy.SendMessage("OnClick");
        Frames(10);
        pc.StartCoroutine(pc.show25());
        Frames(10);
        Assert.Equal("Borin", Object.FindObjectOfType<OtherPlayerControl>().LabelName.text);
    }

    [Fact]
    public void TrainingKeepsOrDropsTheRolledStatsAndRefusesLockedTiersAndTooFewPoints()
    {
        Start();
        Send("UIAllPanelControl", "show22");
        Frames(10);
        var xl = Object.FindObjectOfType<XunLianControl>();
        // Tiers 3 to 5 show the bloodstone they charge.
        Assert.Equal(new[] { "buttons47112", "buttons47120", "buttons47140" }, new[] { xl.RightXiaoHaoText3, xl.RightXiaoHaoText4, xl.RightXiaoHaoText5 }.Select(l => l.text));
        string[] stats = { "Stamina", "Strength", "Agility", "Intellect", "Focus" };
        // No free points: tier 1 is refused; VIP 0 opens tiers 1 to 3 only, so tier 4 is locked.
        Send("XunLianControl", "Xun1");
        Frames(3);
        Assert.Equal("tips059", Tip);
        Send("XunLianControl", "Xun4");
        Frames(3);
        Assert.Equal("tips055", Tip);
        Assert.Null(Boot.Server.Sessions.Values.First().Training);
        // With 12 free points tier 1 trains for gold: level 5 needs 60, so (60 - 12) / 6 * 40 + 500 = 820. Dropped: the stats stay.
        AllManage.psStatic.NonPoint = 12;
        Send("XunLianControl", "Xun1");
        Frames(20);
        Assert.Equal(("4180", "4180"), (Row("Money"), Saved("Money")));
        Send("XunLianControl", "xExit");
        Frames(20);
        foreach (var s in stats) Assert.Equal("10", Row(s));
        // Kept: each stat moves by what the panel showed.
        Send("XunLianControl", "Xun2");
        Frames(20);
        var shown = new[] { xl.MidText1, xl.MidText2, xl.MidText3, xl.MidText4, xl.MidText5 }.Select(l => int.Parse(l.text.Split('\n')[1])).ToArray();
        Send("XunLianControl", "xSave");
        Frames(20);
        for (int i = 0; i < 5; i++) Assert.Equal((10 + shown[i]).ToString(), Row(stats[i]));
        Assert.Equal(10 + shown[0], AllManage.psStatic.Stamina);
        Assert.False(xl.ObjSave.activeSelf);
        // Tier 3 trains for its 12 bloodstone.
        AllManage.psStatic.NonPoint = 12;
        Send("XunLianControl", "Xun3");
        Frames(20);
        Assert.Equal("88", Row("Bloodstone"));
        Assert.True(xl.ObjSave.activeSelf);
    }

    [Fact]
    public void AnItemPostedToTheTeamShowsItsLinkBesideTheSenderAndChatNeedsLevelFive()
    {
        Start("TeamItem");
        var ui = AllManage.UICLStatic;
        var me = Object.FindObjectOfType<TeamItem>();
        me.LabelName.text = "Ayla";
        ui.addtmItem(me);
        Commands.Run("send BagItem@BagSlot0 OnClick");
        Send("EquepmentItemInfo@EquepInfo", "FaLiaoTian");
        Frames(10);
        Assert.Equal("Ayla: [4201222121300000000000000]", ui.LabelTeamUp.text);
        InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText = "4";
        ui.StartCoroutine(ui.ShowLiaoTian());
        Assert.Equal(AllManage.AllMge.Loc.Get("info846"), Tip);
    }
}
