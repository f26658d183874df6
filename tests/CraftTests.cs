using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

// Crafting, cooking and gathering, each from the start, through the game's own panels and the
// server stand-in's answers.
public class CraftTests
{
    const string Recipe = "9112015500000000840102850101860101870101", Sword = "1120155000000000000000000";

    static void Start()
    {
        FreshGame.Start();
    }

    static string Col(string c) => InventoryControl.yt.Rows[0][c].YuanColumnText;
    static string Bag => Col("Inventory1");
    static string Tip => AllManage.tsStatic.LabelText.text;
    static void Click(string type, string name, string method) { GameObject.Find(name).GetComponent(type).SendMessage(method); Frames(5); }

    // The recipe row of the crafting panel, opened from the main UI and chosen.
    static InventoryProduceControl OpenCrafting()
    {
        AllManage.UICLStatic.SendMessage("showProduct");
        Frames(5);
        AllManage.inventoryProduceStatic.invItemArray[0].SendMessage("GoSelect");
        return AllManage.inventoryProduceStatic;
    }

    // A gathering spot where the player stands: walking into it hands it to the gathering panel.
    static TriggerStone Spot(ConsumablesType type, string id)
    {
        var go = new GameObject("spot");
        go.transform.position = PlayerStatus.MainCharacter.position;
        go.AddComponent<BoxCollider>();
        var ts = go.AddComponent<TriggerStone>();
        ts.myType = type;
        ts.myID = id;
        Frames(2);
        Assert.Same(ts, AllManage.WakCLStatic.nowStone);
        return ts;
    }

    [Fact]
    public void ALearnedRecipeCraftsItsItemFromTheBagsMaterials()
    {
        Start();
        Click("BagItem", "BagSlot10", "OnClick");
        Click("EquepmentItemInfo", "EquepInfo", "ZhuangBeiItem");
        Assert.Equal(Recipe + ";", Col("Formula"));
        Assert.DoesNotContain(Recipe, Bag);
        // The bag's periodic save hands the learned recipe's removal to the server.
        Assert.True(Boot.Until(() => !Boot.Server.Players.Rows[0]["Inventory1"].YuanColumnText.Contains(Recipe), 600));
        var craft = OpenCrafting();
        Assert.True(craft.canProduce);
        craft.SendMessage("DoDaZao");
        Frames(5);
        Assert.Contains(Sword + ";;8401,03,1;8501,02,1;8601,02,1;8701,02,1;", Bag);
        Assert.Equal("3000", Col("Money"));
    }

    [Fact]
    public void CraftingAndLearningRefuseWhatTheirRulesForbid()
    {
        Start();
        // Not learned yet: the make button stays off and DoDaZao only tells so.
        var craft = OpenCrafting();
        Assert.False(craft.canProduce);
        craft.SendMessage("DoDaZao");
        Frames(5);
        Assert.Equal("tips033", Tip);
        Assert.Equal("5000", Col("Money"));
        // Too little prestige for the recipe: nothing learned, the recipe stays in the bag.
        PlayerStatus.MainCharacter.GetComponent<PlayerStatus>().Prestige = "599";
        Click("BagItem", "BagSlot10", "OnClick");
        Click("EquepmentItemInfo", "EquepInfo", "ZhuangBeiItem");
        Assert.Equal("tips013", Tip);
        Assert.Equal("", Col("Formula"));
        Assert.Contains(Recipe, Bag);
        // A recipe is learned once.
        Assert.True(craft.XueXi(Recipe));
        Assert.False(craft.XueXi(Recipe));
        // Too little money: the server refuses, the bag and the purse stay as they were.
        Boot.Server.Players.Rows[0]["Money"].YuanColumnText = "1999";
        string bag = Bag;
        OpenCrafting().SendMessage("DoDaZao");
        Frames(5);
        Assert.Equal(bag, Bag);
        Assert.Equal("1999", Boot.Server.Players.Rows[0]["Money"].YuanColumnText);
    }

