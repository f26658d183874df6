using UnityEngine;
using Xunit;
using static FreshGame;

/// <summary>Forge, punch and inlay, break down and batch-sell, driven as a player's clicks drive them.</summary>
public class ForgeTests
{
    // Ayla's first bag: A (breastplate, level 1, quality 2, no hole), B (spaulders, quality 3), and a ruby stack.
    const string A = "4201222121300000000000000", B = "4301322121300000001000000";

    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;

    /// <summary>Boots into the map; edit changes the client's row first (what the player holds), then the main UI's button opens the panel
    /// (show2 the forge, show18 punch and inlay, show38 break down).</summary>
    static void Start(System.Action edit, string show)
    {
        FreshGame.Start();
        edit?.Invoke();
        Commands.Run("send UIAllPanelControl " + show);
        Frames(30);
    }

    static void Send(string type, string method) => Commands.Run("send " + type + " " + method);


    static void SetItem(string from, string to) => InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = Row("Inventory1").Replace(from, to);

    [Fact]
    public void ForgingWithBloodstoneRaisesTheBuildValueAndPaysTheShownPrice()
    {
        Start(null, "show2");
        var forge = Object.FindObjectOfType<EquepmentBuildControl>();
        Assert.Equal(A, forge.invItemArray[0].inv.itemID);
        Send("EquepmentBuildControl", "UseBloodStone");
        Send("EquepmentBuildControl", "DoDaZao");
        // The success shows its effect (UIControl.BuildSuccessful).
        Assert.True(Boot.Until(() => forge.SuccessfulPar.particleCount > 0, 100));
        Frames(100);
        // Quality 2 adds 4; level 1 × quality 2 × 50 gold, 10 bloodstone, the Green marrow of Equipmentenhance level 1.
        Assert.StartsWith("4201222121300000040000000;", Row("Inventory1"));
        Assert.Equal(("4900", "90", "98", "98", "1"), (Row("Money"), Row("Bloodstone"), Row("MarrowIron"), Row("MarrowGold"), Row("EquipUpdateNum")));
        Assert.Equal("4201222121300000040000000", forge.invItemArray[0].inv.itemID);
    }

    [Fact]
    public void ForgingIsRefusedWithTooLittleGoldOrAtTheBuildCap()
    {
        // The cap for quality 2 at level 5 is 5 × 6 + 12 = 42.
        Start(() => SetItem(A, "4201222121300000420000000"), "show2");
        var forge = Object.FindObjectOfType<EquepmentBuildControl>();
        Send("EquepmentBuildControl", "DoDaZao");
        Frames(80);
        Assert.Equal("tips010", AllManage.tsStatic.LabelText.text);
        // B costs 1 × 3 × 50 gold.
        forge.invItemArray[1].GoSelect();
        AllManage.psStatic.Money = "100";
        Send("EquepmentBuildControl", "DoDaZao");
        Frames(80);
        Assert.Equal("tips011", AllManage.tsStatic.LabelText.text);
        Assert.Equal(("5000", "0", "100"), (Row("Money"), Row("EquipUpdateNum"), Row("MarrowIron")));
        Assert.Contains(B + ";", Row("Inventory1"));
    }

    [Fact]
    public void TheVipCapOfAttemptsStartsTheCooldownWhichGoldEnds()
    {
        // VIP 1 may forge 15 times (PlayerService EquipItemUPdate) before the 5-minute wait.
        Start(() => InventoryControl.yt.Rows[0]["Serving"].YuanColumnText = "1", "show2");
        var forge = Object.FindObjectOfType<EquepmentBuildControl>();
        Assert.Equal(15, forge.maxTimesTieZhang);
        forge.timesTieZhang = 14;
        Send("EquepmentBuildControl", "DoDaZao");
        Frames(100);
        Assert.True(forge.isBuildCD);
        Assert.NotEqual("2026-01-01 00:00:00", Row("EquipUpdateCD"));
        int wait = forge.NowCDTime, gold = int.Parse(Row("Money"));
        Assert.InRange(wait, 1, 5);
        // The next press offers to pay the minutes left; yes pays them and resets the count.
        Send("EquepmentBuildControl", "DoDaZao");
        Frames(5);
        Assert.StartsWith("info293", AllManage.qrStatic.label2.text);
        Send("QueRen", "Yes");
        Frames(5);
        Assert.False(forge.isBuildCD);
        Assert.Equal(("0", (gold - wait).ToString()), (Row("EquipUpdateNum"), Row("Money")));
    }

