using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

public class FightTests
{
    static PlayerStatus Start(string map = null)
    {
        FreshGame.Start();
        alljoy.ptime = 0; // a new run's clock starts at 0: a punch held by the last run's auto-battle is not this one's
        if (map != null)
        {
            // The way every door and dungeon goes: the level to reach, then the loading scene.
            Loading.Level = map;
            AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
            Assert.True(Boot.Until(() => Application.loadedLevelName == map && PlayerStatus.MainCharacter, 3000));
            Frames(150);
        }
        return PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
    }


    static GameServer.Server.Session Me => Boot.Server.Sessions.Values.Single(x => x.Row != null);

    static ThirdPersonController Punch()
    {
        var tpc = PlayerStatus.MainCharacter.GetComponent<ThirdPersonController>();
        alljoy.attackButton = true;
        Frames(2);
        return tpc;
    }

    [Fact]
    public void TheStickMovesThePlayerAndTheServerLearnsWhereAndPunchesHoldHimOnlyOutsideTown()
    {
        Start();
        var me = PlayerStatus.MainCharacter;
        Vector3 from = me.position;
        Input.SetAxis("Vertical", 1);
        Frames(30);
        Input.SetAxis("Vertical", 0);
        Frames(10);
        Assert.True(me.position.z - from.z > 5);
        Assert.True(Vector3.Distance(Me.Position, me.position) < 0.5f);
        // In town nobody fights: the punch is refused and nothing slows the player.
        Assert.Equal(MapType.zhucheng, UIControl.mapType);
        Assert.Equal(1f, Punch().Buffspeed);

        Start("Map711");
        Assert.Equal(MapType.yewai, UIControl.mapType);
        // A punch nearly stops the player until the step is over.
        Assert.Equal(0.01f, Punch().Buffspeed);
        Frames(30);
        Assert.Equal(1f, PlayerStatus.MainCharacter.GetComponent<ThirdPersonController>().Buffspeed);
    }

    [Fact]
    public void ADeadPlayerGetsTheRevivePanelAndTheFreeReviveOnlyTheFreeOneBelowLevelTen()
    {
        var ps = Start("Map711");
        ps.Miaosha();
        Frames(5);
        var dead = AllManage.pDeadStatic;
        Assert.True(ps.dead);
        Assert.True(dead.parent.activeSelf);
        // Level 5: both paid revives are refused, and no revive stone (8861) is in the bag.
        dead.fuhuo2();
        dead.fuhuo3();
        dead.fuhuoChongSheng();
        Frames(5);
        Assert.True(ps.dead);
        dead.fuhuo1();
        Frames(3);
        Assert.False(ps.dead);
        Assert.False(dead.parent.activeSelf);
        Assert.Equal(ps.Maxhealth, ps.Health);
        Assert.Equal(int.Parse(ps.Health), Me.HP);
        // The next free revive waits 20 s longer.
        Assert.Equal(1, dead.times);
    }
    [Fact]
    public void FireOnTheGroundBurnsThePlayerThroughABuffThatClearBuffTakesOff()
    {
        var ps = Start("Map711");
        var buffs = ps.GetComponent<PlayerApplyBuff>();
        // A burning patch at the player's feet: its trigger puts buff 11 (300 a tick, 3 s) on him.
        Commands.Run("add Frieground BoxCollider");
        Frames(3);
        Assert.Equal(11, buffs.buff[0].buffID);
        Assert.Equal(300, buffs.buff[0].buffvalue);
        int before = int.Parse(ps.Health);
        Frames(95);
        Assert.True(int.Parse(ps.Health) < before);
        buffs.ClearBuff();
        Assert.All(buffs.buff, b => Assert.Equal(0, b.buffID));
        // A buff told to the map comes back from the server to its owner too (AllResources.ResponseSyncAct).
        ServerRequest.syncAct(ps.instanceID, CommonDefine.ACT_ApplyBuff, "0;11;300;3");
        Frames(2);
        Assert.Equal(11, buffs.buff[0].buffID);
    }

