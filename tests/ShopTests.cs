using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

public class ShopTests
{
    static UIControl Start()
    {
        SDKManager.Paid = false;
        SDKManager.Requests.Clear();
        SDKManager.Receipts.Clear();
        FreshGame.Start();
        return AllManage.UICLStatic;
    }

    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;

    /// <summary>Talks to the NPC of that kind and opens its store: the store's list comes from the server.</summary>
    static BagItem[] OpenStore(UIControl ui, NPCFunctions npc)
    {
        ui.nowNPCType = npc;
        ui.NpcFunc();
        Frames(12);
        return AllManage.invCangKuStatic.storeItems;
    }

    /// <summary>Clicks a store slot, then the item panel's buy button, and confirms.</summary>
    static void Buy(BagItem slot)
    {
        slot.SendMessage("OnClick");
        Frames(1);
        slot.EquepInfo.MaichuItem();
        AllManage.qrStatic.Yes();
        Frames(5);
    }

    [Fact]
    public void WeaponShopSellsAnItemOfItsListIntoTheBag()
    {
        var ui = Start();
        var store = OpenStore(ui, NPCFunctions.WeaponShop);
        Assert.Equal(1, AllManage.invCangKuStatic.nowSelectStoreType);
        Assert.Equal("4105222120000000000000000", store[1].inv.itemID);
        Assert.Null(store[2].inv);
        int gold = int.Parse(store[1].inv.costGold), blood = int.Parse(store[1].inv.costBlood);
        Buy(store[1]);
        // The shop asks twice the item's gold; the bag reloads with the item in its first free slot.
        Assert.Equal((5000 - 2 * gold).ToString(), Row("Money"));
        Assert.Equal((100 - blood).ToString(), Row("Bloodstone"));
        Assert.Equal("4105222120000000000000000", Row("Inventory1").Split(';')[9]);
        Assert.Equal("4105222120000000000000000", AllManage.InvclStatic.BagIt[9].inv.itemID);
        Assert.Equal(Row("Money"), Boot.Server.Players.Rows[0]["Money"].YuanColumnText);
    }

    /// <summary>A request as the panels send it (type, a level or count, the item): the server charges what the panel shows.</summary>
    static (string, string, string) Asked(yuan.YuanPhoton.UseMoneyType type, int num1, int num2 = 0)
    {
        AllManage.AllMge.UseNewMoney(type, num1, num2, "", AllManage.UICLStatic.gameObject, "");
        Frames(2);
        return (Row("Money"), Row("Bloodstone"), Row("Power"));
    }

    [Fact]
    public void EachRequestCostsThePriceItsPanelShowsAndNeverPays()
    {
        Start();
        // A bottle at level 5, bottle level 1: 5 × 5 × 1 + 99 gold; a bottle level of -1000 pays nothing.
        Assert.Equal(("4876", "100", "50"), Asked(yuan.YuanPhoton.UseMoneyType.PlusXuePing, 5, 1));
        Assert.Equal(("4876", "100", "50"), Asked(yuan.YuanPhoton.UseMoneyType.PlusXuePing, 5, -1000));
        // Back to the task: level × 200; revival at level 15: (15 / 10 + 0.8) × 5 gold, or FuchouBlood; the bottle's level-up: 10 a level.
        Assert.Equal(("3876", "100", "50"), Asked(yuan.YuanPhoton.UseMoneyType.acc, 5));
        Assert.Equal(("3867", "100", "50"), Asked(yuan.YuanPhoton.UseMoneyType.fuhuo10, 15));
        Assert.Equal(("3867", "95", "50"), Asked(yuan.YuanPhoton.UseMoneyType.fuhuo20, 15));
        Assert.Equal(("3867", "85", "50"), Asked(yuan.YuanPhoton.UseMoneyType.FUBEN_YAOSHUI, 1));
        // Power: the first kill in a level 2 map spends 8 (the map's cost, 8 to 20); the hourly grant fills it to the VIP cap.
        InRoom.GetInRoomInstantiate().Coststrength(yuan.YuanPhoton.CostPowerType.KillNormalMonster, 2, 0, "");
        Assert.Equal(("3867", "85", "42"), Asked(yuan.YuanPhoton.UseMoneyType.Null, 0));
        InRoom.GetInRoomInstantiate().Coststrength(yuan.YuanPhoton.CostPowerType.CommonBlackPrison, 0, 0, "");
        Assert.Equal(("3867", "85", "100"), Asked(yuan.YuanPhoton.UseMoneyType.Null, -50));
        // Two sub-branches: a bloodstone each, as their prompt labels it (info297).
        Assert.Equal(("3867", "83", "100"), Asked(yuan.YuanPhoton.UseMoneyType.CharacterOptions, 2));
        // Only an honour counts up: another client's request to add to his bloodstone is refused.
        var borin = new OtherPlayer();
        borin.Send(GameServer.Op.SetHonor, "Bloodstone", 5000);
        Assert.Equal(("not an honour", "10"), (borin.Refused, Boot.Server.Players.Rows[1]["Bloodstone"].YuanColumnText));
    }

