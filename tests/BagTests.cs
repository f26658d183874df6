using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

/// <summary>The bag: moving, equipping, selling, using, arranging, opening boxes; potions, unstuck and the timed grants.</summary>
public class BagTests
{
    const string Helmet = "4105222120000000000000000", Breastplate = "4220222120000000000000000";

    /// <summary>Boots, then gives Ayla this bag (and second bag) and item list and lets the game reload them from her row.</summary>
    static InventoryControl Start(string bag = Helmet + ";8301,03;" + Breastplate + ";8301,02;8901,01;8902,01;;;;;;;;;;", string bag2 = null)
    {
        FreshGame.Start();
        var ic = AllManage.InvclStatic;
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = bag;
        if (bag2 != null) InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = bag2;
        InventoryControl.yt.Rows[0]["Item"].YuanColumnText = "8840,03;";
        ic.StartCoroutine_Auto(ic.ReInitItem());
        Frames(5);
        return ic;
    }

    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;
    static string[] Bag => Row("Inventory1").Split(';');
    static string Notice => AllManage.tsStatic.LabelText.text;


    static BagItem Holding(InventoryControl ic, string item) => ic.BagIt.First(b => b.inv != null && b.inv.itemID.StartsWith(item));

    /// <summary>A drag as NGUI sends it: press, drag, drop on the target, release.</summary>
    static void Drag(BagItem from, BagItem to)
    {
        Input.SetKey("Fire1", true);
        from.SendMessage("OnPress");
        from.SendMessage("OnDrag");
        to.SendMessage("OnDrop", from.gameObject);
        Input.SetKey("Fire1", false);
        Frames(3);
    }

    /// <summary>A click on a bag slot opens the item panel; then one of the panel's buttons.</summary>
    static void Click(BagItem slot, string button)
    {
        slot.SendMessage("OnClick");
        AllManage.InvclStatic.EquepInfo.SendMessage(button);
        Frames(3);
    }

    [Fact]
    public void DraggingMovesAnItemPutsItOnAndTakesItOff()
    {
        var ic = Start();
        var empty = ic.BagIt.First(b => b.inv == null);
        int to = Array.IndexOf(ic.BagIt, empty);
        Drag(Holding(ic, Helmet), empty);
        Assert.Equal(Helmet, Bag[to]);
        Assert.Single(Bag, Helmet);

        var helmetSlot = ic.EquipIt.First(e => e.myType == SlotType.Helmet);
        Drag(empty, helmetSlot);
        Assert.Equal(Helmet, Row("EquipItem").Split(';')[Array.IndexOf(ic.EquipIt, helmetSlot)]);
        Assert.DoesNotContain(Helmet, Bag);

        Drag(helmetSlot, empty);
        Assert.Equal(Helmet, Bag[to]);
        Assert.DoesNotContain(Helmet, Row("EquipItem").Split(';'));
    }

    [Fact]
    public void EquippingFromTheItemPanelAndTheLevelRefusal()
    {
        var ic = Start();
        Click(Holding(ic, Helmet), "ZhuangBeiItem");
        Assert.Contains(Helmet, Row("EquipItem").Split(';'));
        Assert.DoesNotContain(Helmet, Bag);

        // Level 20 armour for a level 5 player: refused with the code's message, and it goes back.
        string bag = Row("Inventory1"), worn = Row("EquipItem");
        Drag(Holding(ic, Breastplate), ic.EquipIt.First(e => e.myType == SlotType.Breastplate));
        Assert.Equal("info613", Notice);
        Assert.Equal(bag, Row("Inventory1"));
        Assert.Equal(worn, Row("EquipItem"));
        Click(Holding(ic, Breastplate), "ZhuangBeiItem");
        Assert.Equal(worn, Row("EquipItem"));
    }

    [Fact]
    public void ABreastplateGoesIntoItsSlotAndItsArmourIntoTheStats()
    {
        FreshGame.Start();
        var ic = AllManage.InvclStatic;
        int armour = int.Parse(AllManage.psStatic.Armor);
        Click(Holding(ic, "4201"), "ZhuangBeiItem");
        Assert.Equal("4201222121300000000000000", Row("EquipItem").Split(';')[6]);
        Assert.True(int.Parse(AllManage.psStatic.Armor) > armour);
    }