    [Fact]
    public void UnlockingCraftingAndCookingSetsTheirFlagsAndOpensCooking()
    {
        Start();
        AllManage.UICLStatic.SendMessage("yesZhiZao");
        AllManage.UICLStatic.SendMessage("yesCook");
        Frames(10);
        Assert.Equal("1", Col("isOpenMake"));
        Assert.Equal("1", Col("isOpenCooking"));
        Assert.True(AllManage.cookCLStatic);
    }

    // The cooking panel, opened with these fish in the bag.
    static CookControl OpenCooking(params string[] fish)
    {
        foreach (var f in fish) AllManage.InvclStatic.AddBagItem(AllResources.InvmakerStatic.GetItemInfo(f, null));
        AllManage.UICLStatic.StartCoroutine(AllManage.UICLStatic.cookReslist());
        Frames(10);
        return AllManage.cookCLStatic;
    }

    [Fact]
    public void RoastingAFishUntilBothSidesAreDonePutsTheMealInTheBag()
    {
        Start();
        var cook = OpenCooking("8201,02");
        cook.SendMessage("KaoYuStart");
        Assert.Contains("8201,01,1", Bag);
        Frames(140);
        Assert.False(cook.King);
        Assert.Contains("8301,04,1", Bag);
        Assert.Equal("1", Col("AimCooking"));
        Assert.Equal("1", Col("CookingExp"));
    }

    [Fact]
    public void RoastingFailsUnevenOrAbandonedAndNeedsTheFishsCookingLevel()
    {
        Start();
        AllManage.InvclStatic.ClearOneBagItem(Recipe); // room for a second fish
        var cook = OpenCooking("8202,01", "8201,02");
        // Perch (fish 2, listed after fish 1) needs 20 cooking experience: refused, nothing used.
        cook.invItemArray[1].SendMessage("GoSelect");
        cook.SendMessage("KaoYuStart");
        Assert.Equal("tips00420", Tip);
        Assert.Contains("8202,01,", Bag);
        // One side out of the fire: the sides part by more than 2 and the fish burns.
        cook.invItemArray[0].SendMessage("GoSelect");
        cook.yu2.transform.localPosition = new Vector3(5, 0, 0);
        cook.SendMessage("KaoYuStart");
        Frames(100);
        Assert.False(cook.King);
        Assert.Equal("tips006", Tip);
        // Leaving while it roasts: the fish is used up, no meal.
        cook.yu2.transform.localPosition = Vector3.zero;
        cook.invItemArray[0].SendMessage("GoSelect");
        cook.SendMessage("KaoYuStart");
        Frames(30);
        cook.SendMessage("KaoYuExit");
        Assert.Equal("tips008", Tip);
        Assert.DoesNotContain("8201,", Bag);
        Assert.Contains("8301,03,1;", Bag);
        Assert.Equal("0", Col("AimCooking"));
    }

    [Fact]
    public void MiningAnOreSpotGivesItsOreAndMiningCredit()
    {
        Start();
        Spot(ConsumablesType.Stone, "8401,01");
        AllManage.WakCLStatic.SendMessage("StartWaStone");
        Frames(160);
        Assert.Contains("8401,06,1", Bag);
        Assert.Equal("1", Col("AimMining"));
        Assert.Equal("1", Col("MiningExp"));
        Assert.Equal("1", Boot.Server.Players.Rows[0]["KUANGGONG_KUANGZHANG_KUANGBA"].YuanColumnText);
    }

