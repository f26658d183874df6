using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
    static PlayerStatus Start(string map = null)
    {
        UnityEngine.Player.Reset();
        InstantiateAllResources.InstantiateBool = false;
        PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
        Assert.True(Boot.Run(3000, s => { }));
        if (map != null)
        {
            // The way every door and dungeon goes: the level to reach, then the loading scene.
            Loading.Level = map;
            AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
            Assert.True(Boot.Until(() => Application.loadedLevelName == map && PlayerStatus.MainCharacter, 3000));
            Frames(60);
        }
        return PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) UnityEngine.Player.Frame(); }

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
        Commands.Run("add PlayerDead");
        var dead = AllManage.pDeadStatic;
        ps.Miaosha();
        Frames(5);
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
}