    [Fact]
    public void SellingPaysTheItemsPriceAndEmptiesItsSlot()
    {
        var ic = Start();
        int money = int.Parse(Row("Money"));
        var fish = Holding(ic, "8301,03");
        int at = Array.IndexOf(ic.BagIt, fish);
        Click(fish, "MaichuItem");
        // GameItem 8301: LevelID 1 × 100 × 3 in the stack × ItemLevel 1 × ItemCash 1.
        Assert.Equal(money + 300, int.Parse(Row("Money")));
        Assert.Equal("", Bag[at]);
        Assert.Null(fish.inv);

        // A worn item cannot be sold from its slot.
        Click(Holding(ic, Helmet), "ZhuangBeiItem");
        string worn = Row("EquipItem");
        ic.EquipIt.First(e => e.myType == SlotType.Helmet).SendMessage("OnClick");
        ic.EquepInfo.SendMessage("MaichuItem");
        Assert.Equal("tips016", Notice);
        Frames(3);
        Assert.Equal(worn, Row("EquipItem"));
        Assert.Equal(money + 300, int.Parse(Row("Money")));
        // Equipment sells at the panel's price (861 gold and 5 bloodstone at 500 each), and leaves the server's bag at once.
        Click(Holding(ic, Breastplate), "MaichuItem");
        Assert.Equal(money + 300 + 3361, int.Parse(Row("Money")));
        Assert.DoesNotContain(Breastplate, Boot.Server.Players.Rows[0]["Inventory1"].YuanColumnText);
    }

    [Fact]
    public void UsingFoodAndAStaminaPotion()
    {
        var ic = Start();
        // Eating uses one from the first stack of that food.
        Click(Holding(ic, "8301,02"), "ZhuangBeiItem");
        Assert.Equal(new[] { "8301,02", "8301,02" }, Bag.Where(x => x.StartsWith("8301")).Select(x => x.Substring(0, 7)));

        // The stamina potion (GameItem 8840, value 50) fills Power up to the cap of VIP 0 and uses one.
        Assert.Equal("8840,03;", Row("Item"));
        int cap = InventoryControl.xingdongzhi, power = int.Parse(Row("Power"));
        var potion = UnityEngine.Object.FindObjectsOfType<ItemDaoJu>().First(d => d.myid == "8840");
        potion.SendMessage("UseDaoju");
        ic.EquepInfo.SendMessage("UseDaoJu");
        Frames(3);
        Assert.Equal(Math.Min(cap, power + 50).ToString(), Row("Power"));
        Assert.StartsWith("8840,02;", Row("Item"));

        // Stamina at the cap: refused, nothing used.
        potion = UnityEngine.Object.FindObjectsOfType<ItemDaoJu>().First(d => d.myid == "8840");
        potion.SendMessage("UseDaoju");
        ic.EquepInfo.SendMessage("UseDaoJu");
        Frames(3);
        Assert.Equal("tips108", Notice);
        Assert.StartsWith("8840,02;", Row("Item"));
    }

    [Fact]
    public void OpeningABoxAndTheBoxLevelRefusal()
    {
        var ic = Start();
        // The starter box holds pack 1: two Roast Fish for the bag and one Mana Potion for the item list.
        Click(Holding(ic, "8901"), "ZhuangBeiItem");
        Assert.DoesNotContain(Bag, x => x.StartsWith("8901"));
        Assert.Contains("8301,05,1", Bag);
        Assert.Contains("8841,01", Row("Item"));

        // The hero box needs level 10.
        string bag = Row("Inventory1");
        Click(Holding(ic, "8902"), "ZhuangBeiItem");
        Assert.Equal("tips017", Notice);
        Assert.Equal(bag, Row("Inventory1"));

        // No box opens while three or fewer bag slots are free.
        ic = Start("8901,01;" + string.Concat(Enumerable.Repeat(Helmet + ";", 12)) + ";;");
        bag = Row("Inventory1");
        Click(Holding(ic, "8901"), "ZhuangBeiItem");
        Assert.Equal("tips030", AllManage.qrStatic.label.text);
        Assert.Equal(bag, Row("Inventory1"));
        Assert.Equal("8840,03;", Row("Item"));

        // At level 10 with two bags, bag 1 full: the hero box's five fish fill its 19 to 20, the other
        // four fill the second bag's 18 to 20 and leave 2 in a new stack there.
        ic = Start("8301,19,1;8902,01;" + string.Concat(Enumerable.Repeat(Helmet + ";", 13)), "8301,18,1;;;;;;;;;;;;;;;");
        InventoryControl.PlayerInventoryNum = 2;
        AllManage.psStatic.Level = "10";
        Click(Holding(ic, "8902"), "ZhuangBeiItem");
        Assert.Equal("8301,20,1", Bag[0]);
        Assert.Equal(new[] { "8301,20,1", "8301,02,1" }, Row("Inventory2").Split(';').Where(x => x != ""));
    }