    [Fact]
    public void GatheredOreCountsForTheCollectionTaskHeld()
    {
        Start();
        // The way of the task held (3) leads to the guard, who gives Ore for the Smith (31, six iron
        // ores, five in the bag); its own way leads to the ore.
        AllManage.taskILStatic.showInfo();
        Frames(10);
        Object.FindObjectsOfType<TaskNowControl>().First(c => c.name.StartsWith("Anchor - NowTask")).FindWay();
        Frames(300);
        AllManage.UICLStatic.OneNPCTalk();
        Frames(60);
        AllManage.UICLStatic.NPCtaskItem.First(t => t.myTask != null && t.myTask.id == "31").selectme();
        Frames(5);
        AllManage.UICLStatic.TaskInfoNext();
        Frames(5);
        AllManage.UICLStatic.TaskInfoNext();
        Frames(30);
        Assert.EndsWith("31,1,0;", Col("Task"));
        AllManage.taskILStatic.setNow(AllManage.mtwStatic.MainPS.GetPrivateTask("31"));
        AllManage.taskILStatic.FindWay();
        Frames(300);
        Spot(ConsumablesType.Stone, "8401,01");
        AllManage.WakCLStatic.SendMessage("StartWaStone");
        Frames(300);
        Assert.EndsWith("31,2,6;", Boot.Server.Players.Rows[0]["Task"].YuanColumnText);
        Assert.Equal(2, AllManage.mtwStatic.MainPS.GetPrivateTask("31").jindu);
    }

    [Fact]
    public void GatheringFishBoxesAndInterruptionsFollowTheirRules()
    {
        Start();
        var wak = AllManage.WakCLStatic;
        // A hit while gathering breaks it off: no ore.
        Spot(ConsumablesType.Stone, "8401,01");
        wak.SendMessage("StartWaStone");
        Frames(30);
        PlayerStatus.MainCharacter.SendMessage("DaDuan");
        Frames(150);
        Assert.Equal("tips003", Tip);
        Assert.Contains("8401,05,1", Bag);
        // Fishing: pulling in before a bite loses the fish; pulling while the float shows lands it.
        var water = Spot(ConsumablesType.Fish, "8201,01");
        wak.SendMessage("StartWaFish");
        Frames(5);
        wak.SendMessage("StartWaFish");
        Assert.Equal("tips057", Tip);
        wak.SendMessage("StartWaFish");
        for (int i = 0; i < 1300 && !wak.UISpriteFishQuan.enabled; i++) Frames(1);
        wak.SendMessage("StartWaFish");
        Assert.Contains("8201,01,1", Bag);
        Assert.Equal("1", Col("AimFishing"));
        // A chest: its rewards and the box's gold, then it is gone.
        UnityEngine.Object.Destroy(water.gameObject);
        var box = Spot(ConsumablesType.Box, "");
        wak.SendMessage("StartWaBox");
        Frames(160);
        Assert.False(box.gameObject.activeSelf);
        Assert.Equal("5020", Col("Money"));
        // Food: after the meal its health comes back and the food is gone.
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        ps.Health = "50";
        var food = Spot(ConsumablesType.Food, "8301");
        wak.SendMessage("StartWaFood");
        Frames(370);
        Assert.Equal("51", ps.Health);
        Assert.False(food.gameObject.activeSelf);
        // A flag: taking one held by the other side counts, not while moving nor one already held.
        // (Flags stand in a battlefield, whose main UI has made the arena panel that tells the capture.)
        AllManage.UICLStatic.MakePreArena();
        Frames(2);
        var flag = Spot(ConsumablesType.Flag, "");
        flag.myFlagID = UIControl.myTeamInfo;
        wak.SendMessage("StartWaFlag");
        Frames(160);
        Assert.Equal(0, ps.pvp8Info[0]);
        flag.myFlagID = "Blue";
        PlayerStatus.MainCharacter.GetComponent<agentLocomotion>().enabled = true;
        wak.SendMessage("StartWaFlag");
        Frames(160);
        Assert.Equal(0, ps.pvp8Info[0]);
        PlayerStatus.MainCharacter.GetComponent<agentLocomotion>().enabled = false;
        wak.SendMessage("StartWaFlag");
        Frames(160);
        Assert.Equal(20, ps.pvp8Info[0]);
    }
}
