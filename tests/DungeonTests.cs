using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

/// <summary>Dungeons: choosing and entering one, clearing it, its cards, leaving, sweeping, its next map; the world boss; the crystals' waves; the defence map.</summary>
public class DungeonTests
{
    static string Row(string col) => InventoryControl.yt.Rows[0][col].YuanColumnText;

    /// <summary>The player walks back with the stick into the town's portal: the dungeon panel lists the maps reached (GetPlace);
    /// she picks map 711 ("7111"), normal difficulty, in the panel's first slot.</summary>
    static MainTaskWork OpenPortal()
    {
        Input.SetAxis("Vertical", -1);
        Frames(60);
        Input.SetAxis("Vertical", 0);
        Frames(10);
        var mtw = AllManage.mtwStatic;
        mtw.MapYouItems[0].SelectOneRightMap();
        Assert.Equal(("711", 1), (mtw.nowTSI.mapID, mtw.nowTSI.nandu));
        return mtw;
    }

    [Fact]
    public void ADungeonIsEnteredClearedRewardedWithACardAndThenSweptFromTown()
    {
        FreshGame.Start();
        var mtw = OpenPortal();
        // Power 7 is below the map's cost of 8 (its level 2, at least 8): she is offered her stamina potion instead.
        Boot.Server.Players.Rows[0]["Power"].YuanColumnText = "7";
        mtw.GoMapRigthAsInt();
        Frames(3);
        Assert.Equal("UseDaoju", AllManage.qrStatic.returnFunctionY);
        Boot.Server.Players.Rows[0]["Power"].YuanColumnText = "50";
        // Ayla's bag has only two free slots: the code keeps her out.
        mtw.GoMapRigthAsInt();
        Frames(5);
        Assert.Equal(AllManage.AllMge.Loc.Get("info885"), AllManage.tsStatic.LabelText.text);
        Assert.Equal("Map111", Application.loadedLevelName);

        // With room in the bag she goes in.
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "8301,03;;;;;;;;;;;;;;;";
        AllManage.InvclStatic.StartCoroutine_Auto(AllManage.InvclStatic.ReInitItem());
        mtw.GoMapRigthAsInt();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        // Cleared without a death: five stars, kept as ten points for 711 on difficulty 1; the cards are the map's RanItem.
        var d = AllManage.dungclStatic;
        d.pickBlood = 7;
        d.StartCoroutine(d.wanchengFuBen());
        Frames(400);
        Assert.Equal(5, d.xingxing);
        Assert.Equal("107", Row("Bloodstone"));
        Assert.Equal("7111,10;", Row("DuplicateEvaNormal"));
        Assert.All(d.donecardinvs, c => Assert.StartsWith("8840", c.itemID));
        // A turned card goes to her items; the same card cannot be turned again.
        d.btnShowEndCard();
        Frames(150);
        var card = AllManage.CardCLStatic.cards[0];
        card.ClickMe();
        Frames(10);
        Assert.Equal("8840,04;", Row("Item"));
        card.ClickMe();
        Frames(10);
        Assert.Equal("8840,04;", Row("Item"));
        // The run's pickups are paid once.
        d.DoneCard();
        Frames(60);
        Assert.Equal("107", Row("Bloodstone"));

        // Leaving takes her back to town, where ten points open the sweep of that map.
        d.SendMessage("DungeonClose");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map111" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        mtw = OpenPortal();
        Assert.True(mtw.ButtonSaoDang.collider.enabled);
        mtw.GoSaoDang();
        Frames(5);
        // Power 8 (the map's level 2, at least 8), then the fee shown: the map's level in gold.
        Assert.Equal("42", Row("Power"));
        Assert.Equal("info1224 2 meg0081", AllManage.qrStatic.label.text);
        d = AllManage.dungclStatic;
        // A sweep's end pays no pickups: she is in town, not in the dungeon.
        d.pickBlood = 5000;
        AllManage.qrStatic.Yes();
        Frames(300);
        Assert.Equal(("4998", "107"), (Row("Money"), Row("Bloodstone")));
        Assert.All(d.donecardinvs, c => Assert.StartsWith("8840", c.itemID));
    }

    [Fact]
    public void TheSecondDifficultyIsEnteredByPayingItsFee()
    {
        FreshGame.Start();
        var mtw = OpenPortal();
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "8301,03;;;;;;;;;;;;;;;";
        int money = int.Parse(Row("Money"));
        // The panel's second slot: map 711 on difficulty 2, whose fee is its MapLevel2 in gold.
        mtw.MapYouItems[1].SelectOneRightMap();
        mtw.GoMapRigthAsInt();
        Frames(5);
        Assert.Equal("info1181 7 info1182", AllManage.qrStatic.label.text);
        AllManage.qrStatic.Yes();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Assert.Equal((2, 7), (DungeonControl.NowMapLevel, DungeonControl.level));
        Assert.True(int.Parse(Row("Money")) < money);
    }