    [Fact]
    public void AFreezeHoldsThePlayerItsWholeTimeAndAStunUnderImmunityFreesItsSlot()
    {
        var ps = Start("Map711");
        var buffs = ps.GetComponent<PlayerApplyBuff>();
        var tpc = ps.GetComponent<ThirdPersonController>();
        // A 4 s freeze (2) put on himself ends, though its echo from the map takes the slot over.
        buffs.ApplyBuff(new[] { 0, 2, 0, 4 });
        Frames(300);
        Assert.False(tpc.bing);
        // One the map tells him of holds him the whole 4 s.
        ServerRequest.syncAct(ps.instanceID, CommonDefine.ACT_ApplyBuff, "0;2;0;4");
        Frames(90);
        Assert.True(tpc.bing);
        // Under stun immunity (21) a stun (1) is shrugged off, and its slot is freed with the rest.
        buffs.ApplyBuff(new[] { 0, 21, 10, 5 });
        Frames(10);
        buffs.ApplyBuff(new[] { 0, 1, 0, 2 });
        Frames(300);
        Assert.All(buffs.buff, b => Assert.Equal(0, b.buffID));
    }

    static MonsterStatus Monster() => (MonsterStatus)Object.FindObjectOfType(typeof(MonsterStatus));

    [Fact]
    public void AHitRunsTheHitPassiveAndAMonstersKnockbackLandsWhereTheServerSays()
    {
        var ps = Start("Map711");
        var m = Monster();
        ps.Dodge = 0;
        // A blow goes to the map; its echo runs the hit passive: two mana a hit for her class.
        int mana = int.Parse(ps.Mana);
        ps.ApplyDamage(new[] { m.PlayerID, 10, 10, 0, 1 });
        Frames(2);
        Assert.Equal(mana + 2, int.Parse(ps.Mana));
        Assert.True(ps.battlemod);
        // The monster's knockback (buff 4, 8 far) asks the server, whose landing point lies away from it.
        float near = Vector3.Distance(ps.transform.position, m.transform.position);
        ps.GetComponent<PlayerApplyBuff>().ApplyBuff(new[] { m.PlayerID, 4, 8, 1 });
        Frames(40);
        Assert.True(Vector3.Distance(ps.transform.position, m.transform.position) > near + 6);
    }

    [Fact]
    public void ABurnOnAMonsterTakesItsHealthAtEachTickThroughTheServer()
    {
        var ps = Start("Map711");
        var m = Monster();
        int hp = int.Parse(m.Health);
        // Buff 11: 10 a tick each 2.9 s for 6 s, three ticks (MonsterApplyBuff.healthdebuff).
        m.GetComponent<MonsterApplyBuff>().ApplyBuff(new[] { ps.instanceID, 11, 10, 6 });
        Frames(600);
        Assert.Equal((hp - 30).ToString(), m.Health);
    }

    [Fact]
    public void AFieldSpawnsItsMonsterThroughTheServerAndPunchesKillItThereForExperience()
    {
        var ps = Start("Map711");
        // The player stands in the spawn point's reach: it asked the server, whose answer made the monster.
        var m = Monster();
        Assert.NotNull(m);
        Assert.Equal("Enemy", m.tag);
        Assert.Equal(m.Maxhealth, m.Health);
        Input.SetAxis("Vertical", 1);
        Frames(22);
        Input.SetAxis("Vertical", 0);
        // Struck, it strikes back: its blow finds the player. (A dodged punch leaves it unstruck: she punches till one lands.)
        for (int i = 0; i < 5 && m.Health == m.Maxhealth; i++) { Punch(); Frames(25); }
        Frames(120);
        Assert.True(int.Parse(ps.Health) < int.Parse(ps.Maxhealth));
        // Each blow goes to the server, whose answer sets the monster's health (a blow may be dodged); potions keep the player up.
        for (int i = 0; i < 40 && !m.dead; i++) { if (int.Parse(ps.Health) < 30) ps.UseXuePing(9); Punch(); Frames(25); }
        Assert.True(m.dead);
        Assert.Equal("0", m.Health);
        // Its experience goes to the player beside it: the server adds it to his row, once.
        Assert.Equal("60", ps.Experience);
        Assert.Equal(ps.Experience, Me.Row["Exp"].YuanColumnText);
    }

