using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

// Quests and NPC talk; tutorial, story, help and daily shortcuts, driven as a player's clicks drive
// them on Map111: the Elder (1002) gives First Steps (4, tutorial lesson 1, with the beginners'
// guide) and Wolf Trouble (6, shut out while 3 is held); Ayla holds A Word with the Guard (3),
// finished at the Guard (1003).
public class QuestTests
{
    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;

    static void Start()
    {
        FreshGame.Start();
    }

    // The talk button (the nearest NPC), the first talk since the map loaded.
    static void TalkToNearestNpc()
    {
        AllManage.UICLStatic.OneNPCTalk();
        Frames(60);
    }

    // A click on the first task line, then Next through its talk.
    static void TakeFirstTaskLine()
    {
        AllManage.UICLStatic.NPCtaskItem[0].selectme();
        Frames(5);
        AllManage.UICLStatic.TaskInfoNext();
        Frames(5);
        AllManage.UICLStatic.TaskInfoNext();
        Frames(30);
    }

    // The task tracker's button opens the panel of the tasks held, the first one selected.
    static TaskNowControl NowTaskPanel()
    {
        AllManage.taskILStatic.showInfo();
        Frames(10);
        return Object.FindObjectsOfType<TaskNowControl>().Single(c => c.name.StartsWith("Anchor - NowTask"));
    }

    [Fact]
    public void TheElderListsWhatHeOffersAndAcceptingSavesTheTaskAsTaken()
    {
        Start();
        TalkToNearestNpc();
        var items = AllManage.UICLStatic.NPCtaskItem;
        Assert.Equal("1002", AllManage.UICLStatic.NowNPCID);
        Assert.Equal("4", items[0].myTask.id);
        Assert.False(items[1].gameObject.activeSelf);
        // The beginners' guide points at the line, then at the accept step, and its click accepts.
        Assert.Equal("selectme", BeginnersGuide.beginnersGuide.functionName);
        items[0].selectme();
        Frames(5);
        AllManage.UICLStatic.TaskInfoNext();
        Frames(5);
        Assert.Equal("InTaskInfoStep1", BeginnersGuide.beginnersGuide.functionName);
        BeginnersGuide.beginnersGuide.OnClick();
        Frames(30);
        Assert.Equal("3,1,0;4,1,0;", Row("Task"));
        Assert.Equal(1, AllManage.mtwStatic.MainPS.GetPrivateTask("4").jindu);
        Assert.Equal(1, AllManage.jiaochengCLStatic.JiaoChengID);
    }

    [Fact]
    public void TheTutorialTaskIsCountedByItsLessonPaidAndIsNotTakenAgain()
    {
        Start();
        TalkToNearestNpc();
        TakeFirstTaskLine();
        var lesson = AllManage.jiaochengCLStatic;
        int money = int.Parse(Row("Money"));
        for (int i = 0; i < 20 && lesson.isGen; i++) { lesson.DoNext(); Frames(2); }
        Frames(30);
        Assert.Equal("3,1,0;", Row("Task"));
        Assert.EndsWith(";4;", Row("CompletTask"));
        Assert.Equal(money + 50, int.Parse(Row("Money")));
        var ps = AllManage.mtwStatic.MainPS;
        ps.AddNewTask(AllManage.mtwStatic.GetTaskAsId("4"), 0);
        Frames(30);
        Assert.Equal("3,1,0;", Row("Task"));
    }

    [Fact]
    public void TheTalkTaskIsFinishedAtTheNpcItsWayLeadsToAndItsExpRaisesTheLevelsItReaches()
    {
        Start();
        int money = int.Parse(Row("Money")), rank = int.Parse(Row("Rank"));
        // 30 short of level 15 at level 5 (ClientParms PlayerExp5 200 to PlayerExp14 560, 40 a level), as the server keeps it.
        Boot.Server.Players.Rows[0]["Exp"].YuanColumnText = InventoryControl.yt.Rows[0]["Exp"].YuanColumnText = "3770";
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        ps.Health = "1";
        NowTaskPanel().FindWay();
        Frames(10);
        // On the way the walk plays at the agent's pace (agentLocomotion).
        Assert.NotEqual(1f, PlayerStatus.MainCharacter.GetComponent<ThirdAnimation>().AniSpeedScale);
        Frames(290);
        Assert.Equal("1003", AllManage.UICLStatic.NowNPCID);
        TakeFirstTaskLine();
        Assert.Equal("", Row("Task"));
        Assert.EndsWith(";3;", Row("CompletTask"));
        Assert.Equal(money + 100, int.Parse(Row("Money")));
        Assert.Equal(rank + 1, int.Parse(Row("Rank")));
        // Its 50 experience makes ten levels, the rest carried over; the level-up tip and full health.
        Assert.Equal(("15", "20"), (Row("PlayerLevel"), Row("Exp")));
        Assert.Equal(("15", "20"), (ps.Level, ps.Experience));
        Assert.Equal("meg021310", AllManage.tsStatic.LabelText.text);
        Assert.Equal(ps.Maxhealth, ps.Health);
    }