    [Fact]
    public void AHeroDungeonClearedLeadsItsHeadOnToTheNextMap()
    {
        FreshGame.Start();
        var mtw = OpenPortal();
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "8301,03;;;;;;;;;;;;;;;";
        // The hero slot, as the panel sets it in a hero town: dungeon 231 on difficulty 5.
        mtw.MapYouItems[2].SetRigthMap("231", 5);
        mtw.MapYouItems[2].SelectOneRightMap();
        mtw.GoMapRigthAsInt();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map231" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        var d = AllManage.dungclStatic;
        d.StartCoroutine(d.wanchengFuBen());
        Frames(400);
        // 232 follows 231; the trigger at the end hands the player on (MapNext), and the server finds her alone: her own head.
        Assert.Equal("232", d.useNextMap);
        PlayerStatus.MainCharacter.SendMessage("MapNext");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map232" && PlayerStatus.MainCharacter, 3000));
        Assert.Equal(5, DungeonControl.NowMapLevel);
    }

    [Fact]
    public void ABossKilledOnAnotherClientClearsItsPointHereAndTheClearedDungeonLetsHerLeaveUnasked()
    {
        FreshGame.Start();
        Loading.Level = "Map711";
        AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        var sp = Object.FindObjectOfType<MonsterSpawn>();
        sp.spType = SpawnPointType.boss2;
        var d = AllManage.dungclStatic;
        Assert.False(d.isDungeonClear());
        // Borin's client saw the boss die: the point of that ID is cleared here too.
        var rival = new OtherPlayer();
        rival.Send(GameServer.Op.PlayerInMap, "Map711");
        rival.Send(GameServer.Op.Boss2Die, sp.GetComponent<SpawnPointNetView>().CurrentSpawnPointID);
        Frames(2);
        Assert.True(d.isDungeonClear());
        // The kill clears the dungeon (LookBoss): its state (1) goes to the server, whose answer lets the return skip its question.
        Frames(3);
        Assert.Equal(1, AllManage.UICLStatic.nowmapState);
    }

    [Fact]
    public void TheWorldBossComesToWhoJoinsTheActivityAndItsHealthIsTheServers()
    {
        FreshGame.Start();
        AllManage.AllMge.ActivitySet();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map911" && PlayerStatus.MainCharacter, 3000));
        Frames(150);
        // Standing at the boss's point, she wakes the boss, whose full health is the activity's (Activity 5: 100000).
        var boss = Object.FindObjectOfType<BattlefieldCityItem>();
        Assert.Equal("57100(Clone)", boss.name);
        Assert.Equal("100000", boss.Status.Maxhealth);
        // Another player in the map has dealt it 30000 already.
        var other = new OtherPlayer();
        other.Send(GameServer.Op.PlayerInMap, "Map911");
        other.Send(GameServer.Op.ActivityHitBoss, 30000);
        // One of the boss's blows (about 100) fells her at level 5 (60), and now and then it lands before her first: she is kept up.
        var her = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        her.Maxhealth = her.Health = "100000";
        Input.SetAxis("Vertical", 1);
        Frames(22);
        Input.SetAxis("Vertical", 0);
        for (int i = 0; i < 3; i++) { alljoy.attackButton = true; Frames(25); }
        // Each blow goes to the server; the health it answers, from the activity's 100000, is the boss's.
        Assert.InRange(int.Parse(boss.Status.Health), 60000, 69999);
        // Under 80% the boss (a big boss) casts its skill.
        Assert.Equal("info1188", BtnGameManagerBack.my.warnings.warningAllTime1.lblInfo.text);
        // Map912's boss is counted from its own row's 150000.
        InRoom.GetInRoomInstantiate().PlayerInMap("Map912");
        InRoom.GetInRoomInstantiate().ActivityHitBoss(1000);
        Frames(2);
        Assert.Equal("149000", boss.Status.Health);
    }

    [Fact]
    public void InTheIceBattlefieldTheCrystalsSendTheirWavesOnceTheDoorOpens()
    {
        FreshGame.Start();
        Commands.Run("send UIControl ButtonsPVP");
        Frames(2);
        // She opens a battlefield outside (the snowfield); Borin joins it: a match, and both go in.
        AllManage.UICLStatic.CreateXueDi();
        Frames(3);
        new OtherPlayer().Send(GameServer.Op.LegionOneAdd, "MapOut");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map411" && PlayerStatus.MainCharacter, 3000));
        // The door opens as she comes in; five seconds later her crystal calls its first wave at the point.
        var crystal = Object.FindObjectsOfType<DOTMonsterControl>().First(c => c.myTeam == UIControl.myTeamInfo);
        Frames(150);
        int monsters = Object.FindObjectsOfType<MonsterStatus>().Length;
        Assert.Equal(0, crystal.attacktime);
        Frames(300);
        Assert.Equal(1, crystal.attacktime);
        Assert.True(Object.FindObjectsOfType<MonsterStatus>().Length > monsters);
    }