    [Fact]
    public void GrocerySellsAPotionAtItsGameItemPrice()
    {
        var ui = Start();
        var store = OpenStore(ui, NPCFunctions.Grocerystore);
        Assert.Equal(87, AllManage.invCangKuStatic.nowSelectStoreType);
        // A consumable's price is LevelID×100×count×ItemLevel×ItemCash of its GameItem row.
        Assert.Equal(("Stamina Potion", "100"), (store[0].inv.itemName, store[0].inv.costGold));
        Buy(store[0]);
        Assert.Equal("4800", Row("Money"));
        Assert.Equal("8840,01,1", Row("Inventory1").Split(';')[9]);
    }

    [Fact]
    public void RandomStoreRollsTheQualityAndTooLittleMoneyOrAFullBagBuysNothing()
    {
        var ui = Start();
        var store = OpenStore(ui, NPCFunctions.RandomStore);
        Assert.Equal("4301022121300000000000000", store[12].inv.itemID);
        Assert.Null(store[0].inv);
        // With less gold than the price, the item panel's own check sends nothing.
        var ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));
        string money = Row("Money"), bag = Row("Inventory1");
        ps.Money = (int.Parse(store[12].inv.costGold) - 1).ToString();
        Buy(store[12]);
        Assert.Equal(bag, Row("Inventory1"));
        Assert.Equal(money, Boot.Server.Players.Rows[0]["Money"].YuanColumnText);
        ps.GetCombat();
        Buy(store[12]);
        string bought = Row("Inventory1").Split(';')[9];
        Assert.Equal("4301", bought.Substring(0, 4));
        Assert.InRange(bought[4], '1', '4');
        Assert.Equal("4301022121300000000000000".Substring(5), bought.Substring(5));
        // The bag is now full: the server refuses and keeps the gold.
        money = Row("Money");
        bag = Row("Inventory1");
        Buy(store[13]);
        Assert.Equal(money, Row("Money"));
        Assert.Equal(bag, Row("Inventory1"));
    }

    [Fact]
    public void RechargeShowsTheServersPricesAndAnUnpaidBuyAddsNothing()
    {
        var ui = Start();
        ui.StartCoroutine(ui.StoreMoveOn());
        Frames(3);
        var labels = AllManage.buyStoreControl;
        Assert.Equal(new[] { "6", "30", "98", "328" }, new[] { labels.LabelBloodNum1, labels.LabelBloodNum2, labels.LabelBloodNum3, labels.LabelBloodNum4 }.Select(l => l.text));
        Assert.Equal("3280 Bloodstone", labels.LabelBloodName4.text);
        var buy = (BuyStore)Object.FindObjectOfType(typeof(BuyStore));
        buy.Buy2();
        Frames(3);
        Assert.Equal(new[] { "cszz.013", "30", "10001" }, new[] { SDKManager.Requests[0][0], SDKManager.Requests[0][3], SDKManager.Requests[0][4] });
        Assert.Equal("100", Row("Bloodstone"));
        // A purchase callback that no payment stands behind gives nothing either: the server checks.
        ((PlayerStore)Object.FindObjectOfType(typeof(PlayerStore))).Jia("cszz.001");
        Frames(3);
        Assert.Equal("100", Row("Bloodstone"));
    }

    [Fact]
    public void PaidRechargeGoesThroughPlayerStoreJiaOncePerPayment()
    {
        var ui = Start();
        ui.StartCoroutine(ui.StoreMoveOn());
        Frames(3);
        SDKManager.Paid = true;
        ((BuyStore)Object.FindObjectOfType(typeof(BuyStore))).Buy3();
        Frames(3);
        Assert.Equal("1080", Row("Bloodstone"));
        ((PlayerStore)Object.FindObjectOfType(typeof(PlayerStore))).Jia("cszz.003");
        Frames(3);
        Assert.Equal("1080", Row("Bloodstone"));
    }

    [Fact]
    public void VipPanelFollowsServingAndItsThresholds()
    {
        var ui = Start();
        InventoryControl.yt.Rows[0]["Serving"].YuanColumnText = "2";
        InventoryControl.yt.Rows[0]["ServingMoney"].YuanColumnText = "75";
        ((PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus))).GetCombat();
        Commands.Run("send UIAllPanelControl show16");
        Frames(2);
        var vip = (VipControl)Object.FindObjectOfType(typeof(VipControl));
        Assert.Equal("75/150", vip.LabelServingMoney.text);
        Assert.Equal("2", vip.LabelLevel2.text);
        Assert.Equal(0.5f, vip.SliderServingMoney.sliderValue);
        vip.TriggerOnAsID("VipItem - 4");
        Assert.Equal(new[] { "UIM_Prompt_Off", "UIM_Prompt_Off", "UIM_Prompt_Off", "UIM_Prompt_On" }, vip.VipTip.Take(4).Select(t => t.spriteName));
        vip.Select8();
        Assert.Equal("UIM_Prompt_On", vip.VipTip[8].spriteName);
        Assert.Equal("UIM_Prompt_Off", vip.VipTip[3].spriteName);
        // Cost opens the recharge panel, whose prices come from the server.
        vip.Cost();
        Frames(3);
        Assert.Equal("6", AllManage.buyStoreControl.LabelBloodNum1.text);
    }
}
