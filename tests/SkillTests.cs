/*
 * Tests for skills, talent branches, soul pets and mounts that reset the game, then act through
 * the same panel methods and coroutines a click would run. Each action starts a coroutine or sends
 * a message and then waits a fixed number of Frames, so the panel code and the server's answer can
 * run before the test reads anything. Results are read from the client's copy of the player row
 * (Row), the prompt label (Tip), or the server's row in Boot.Server.Players. The tests share the
 * static AllManage references, so every test calls Start before anything else.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static FreshGame;

/// <summary>Skills and talent branches, soul pets, mounts, through the game's own panels.</summary>
public class SkillTests
{
    /// <summary>
    /// Resets the game and returns the opened skill panel, so tests that use only souls or mounts
    /// still begin with that panel made.
    /// </summary>
    static SkillControl Start()
    {
        FreshGame.Start();
        return OpenSkills();
    }

    /// <summary>The skill button: opens the skill panel (from its prefab the first time).</summary>
    static SkillControl OpenSkills()
    {
        AllManage.UIALLPCStatic.StartCoroutine(AllManage.UIALLPCStatic.show32());
        // The panel reference is read only after these frames, so show32 has had time to set
        // AllManage.SkillCLStatic.
        Frames(10);
        return AllManage.SkillCLStatic;
    }

    /// <summary>
    /// The client's copy of the first player row; tests set the server's copy directly to change
    /// what the server will accept.
    /// </summary>
    static string Row(string column) => InventoryControl.yt.Rows[0][column].YuanColumnText;
    /// <summary>
    /// Assertions compare this label with localisation keys such as tips044 as they stand.
    /// </summary>
    static string Tip => AllManage.tsStatic.LabelText.text;

    /// <summary>Clicks a skill of the list, then the detail panel's level-up button.</summary>
    static void LevelUp(SkillItem item)
    {
        item.StartCoroutine(item.OnClick());
        // Four frames let OnClick select the skill and fill the detail panel before upSkill reads
        // it; the six after let the server's answer update the row.
        Frames(4);
        AllManage.SkillObjDet.upSkill();
        Frames(6);
    }

    static BranchControl OpenBranches()
    {
        AllManage.UIALLPCStatic.StartCoroutine(AllManage.UIALLPCStatic.show15());
        Frames(8);
        // Returns null if show15 has not made the branch panel within the eight frames.
        return Object.FindObjectOfType<BranchControl>();
    }

    static void DoneTask(string id)
    {
        var player = AllManage.mtwStatic.MainPS.player;
        // Adds the ID only to the client's player object; doneTaskID is an array, so a new array
        // is built rather than grown in place.
        player.doneTaskID = player.doneTaskID.Concat(new[] { id }).ToArray();
    }

    [Fact]
    public void LevellingASkillPaysTheNextRanksPriceAndRaisesItsRank()
    {
        var sc = Start();
        // Skill holds one ';'-separated entry per skill, two digits each: rank, then branch. "10"
        // is rank 1 with no branch.
        Assert.Equal("10", Row("Skill").Split(';')[0]);
        LevelUp(sc.skItems[0]);
        // Rank 2 of skill 1 asks for level 3 and 200 gold (PlayerSkill levelattribut).
        Assert.Equal("20;10;10;00", string.Join(";", Row("Skill").Split(';').Take(4)));
        // 5000 starting gold less the rank's 200.
        Assert.Equal("4800", Row("Money"));
    }

    [Fact]
    public void LevelUpIsRefusedBelowTheRanksLevelWithoutMoneyOrOutsideTheTaskAndBranch()
    {
        var sc = Start();
        LevelUp(sc.skItems[0]);
        // Rank 3 asks for level 6: Ayla is 5, so the button stays off.
        Assert.False(sc.skItems[0].thisSkillCanUpDate);
        LevelUp(sc.skItems[0]);
        Assert.StartsWith("20;", Row("Skill"));
        // The server refuses a payment beyond the wallet: nothing changes.
        Boot.Server.Players.Rows[0]["Money"].YuanColumnText = "0";
        LevelUp(sc.skItems[1]);
        Assert.StartsWith("20;10;", Row("Skill"));
        // Skill 4 belongs to a branch: it needs task 23 done first.
        sc.StartCoroutine(sc.UpDateOneSkill("4"));
        Frames(3);
        Assert.Equal("tips044", Tip);
        Assert.Equal("00", Row("Skill").Split(';')[3]);
    }

    [Fact]
    public void SubBranchIsSavedAndAResetClearsItAndGivesOnePointALevel()
    {
        var sc = Start();
        // Picks sub-branch 1 for the first skill; the choice reaches the row only after
        // SaveAllBranch, giving "11" (rank 1, branch 1).
        sc.zxItems[0].SkillZhiXian1();
        sc.SaveAllBranch();
        Frames(5);
        Assert.StartsWith("11;10;", Row("Skill"));
        // 600 on the server: the 500 reset leaves 100, and WashAttributePoints counts the reset.
        Boot.Server.Players.Rows[0]["Bloodstone"].YuanColumnText = "600";
        sc.Buttonxidian();
        Frames(3);
        sc.YesXiDian();
        Frames(5);
        Assert.StartsWith("10;10;", Row("Skill"));
        // One point a level at level 5.
        Assert.Equal("5", Row("SkillPoint"));
        // The first reset costs 500 bloodstone; the next one 600.
        Assert.Equal(("100", "1"), (Row("Bloodstone"), Row("WashAttributePoints")));
        // A second reset waits for the first one's answer.
        sc.Buttonxidian();
        Assert.Equal("info1025", Tip);
    }

    [Fact]
    public void OnlyLearnedSkillsGoOnTheShortcutBarOnceEach()
    {
        var sc = Start();
        sc.skItems[3].StartCoroutine(sc.skItems[3].OnClick());
        Frames(4);
        AllManage.SkillObjDet.select1();
        Frames(3);
        // Skill 4 is not learned, so select1 leaves shortcut slot 0 empty.
        Assert.Equal("", sc.STitem[0].skillID);
        sc.skItems[1].StartCoroutine(sc.skItems[1].OnClick());
        Frames(4);
        AllManage.SkillObjDet.select1();
        Frames(3);
        sc.STitem[2].OnDrop(sc.skItems[2].gameObject);
        sc.STitem[3].OnDrop(sc.skItems[1].gameObject);
        Frames(2);
        // Slot 3 stays empty ("0,,") after skItems[1] is dropped on it, because that skill already
        // sits in slot 0 from select1.
        Assert.Equal("3,2,ProID_12;0,,;3,3,ProID_13;0,,;", Row("SkillsPostion"));
    }

    [Fact]
    public void FirstBranchNeedsTask23AndChangingItCostsSelectBranchBloodstone()
    {
        Start();
        var bc = OpenBranches();
        // The panel shows the change's price: SelectBranch, 1000 bloodstone.
        Assert.Equal("meg02071000messages053", bc.LabelCost.text);
        bc.select1();
        // Without task 23 the save is refused and SkillsBranch stays "0".
        bc.SaveBranch();
        Assert.Equal("tips002", Tip);
        Assert.Equal("0", Row("SkillsBranch"));
        DoneTask("23");
        // The first choice needs no confirmation and no bloodstone; the later change goes through
        // YesSaveBranch.
        bc.SaveBranch();
        Frames(3);
        Assert.Equal("1", Row("SkillsBranch"));
        // Branch 1 opens skills 4-9 and passives 18-20 (passive slots 2-4), not branch 2's.
        var sc = AllManage.SkillCLStatic;
        OpenSkills();
        sc.StartCoroutine(sc.UpDateOneSkill("21"));
        Frames(3);
        Assert.Equal("info748", Tip);
        sc.StartCoroutine(sc.UpDateOneSkill("18"));
        Frames(6);
        // Index 17 is the entry for skill 18, since entries are in skill order from index 0.
        Assert.Equal("10", Row("Skill").Split(';')[17]);
        Assert.Equal(10, PlayerStatus.MainCharacter.GetComponent<PassiveSkill>().SkillP[2].level);
        bc = OpenBranches();
        bc.select2();
        bc.SaveBranch();
        // Exactly the 1000 the change costs, so the server's balance ends at 0.
        Boot.Server.Players.Rows[0]["Bloodstone"].YuanColumnText = "1000";
        bc.YesSaveBranch();
        Frames(5);
        Assert.Equal("2", Row("SkillsBranch"));
        Assert.Equal("0", Row("Bloodstone"));
    }

    [Fact]
    public void ALearnedKillPassiveGivesItsRanksAttackBonusForFiveSecondsAfterAKill()
    {
        Start();
        DoneTask("23");
        var bc = OpenBranches();
        bc.select2();
        bc.SaveBranch();
        Frames(3);
        var sc = OpenSkills();
        sc.StartCoroutine(sc.UpDateOneSkill("22"));
        Frames(6);
        Assert.Equal("10", Row("Skill").Split(';')[21]);
        // In the field the skill panel is made at load and gives the player its passive levels.
        Loading.Level = "Map711";
        AllResources.ar.StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        // Boot.Until polls the condition with the given limit; false means the map or the
        // character never appeared.
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(150);
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        var m = Object.FindObjectOfType<MonsterStatus>();
        // Walks forward for 22 frames before attacking; the loop then attacks up to 40 times,
        // drinking a potion each round, and stops at the kill.
        Input.SetAxis("Vertical", 1);
        Frames(22);
        Input.SetAxis("Vertical", 0);
        for (int i = 0; i < 40 && !m.dead; i++) { ps.UseXuePing(9); alljoy.attackButton = true; Frames(2); if (!m.dead) Frames(25); }
        // Slot 6 (ID 17) of branch 2: rank 1's value of the player's passives, taken back after 5 s.
        var passive = ps.GetComponent<PassiveSkill>().SkillP[6];
        Assert.Equal(passive.levelattribute[0], passive.buffvalue);
        Assert.Equal(passive.buffvalue, ps.buffint[0]);
        // 160 frames run past the buff's five seconds, so the bonus has been taken back.
        Frames(160);
        Assert.Equal(0, ps.buffint[0]);
    }

    static ItemRide Mount(int i) => AllManage.InvclStatic.ObjRideArray[i].GetComponent<ItemRide>();

    /// <summary>The ride button: a five-second charge, then the player mounts.</summary>
    static void Ride()
    {
        var buttons = Object.FindObjectOfType<ButtonsZhuControl>();
        buttons.StartCoroutine(buttons.ridebb());
        // 200 frames cover the five-second charge before ridemod is read.
        Frames(200);
    }

    [Fact]
    public void ChosenMountIsSavedAndRidden()
    {
        Start();
        Assert.Equal(2, AllManage.InvclStatic.ObjRideArray.Length);
        Mount(0).SelectRide();
        Assert.Equal("Brown Horse", AllManage.InvclStatic.NowRideItemName.text);
        AllManage.InvclStatic.RideUse();
        // RideUse saves the selected mount's ID in SelectMounts.
        Assert.Equal("720121", Row("SelectMounts"));
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        Assert.Equal(1, ps.rideMap);
        Ride();
        Assert.True(ps.ridemod);
    }

    [Fact]
    public void OutsideTheCityOnlyAMountAboveQuality3CanBeRidden()
    {
        Start();
        var ps = PlayerStatus.MainCharacter.GetComponent<PlayerStatus>();
        // mapType is static; finally puts it back to zhucheng so later tests start in town even if
        // an assertion fails.
        try
        {
            UIControl.mapType = MapType.fuben;
            Mount(0).SelectRide();
            AllManage.InvclStatic.RideUse();
            Ride();
            // Mount 0 is refused with info1194 outside the city; mount 1 is accepted.
            Assert.Equal("info1194", Tip);
            Assert.False(ps.ridemod);
            Mount(1).SelectRide();
            AllManage.InvclStatic.RideUse();
            Ride();
            Assert.Equal("720252", Row("SelectMounts"));
            Assert.True(ps.ridemod);
        }
        finally { UIControl.mapType = MapType.zhucheng; }
    }

    [Fact]
    public void WornSoulIsCalledAtLoadAndDismissed()
    {
        Start();
        var soul = PlayerStatus.MainCharacter.GetComponent<SoulPet>();
        // cc is a Unity object, so Assert.True relies on its bool conversion: false once it is
        // destroyed.
        Assert.True(soul.cc);
        var pet = soul.cc.GetComponent<SoulPetAI>();
        Frames(30);
        // Its strength comes from the worn soul (level 5, quality 2).
        Assert.Equal(60, pet.damage);
        // Idling beside her in town, it follows her with one path search at a time, not one more each pass.
        Frames(600);
        // Counts the pet's running coroutines whose type name contains Findway; exactly one must
        // remain after 600 idle frames.
        Assert.Single(pet.m_Coroutines, c => c.m_Routine.GetType().Name.Contains("Findway"));
        soul.reMoveSoul();
        Frames(2);
        Assert.False(soul.cc);
        // Calls the pet back after it was dismissed; it exists again at once, with no frames in
        // between.
        soul.CallObjectSoul(1);
        Assert.True(soul.cc);
    }

    [Fact]
    public void HangingUpPastTheQualitysTimeGivesExperienceAndAFullBarALevel()
    {
        Start();
        var pet = PlayerStatus.MainCharacter.GetComponent<SoulPet>().cc.GetComponent<SoulPetAI>();
        // Quality 2 asks for SoulHangUpTime2 (30) minutes, counted 10 a call.
        InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "1790";
        // The 2000-frame limit keeps the loop from running forever if the counter never arrives.
        for (int i = 0; i < 2000 && Row("SoulHangUpExp") != "1800"; i++) Frames(1);
        Assert.Equal("7105218000@0#0#0#0#0#0", Row("EquipItemSoul"));
        // The counter returns to 0 once the hang-up's experience has been given.
        for (int i = 0; i < 2000 && Row("SoulHangUpExp") != "0"; i++) Frames(1);
        // 80 + SoulHangUpExp2 (40) fills the bar: level 6, 20 over.
        Assert.Equal("7106212000@0#0#0#0#0#0", Row("EquipItemSoul"));
        Assert.Equal(6, pet.Soul.level);
    }

    [Fact]
    public void WithTheSoulPanelOpenItSavesThePetsIdleLevel()
    {
        Start();
        AllManage.UICLStatic.yesSoul();
        Frames(5);
        Assert.True(AllManage.SoulCLStatic);
        InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "1790";
        // Same wait as above, with the soul panel open this time.
        for (int i = 0; i < 2000 && Row("SoulHangUpExp") != "0"; i++) Frames(1);
        Frames(2);
        Assert.Equal("7106212000@0#0#0#0#0#0", Row("EquipItemSoul"));
    }

    [Fact]
    public void ASoulMovedOntoTheWornSlotIsWornAndSavedTheOneItReplacesGoesToTheBagAndADigestWornWithItCountsAtOnce()
    {
        Start();
        // BagSoul lists seven bag slots separated by ';'.
        AllManage.InvclStatic.StartCoroutine(AllManage.InvclStatic.AddBagSoulItemAsID("7103110000"));
        Frames(8);
        var sc = AllManage.SoulCLStatic;
        Assert.Equal("7103110000;;;;;;", Row("BagSoul"));
        // OnPress, OnDrag and then OnDrop on the target copy a mouse drag; the drop receives the
        // dragged slot's GameObject.
        sc.BagSIT[0].SendMessage("OnPress");
        sc.BagSIT[0].SendMessage("OnDrag");
        sc.EquepSoulIT.SendMessage("OnDrop", sc.BagSIT[0].gameObject);
        Frames(3);
        Assert.Equal("7103110000@0#0#0#0#0#0", Row("EquipItemSoul"));
        // The soul that was worn moves into bag slot 0.
        Assert.Equal("7105218000;;;;;;", Row("BagSoul"));
        // A digest worn with it counts in the stats at once (level 5 × quality 1 on attribute 1, attack), and no longer once taken off.
        var ic = AllManage.InvclStatic;
        ic.StartCoroutine(ic.AddBagDigestItemAsID("7005110000"));
        Frames(8);
        // Attack before the digest is worn, the baseline for the +5 and the return below.
        int attack = ic.EquipStatus[0];
        sc.BagDIT[0].SendMessage("OnPress");
        sc.BagDIT[0].SendMessage("OnDrag");
        sc.EquepDigestIT[0].SendMessage("OnDrop", sc.BagDIT[0].gameObject);
        Frames(3);
        Assert.Equal("7103110000@7005110000#0#0#0#0#0", Row("EquipItemSoul"));
        Assert.Equal(attack + 5, ic.EquipStatus[0]);
        sc.EquepDigestIT[0].SendMessage("OnPress");
        sc.EquepDigestIT[0].SendMessage("OnDrag");
        // Dropping the worn digest on bag slot 1 takes it off and removes its bonus.
        sc.BagDIT[1].SendMessage("OnDrop", sc.EquepDigestIT[0].gameObject);
        Frames(3);
        Assert.Equal((attack, "7103110000@0#0#0#0#0#0"), (ic.EquipStatus[0], Row("EquipItemSoul")));
        // The pet now takes its level from the soul worn by this test.
        Assert.Equal(3, PlayerStatus.MainCharacter.GetComponent<SoulPet>().cc.GetComponent<SoulPetAI>().Soul.level);
    }

    [Fact]
    public void UnlockingSoulsIsSavedInTheRow()
    {
        Start();
        Assert.Equal("0", Row("isOpenSoul"));
        AllManage.UICLStatic.yesSoul();
        Frames(5);
        // Opening the soul panel once sets isOpenSoul from "0" to "1".
        Assert.Equal("1", Row("isOpenSoul"));
    }
}