    [Fact]
    public void ATrappedTowerFloorClearedPaysItsExperienceAndCallsTheNextFloorAndLeavingLosesIt()
    {
        FreshGame.Start();
        // From level 15 the tower's panel opens; its entry, answered by the server, takes her to floor 1 (Map721), and back to town after.
        InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText = AllManage.psStatic.Level = "15";
        AllManage.UIALLPCStatic.StartCoroutine(AllManage.UIALLPCStatic.show47());
        Frames(3);
        TrapTower.instance.EnterTower();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map721" && PlayerStatus.MainCharacter, 3000));
        Frames(300);
        var m = Object.FindObjectOfType<MonsterStatus>();
        Input.SetAxis("Vertical", 1);
        Frames(22);
        Input.SetAxis("Vertical", 0);
        for (int i = 0; i < 80 && !m.dead; i++) { AllManage.psStatic.UseXuePing(9); alljoy.attackButton = true; Frames(25); }
        Assert.True(m.dead);
        Frames(5);
        int exp = int.Parse(Row("Exp"));
        // The floor is cleared: the win panel, the server pays floor 1's 100 experience and names floor 2, whose monster comes (potions keep her up).
        for (int i = 0; i < 8; i++) { AllManage.psStatic.UseXuePing(9); Frames(25); }
        Assert.Equal((true, false), (TrapTower.instance.objWin.activeSelf, TrapTower.instance.objLose.activeSelf));
        Assert.Equal(exp + 100, int.Parse(Row("Exp")));
        Assert.Equal(2, UIControl.towerNum);
        Assert.Contains(Object.FindObjectsOfType<MonsterStatus>(), x => !x.dead && x.Health == x.Maxhealth);
        // Leaving asks first; yes loses the floor (the lose panel) and goes back to town.
        AllManage.UICLStatic.StartCoroutine(AllManage.UICLStatic.returnLevel());
        AllManage.qrStatic.Yes();
        Assert.Equal((false, true), (TrapTower.instance.objWin.activeSelf, TrapTower.instance.objLose.activeSelf));
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map111" && PlayerStatus.MainCharacter, 3000));
    }

    [Fact]
    public void TheDefenceMapIsEnteredFromTheListItsWavesHitTheBallAndTheLastClearedFinishesIt()
    {
        FreshGame.Start();
        // Borin holds the ball of light in the defence map: his battle there has begun, and his ball has taken 1000.
        var borin = new OtherPlayer();
        borin.Send(GameServer.Op.PlayerInMap, "Map271");
        borin.Send(GameServer.Op.DefenceBattleStart, 3000);
        borin.Send(GameServer.Op.BallApplyDamage, 1000);
        // The portal's list holds the defence map (reached: 2711) before map 711; a click on it offers it, she picks normal, with room in the bag.
        var mtw = OpenPortal();
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "8301,03;;;;;;;;;;;;;;;";
        Commands.Run("send TaskSceneIcon@RightTksIcon0(Clone) SelectThisMap");
        mtw.MapYouItems[0].SelectOneRightMap();
        Assert.Equal(("271", 1), (mtw.nowTSI.mapID, mtw.nowTSI.nandu));
        mtw.GoMapRigthAsInt();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map271" && PlayerStatus.MainCharacter, 3000));
        var ball = Object.FindObjectOfType<TMonsterControl>();
        var shown = Object.FindObjectOfType<ShowMonsterHP>();
        // He has held it for 345 s: ten seconds on, her ball (level 3: 3000) joins his battle at its eighth wave.
        Boot.Server.DefenceBegun["Map271"] = Time.time - 345;
        Frames(320);
        Assert.Equal(("8", "3000/3000"), (shown.labelNumber.text, shown.labelHP.text));
        // The monsters reach the ball and strike it (MonsterAI's close attack); their blows, sent on from five seconds on, come back as his battle's health.
        Assert.True(Boot.Until(() => ball.Health < 2000, 1500));
        Assert.Equal(ball.Health + "/3000", shown.labelHP.text);
        // The ninth wave brings its boss (the monsters: waves 8 and 9, and the boss); Borin kills them, and with none left the battle is finished.
        Assert.True(Boot.Until(() => ball.canFinish && Object.FindObjectsOfType<MonsterStatus>().Length == 3, 300));
        foreach (var m in Object.FindObjectsOfType<MonsterNetView>())
            borin.Send(GameServer.Op.MonsterDamaged, m.MonsterID, 100000, "0,1,0,0,100000,0,0,Player");
        Assert.True(Boot.Until(() => !Boot.Server.DefenceBegun.ContainsKey("Map271"), 600));
    }
}