    [Fact]
    public void ASpikeTrapHurtsWhoStandsOnItOnceInTwoSeconds()
    {
        var ps = Start("Map711");
        Commands.Run("add TrapItem BoxCollider");
        Frames(3);
        int hp = int.Parse(ps.Health);
        Assert.True(hp < int.Parse(ps.Maxhealth));
        Frames(50);
        Assert.Equal(hp, int.Parse(ps.Health));
        Frames(15);
        Assert.True(int.Parse(ps.Health) < hp);
    }

    [Fact]
    public void DropsHealMoneyAndBloodstoneTheOneWhoWalksOverThem()
    {
        var ps = Start("Map711");
        var me = PlayerStatus.MainCharacter;
        var dc = AllManage.dungclStatic;
        ps.AddHealth(-30);
        int hurt = int.Parse(ps.Health), gold = dc.pickGold, blood = dc.pickBlood;
        for (int kind = 0; kind < 3; kind++)
        {
            // What a dying monster drops (its roll picks 0 health, 1 money, 2 bloodstone).
            AllResources.PickpoolStatic.SpawnPickup(kind, me);
            var drop = Object.FindObjectsOfType<Pickup>().Single(p => p.gameObject.activeInHierarchy);
            me.position = drop.transform.position;
            Frames(3);
            Assert.False(drop.gameObject.activeSelf);
        }
        Assert.True(int.Parse(ps.Health) > hurt);
        Assert.True(dc.pickGold > gold);
        Assert.True(dc.pickBlood > blood);
    }

    [Fact]
    public void BoughtAutoBattleTimeRunsDownWhileItRunsAndTheStickEndsIt()
    {
        var ps = Start("Map711");
        var ai = (PlayerAI)Object.FindObjectOfType(typeof(PlayerAI));
        // With the purchase tip on, buying waits for the player's yes; a no buys nothing.
        PlayerPrefs.SetInt("ConsumerTip", 1);
        ai.GouMai();
        ai.NoMai();
        Frames(5);
        Assert.Equal(0, ps.AutoAITime);
        PlayerPrefs.SetInt("ConsumerTip", 0);
        ai.GouMai();
        Frames(5);
        Assert.Equal(300, ps.AutoAITime);
        Assert.Equal("300", InventoryControl.yt.Rows[0]["AutoAITime"].YuanColumnText);
        ai.AutoTrusteeship();
        Frames(30);
        Assert.True(PlayerAI.AutoAI);
        // Under 30 % health it clicks the main UI's potion button: she drinks one.
        AllManage.InvclStatic.VipYaoPing = 3;
        ps.Health = "10";
        Frames(10);
        Assert.Equal(2, AllManage.InvclStatic.VipYaoPing);
        Assert.Equal((10 + int.Parse(ps.Maxhealth) / 10).ToString(), ps.Health);
        // A second of auto-battle uses a second of the bought time.
        Frames(90);
        int left = ps.AutoAITime;
        Assert.InRange(left, 295, 297);
        Assert.Equal(left.ToString(), InventoryControl.yt.Rows[0]["AutoAITime"].YuanColumnText);
        Input.SetAxis("Horizontal", 1);
        Frames(60);
        Input.SetAxis("Horizontal", 0);
        Assert.False(PlayerAI.AutoAI);
        left = ps.AutoAITime;
        Frames(90);
        Assert.Equal(left, ps.AutoAITime);
        // Simple auto-attack (the quest's Go, a counter-attack) started from idle keeps on in its own mode.
        ai.AutoAttackSimple();
        Frames(125);
        Assert.True(PlayerAI.AutoAI);
        Assert.Equal(CommonDefine.AutoAttackSimple, ai.AutoAIType);
    }
}