    [Fact]
    public void AnItemTaskHandedInAtItsNpcTakesItsItemsOnce()
    {
        Start();
        // The Guard's Ore for the Smith (31): six iron ores. Taken at his line, then twelve in the bag make it ready.
        void NextOnLine31() { AllManage.UICLStatic.NPCtaskItem.First(i => i.myTask?.id == "31").selectme(); Frames(5); AllManage.UICLStatic.TaskInfoNext(); Frames(30); }
        PlayerStatus.MainCharacter.position = AllManage.npcclStatic.GetNPCAsID("1003").transform.position + Vector3.forward * 2;
        TalkToNearestNpc();
        NextOnLine31();
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = Row("Inventory1").Replace("8401,05,1", "8401,12,1");
        Assert.True(Boot.Until(() => Row("Task").EndsWith("31,2,6;"), 150));
        TalkToNearestNpc();
        NextOnLine31();
        Assert.EndsWith(";31;", Row("CompletTask"));
        // Six taken, six left: the server's reply does not take them again.
        Assert.Contains("8401,06,1", Row("Inventory1").Split(';'));
    }

    [Fact]
    public void InATownWithoutTheTasksTargetItsWayLeadsToThePortalWhichOpensTheDungeonList()
    {
        Start();
        Loading.Level = "Map121";
        AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map121" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        // The guard of A Word with the Guard (3) is in Map111: the tracker's Go leads to this town's portal.
        AllManage.taskILStatic.FindWay();
        Frames(300);
        Assert.True(Vector3.Distance(TriggerLoadLevel.chuansongmen.transform.position, PlayerStatus.MainCharacter.position) < 3);
        Assert.Equal("chuansong", AllManage.UIALLPCStatic.nowStr);
    }

    [Fact]
    public void GivingUpDropsTheTaskFromTheRowAndFromItsTargetNpc()
    {
        Start();
        string done = Row("CompletTask");
        var panel = NowTaskPanel();
        Assert.Equal("3", panel.pTask.id);
        panel.fangqi();
        Frames(30);
        Assert.Equal("", Row("Task"));
        Assert.Equal(done, Row("CompletTask"));
        Assert.DoesNotContain(AllManage.npcclStatic.GetNPCAsID("1003").task, t => t != null && t.id == "3");
    }

    [Fact]
    public void AFullTaskLogRefusesTheNewTask()
    {
        Start();
        TalkToNearestNpc();
        var now = AllManage.mtwStatic.MainPS.player.nowTask;
        for (int i = 1; i < now.Length; i++) now[i] = now[0];
        TakeFirstTaskLine();
        Assert.Equal("3,1,0;", Row("Task"));
        Assert.Equal(AllManage.AllMge.Loc.Get("tips072"), AllManage.tsStatic.LabelText.text);
    }

    [Fact]
    public void ProgressReachesHandInOnlyAtTheTasksCount()
    {
        Start();
        var mtw = AllManage.mtwStatic;
        var wolves = mtw.GetTaskAsId("6");
        mtw.MainPS.AddNewTask(wolves, 0);
        Frames(30);
        Assert.EndsWith("6,1,0;", Row("Task"));
        mtw.TaskInfoValue(wolves, TaskValueType.monster);
        Frames(30);
        Assert.EndsWith("6,1,1;", Row("Task"));
        mtw.TaskInfoValue(wolves, TaskValueType.monster);
        Frames(30);
        Assert.EndsWith("6,2,2;", Row("Task"));
        Assert.Equal(2, mtw.MainPS.GetPrivateTask("6").task.jindu);
    }

    [Fact]
    public void ALessonNeedingPointsDoesNotStartWithoutThem()
    {
        Start();
        var lesson = AllManage.jiaochengCLStatic;
        Assert.True(int.Parse(Row("NonPoint")) < 8);
        lesson.StartCoroutine(lesson.SelectJiaoChengAsID(3));
        Frames(10);
        Assert.False(lesson.isGen);
    }

    [Fact]
    public void HelpListsTheHelpTableAndADailyShortcutOpensItsPanel()
    {
        Start();
        Commands.Run("add HelpControl");
        Commands.Run("send UIAllPanelControl show19");
        Frames(3);
        var help = Object.FindObjectOfType<HelpControl>();
        Assert.Equal(Loading.GameHelp.Rows.Count, help.allHelps.Length);
        Assert.Equal("Moving", help.allHelps[0].helpName);
        Assert.Equal(1, help.allHelps[0].helpType);
        AllManage.UICLStatic.EverydayAnimAction(CommonDefine.OpenStrengthen);
        Frames(5);
        Assert.Equal("Anchor - Equpment - Build(Clone)", AllManage.UIALLPCStatic.allPanelobject[8].name);
    }

    [Fact]
    public void TheStoryPlaysItsFirstShotThenHandsOnToTheTalk()
    {
        Start();
        Commands.Run("add Storycamera");
        Frames(2);
        var story = Object.FindObjectOfType<Storycamera>();
        story.StartCoroutine(story.StartStory());
        Assert.True(story.Storyc[0].SCamera.enabled);
        Frames(40);
        Assert.False(story.Storyc[0].SCamera.enabled);
        Assert.Same(Object.FindObjectOfType<TalkControl>(), story.TC);
        Assert.Equal(0, story.TC.LevelID);
    }
}