    [Fact]
    public void PunchingOpensAHoleAndInlayingSetsOneStoneOfTheStack()
    {
        Start(null, "show18");
        Send("UIControl", "yesBaoShi");
        Frames(5);
        Assert.Equal("1", Row("isOpenInlay"));
        var punch = Object.FindObjectOfType<EquepmentPunchControl>();
        // A's first socket is shut: its button punches.
        Send("EquepmentHoleButton@Socket1", "clickMe");
        Frames(5);
        Send("QueRen", "Yes");
        Frames(5);
        // The first hole makes the count 2 (one open socket, as EquepmentItemInfo shows it) for HoleInt's 5 bloodstone.
        Assert.StartsWith("4201222121300000002000000;", Row("Inventory1"));
        Assert.Equal("4201222121300000002000000", punch.myEBI.inv.itemID);
        // Now open, the same socket's button lists the stones to set in it.
        Send("EquepmentHoleButton@Socket1", "clickMe");
        Frames(3);
        Assert.Equal("8111,02,1", Assert.Single(punch.invStoneItemArray).inv.itemID);
        Send("EquepmentStoneItem", "SelectMe");
        Send("EquepmentPunchControl", "isDoHole");
        Frames(5);
        Send("QueRen", "Yes");
        Frames(5);
        // Socket 1 holds the ruby's type and level; level 1 × 10 + quality 2 × 50 gold and 1 + 2 bloodstone.
        Assert.StartsWith("4201222121300000002110000;", Row("Inventory1"));
        Assert.Contains(";8111,01", Row("Inventory1"));
        Assert.Equal(("4890", "92"), (Row("Money"), Row("Bloodstone")));
    }

    [Fact]
    public void PunchingAnItemWithAllHolesOpenSendsNothing()
    {
        Start(() => SetItem(A, "4201222121300000004000000"), "show18");
        Send("EquepmentPunchControl", "DaKong");
        Frames(5);
        Assert.Equal("", AllManage.qrStatic.label2.text);
        Assert.StartsWith("4201222121300000004000000;", Row("Inventory1"));
    }

    [Fact]
    public void BreakingDownGivesTheShownMarrowAndTheBloodstoneDoublesIt()
    {
        Start(null, "show38");
        var breakdown = Object.FindObjectOfType<EquipmentBreakdownControl>();
        // A: Equipmentresolve level 1, Green.
        Assert.Equal(("3", "2"), (breakdown.LabelUSIron.text, breakdown.LabelUSGold.text));
        Send("EquipmentBreakdownControl", "DoDaZao");
        Frames(5);
        Assert.StartsWith(";" + B + ";", Row("Inventory1"));
        Assert.Equal(("103", "102"), (Row("MarrowIron"), Row("MarrowGold")));
        // B with the bloodstone: twice the Blue marrow, for (1 + 3) / 2 stones.
        breakdown.invItemArray[0].GoSelect();
        Send("EquipmentBreakdownControl", "UseBloodStone");
        Assert.Equal(("8", "6"), (breakdown.LabelUSIron.text, breakdown.LabelUSGold.text));
        Send("EquipmentBreakdownControl", "DoDaZao");
        Frames(5);
        Assert.DoesNotContain(B, Row("Inventory1"));
        Assert.Equal(("111", "108", "98"), (Row("MarrowIron"), Row("MarrowGold"), Row("Bloodstone")));
    }

    [Fact]
    public void BatchActionsTakeOnlyTheTickedQualities()
    {
        Start(null, "show38");
        // Nothing ticked: batch selling does nothing.
        Send("EquipmentBreakdownControl", "ButnBatchSell");
        Frames(5);
        Assert.Contains(B, Row("Inventory1"));
        // Quality 3 sold at the price the panel adds up (B: 210 gold and 1 bloodstone at 500); the quality 2 items stay.
        Send("EquipmentBreakdownControl", "ButnSelect3");
        Send("EquipmentBreakdownControl", "ButnBatchSell");
        Frames(5);
        Assert.DoesNotContain(B, Row("Inventory1"));
        Assert.Equal("5710", Row("Money"));
        // Quality 2 broken down with the bloodstone: all three quality 2 items go for (1 + 2) / 2 + (5 + 2) / 2 + (20 + 2) / 2
        // stones, A gives twice its level 1 Green marrow.
        Send("EquipmentBreakdownControl", "ButnSelect3");
        Send("EquipmentBreakdownControl", "ButnSelect2");
        Send("EquipmentBreakdownControl", "UseBloodStone");
        Send("EquipmentBreakdownControl", "ButnBatchDecomposition");
        Frames(5);
        Assert.DoesNotContain("42012", Row("Inventory1"));
        Assert.DoesNotContain("41052", Row("Inventory1"));
        Assert.Equal(("106", "104", "85"), (Row("MarrowIron"), Row("MarrowGold"), Row("Bloodstone")));
    }
}