    [Fact]
    public void ArrangingMergesStacksAndPutsEquipmentFirst()
    {
        var ic = Start();
        ic.SendMessage("InventoryArrange");
        var items = Bag.Where(x => x != "").ToList();
        Assert.Contains("8301,05,1", items);
        Assert.DoesNotContain("8301,03,1", items);
        int lastEquipment = items.FindLastIndex(x => x.Length == 25 && x[0] < '7');
        Assert.True(lastEquipment < items.FindIndex(x => x.Length < 25));
        Assert.Equal(items.Count, Bag.TakeWhile(x => x != "").Count());
        Assert.Equal("5", Holding(ic, "8301").labelItemNum.text);

        // A full stack ahead of two partial ones: the partial ones merge into one.
        ic = Start("8301,20,1;8301,05,1;8301,03,1;;;;;;;;;;;;;");
        ic.SendMessage("InventoryArrange");
        Assert.Equal(new[] { "8301,20,1", "8301,08,1" }, Bag.Where(x => x != ""));
    }

    [Fact]
    public void PotionsAreBoughtUpToTheCapHealAndCoolDown()
    {
        var ic = Start();
        var ui = AllManage.UICLStatic;
        var shop = UnityEngine.Object.FindObjectOfType<UIXuePingControl>();
        int money = int.Parse(Row("Money"));
        shop.SendMessage("PlusXuePing");
        Frames(3);
        Assert.Equal(1, ic.VipYaoPing);
        Assert.Equal("1", Row("SolutionNum"));
        Assert.True(int.Parse(Row("Money")) < money);
        for (int i = 0; i < ic.maxXuePingNum; i++) { shop.SendMessage("PlusXuePing"); Frames(3); }
        Assert.Equal(ic.maxXuePingNum, ic.VipYaoPing);
        Assert.Equal("info567", Notice);

        // Out of town a potion heals a tenth of the maximum per level; the next waits for the cooldown.
        UIControl.mapType = MapType.fuben;
        var ps = AllManage.psStatic;
        ps.Health = "10";
        ui.SendMessage("UseYaoPing");
        Assert.Equal((10 + int.Parse(ps.Maxhealth) / 10).ToString(), ps.Health);
        Assert.Equal(ic.maxXuePingNum - 1, ic.VipYaoPing);
        ui.SendMessage("UseYaoPing");
        Assert.Equal("tips083", Notice);
        Assert.Equal(ic.maxXuePingNum - 1, ic.VipYaoPing);
        Frames(30 * ui.xuepingcdTimes + 1);
        ui.SendMessage("UseYaoPing");
        Assert.Equal(ic.maxXuePingNum - 2, ic.VipYaoPing);

        // With none left, the player is offered a paid refill; yes pays and heals fully.
        while (ic.VipYaoPing > 0) { Frames(30 * ui.xuepingcdTimes + 1); ui.SendMessage("UseYaoPing"); }
        Frames(30 * ui.xuepingcdTimes + 1);
        int blood = int.Parse(Row("Bloodstone"));
        ui.SendMessage("UseYaoPing");
        AllManage.qrStatic.SendMessage("Yes");
        Frames(3);
        Assert.Equal(ps.Maxhealth, ps.Health);
        // The first paid refill: once FubenCostStone, the price its question shows.
        Assert.Equal(blood - 1, int.Parse(Row("Bloodstone")));
    }

    [Fact]
    public void UnstuckIdleRewardAndTheTimedPotion()
    {
        var ic = Start();
        var ui = AllManage.UICLStatic;
        var player = PlayerStatus.MainCharacter;
        player.position = new Vector3(5, 0, 5);
        ui.SendMessage("UseTuoLi");
        Assert.Equal(ui.StartPoint.position, player.position);
        player.position = new Vector3(5, 0, 5);
        ui.SendMessage("UseTuoLi");
        Assert.StartsWith("info1227", Notice);
        Assert.Equal(new Vector3(5, 0, 5), player.position);

        // Offline from HangUpTime till this log-on: seconds, between a minute and a day.
        var away = DateTime.Parse(Row("LogonTime")) - DateTime.Parse(Row("HangUpTime"));
        Assert.Equal(Mathf.Clamp((int)away.TotalSeconds, 60, 86400), ic.hongU.hangUpSeconds);

        // Ten minutes online give a potion (up to the VIP level's cap, once the row's VIP values are read).
        Boot.Until(() => ic.maxXuePingNum > 0, 600);
        int potions = ic.VipYaoPing;
        InventoryControl.timeShangXian = InRoom.GetInRoomInstantiate().serverTime.AddMinutes(-11).ToString();
        Boot.Until(() => ic.VipYaoPing > potions, 300);
        Assert.Equal(potions + 1, ic.VipYaoPing);
        Assert.Equal("info570", Notice);
    }
}
