// What the game's scenes and prefabs hold as set in the editor (slot lists with their ids, one
// entry per kind): no scene files exist, so the host lays these out before wiring the rest.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using yuan.YuanPhoton;

public static class SceneData
{
    static GameObject[] Heroes(Component c) => Enumerable.Range(0, 4).Select(i => Scene.Child("PObj" + i, c, 2, typeof(ThirdPersonWeapon1))).ToArray();

    /// <summary>A class hero of the character screens: a model of player prefab "PlayerN" (its skills from the table for ProID N).</summary>
    static GameObject Hero(Component c, int pro) => Scene.Child("Player" + pro, c, 2, typeof(Animation), typeof(CharacterController), typeof(PhotonView), typeof(PlayerStatus),
        typeof(ThirdPersonController), typeof(ThirdAnimation), typeof(ThirdPersonWeapon), typeof(ActiveSkill), typeof(OtherPlayerInfo));

    /// <summary>The editor data of a component, by its type: run once before Scene.Wire fills the rest.</summary>
    public static readonly Dictionary<Type, Action<Component>> Layouts = new Dictionary<Type, Action<Component>>
    {
        // A lane's tower (MonsterSpawn.myTower, DOTMonsterControl.Towers) with the parts its code uses: its view for its shots' RPCs, its sound.
        [typeof(DotTower)] = c => { c.gameObject.AddComponent<PhotonView>(); c.gameObject.AddComponent<AudioSource>(); },
        // One money callback entry and one price check entry (TipsMoney) for each kind of payment.
        [typeof(AllManage)] = c =>
        {
            // (and one for the unnamed kind 43, auto-battle time: PlayerAI.YesMai)
            ((AllManage)c).allReturnObj = Enum.GetValues(typeof(UseMoneyType)).Cast<UseMoneyType>().Append((UseMoneyType)43).Select(t => new UseMoneyReturnObject { type = t }).ToArray();
            ((AllManage)c).allReturnTips = Enum.GetValues(typeof(UseMoneyType)).Cast<UseMoneyType>().Select(t => new UseMoneyReturnObject { type = t }).ToArray();
            // and one callback entry each for the power checks and costs (TipsNewPower, CostNewPower).
            ((AllManage)c).powerTipsReturnObj = Enum.GetValues(typeof(CostPowerType)).Cast<CostPowerType>().Select(t => new CostPowerReturnObject { type = t }).ToArray();
            ((AllManage)c).powerReturnObj = Enum.GetValues(typeof(CostPowerType)).Cast<CostPowerType>().Select(t => new CostPowerReturnObject { type = t }).ToArray();
        },
        // The panels that the show methods register by index (0 to 62).
        [typeof(UIAllPanelControl)] = c =>
        {
            ((UIAllPanelControl)c).allPanelobject = new GameObject[63];
            // and one entry per panel name that the show methods open (a prefab's panel fills its ap[0]).
            ((UIAllPanelControl)c).allPanel = PanelNames.Split(' ').Select(n => new AllPanel { name = n }).ToArray();
            // The first, the ground view, is the scene's own main UI (the death panel hides it),
            // and, as the scene's first panel object, it hides while another panel shows.
            ((UIAllPanelControl)c).allPanel[0].ap[0] = ((UIAllPanelControl)c).allPanelobject[0] = Scene.Make("Ground", c.transform);
        },
        // The soul panel's two blinking highlights, which the soul lessons switch; its slots: six each of the soul
        // and digest bags, the worn soul (mode 5 calls it out) and the six digests worn with it.
        [typeof(SoulControl)] = c =>
        {
            var sc = (SoulControl)c;
            sc.shanSoul = Scene.Child("shanSoul", c, 2, typeof(Shan)).GetComponent<Shan>(); sc.shanDigest = Scene.Child("shanDigest", c, 2, typeof(Shan)).GetComponent<Shan>();
            sc.BagSIT = SoulSlots(sc, "SoulBagSlot", SlotType.BagSoul, 6);
            sc.BagDIT = SoulSlots(sc, "DigestBagSlot", SlotType.BagDigest, 6);
            sc.EquepSoulIT = SoulSlots(sc, "SoulSlot", SlotType.Soul, 1)[0];
            sc.EquepSoulIT.mm = 5;
            sc.EquepDigestIT = SoulSlots(sc, "DigestSlot", SlotType.Digest, 6);
            foreach (var d in sc.EquepDigestIT) d.SoulBag = sc.EquepSoulIT;
        },
        // The task view's list line, which it clones for each task held.
        [typeof(TaskNowControl)] = c => ((TaskNowControl)c).ebItem = Scene.Child("ebItem", c, 2, typeof(TaskNowControlItem)).GetComponent<TaskNowControlItem>(),
        // The story's four shots (Map200): a camera, an animated object and its clip each.
        [typeof(Storycamera)] = c => ((Storycamera)c).Storyc = Enumerable.Range(0, 4).Select(i => new StoryAni { SCamera = Scene.Child("SCamera" + i, c, 2, typeof(Camera)).GetComponent<Camera>(),
            animateO = Scene.Child("animateO" + i, c, 2, typeof(Animation)), animate = new AnimationClip { name = "shot" + i } }).ToArray(),
        // The character select's preview heroes (PObj 1-3, one per class) wear ThirdPersonWeapon1.
        [typeof(PlayerSelect)] = c => ((PlayerSelect)c).PObj = Heroes(c),
        [typeof(PlayerSelect2)] = c => ((PlayerSelect2)c).PObj = Heroes(c),
        // The class showcase's heroes (Person 1-3) in a fixed outfit, and the skill demo's three casters.
        [typeof(PlayerSelect1)] = c => ((PlayerSelect1)c).Person = Enumerable.Range(0, 4).Select(i => Hero(c, i).GetComponent<ThirdPersonWeapon>()).ToArray(),
        [typeof(PlayerCreatToSkill)] = c => { var p = (PlayerCreatToSkill)c; p.aSkillSoldier = Hero(c, 1).GetComponent<ActiveSkill>();
            p.aSkillRanger = Hero(c, 2).GetComponent<ActiveSkill>(); p.aSkillMaster = Hero(c, 3).GetComponent<ActiveSkill>(); },
        // A player model's 12 worn slots, by slot number, each a blank item as the serializer leaves it.
        [typeof(ThirdPersonWeapon)] = c => ((ThirdPersonWeapon)c).playerInventory = SlotTypes.Select(t => new PersonEquipment { invType = t, inv = new InventoryItem() }).ToArray(),
        // Another player's model: the slot number of each place of the EquipItem column.
        [typeof(OtherPlayerInfo)] = c => ((OtherPlayerInfo)c).equepmentIDs = EquipSlots,
        [typeof(PlayerInfoInit)] = c => { ((PlayerInfoInit)c).equepmentIDs = EquipSlots; ((PlayerInfoInit)c).PES = SlotTypes.Select(t => new PersonEquipment { invType = t }).ToArray(); },
        // A map's task list and its task NPCs (MapData).
        [typeof(MainTaskWork)] = c => { ((MainTaskWork)c).taskList = MapData.Tasks(); ((MainTaskWork)c).sceneMaker = MapData.Maker(); },
        // The panels' holders that hand a controller its parts as they wake: the portal's dungeon panel (show24, AwakeSet "mtw")
        // hands MainTaskWork its sweep button, a button with its collider, and its three difficulty slots, one item each.
        [typeof(AwakeSet)] = c =>
        {
            var a = (AwakeSet)c;
            if (a.name == "Anchor - ChuanSong")
            {
                a.SetStr = "mtw";
                a.ButtonSaoDang = Scene.Child("ButtonSaoDang", a, 2, typeof(BoxCollider)).transform;
                a.MapYouItems = Enumerable.Range(0, 3).Select(i => Scene.Child("MapYouItems" + i, a, 2, typeof(TaskSceneIcon)).GetComponent<TaskSceneIcon>()).ToArray();
            }
            // The win panel's holder ("win"), which hands DungeonControl its board, banner and shield: the board's panel, the board and the banner each with the sound it plays.
            else if (a.name == "Anchor - Win")
            {
                a.SetStr = "win";
                a.WinBordUI = Scene.Child("WinBordUI", c, 1, typeof(UIPanel), typeof(AudioSource)).GetComponent<UIPanel>();
                a.WinBord = Scene.Child("WinBord", c, 1, typeof(TweenScale), typeof(AudioSource)).GetComponent<TweenScale>();
                a.TweenWin = Scene.Child("TweenWin", c, 1, typeof(TweenScale), typeof(AudioSource)).GetComponent<TweenScale>();
            }
        },
        [typeof(NPCControl)] = c => MapData.PlaceNPCs((NPCControl)c),
        // The dungeon's star effects, each with the sound it plays (its win board is the win panel's, AwakeSet above).
        [typeof(DungeonControl)] = c =>
        {
            var d = (DungeonControl)c;
            d.ParticleXingXings = Enumerable.Range(0, 5).Select(i => Scene.Child("ParticleXingXings" + i, c, 2, typeof(ParticleEmitter), typeof(AudioSource)).GetComponent<ParticleEmitter>()).ToArray();
        },
        // The reward panel's five cards, each its own item in the bag's view, turned over by a click on its collider.
        [typeof(CardControl)] = c => ((CardControl)c).cards = Enumerable.Range(0, 5).Select(i =>
        {
            var card = Scene.Child("card" + i, c, 2, typeof(CardItem)).GetComponent<CardItem>();
            card.cardCL = (CardControl)c;
            card.bagit = Scene.Child("bagit", card, 2, typeof(BagItem)).GetComponent<BagItem>();
            card.ground = Scene.Child("ground", card, 1, typeof(UISprite), typeof(BoxCollider)).GetComponent<UISprite>();
            return card;
        }).ToArray(),
        // The battlefield's reward panel: its cards (CardControl), which ArenaControl takes from it.
        // (and the row template that its info list copies for each player; the list holds no rows till then.)
        [typeof(ArenaControl)] = c => { ((ArenaControl)c).cardCLobj = Scene.Child("cardCLobj", c, 3, typeof(CardControl)); ((ArenaControl)c).arenaIT = Row<ArenaItem>(c); },
        // The gamble panel's prize slots, each with its count label and icon.
        [typeof(PanelGamble)] = c => ((PanelGamble)c).sprites = Enumerable.Range(0, Scene.ArraySize).Select(i => Scene.Child("sprite" + i, c, 1, typeof(SpriteForGamble)).GetComponent<SpriteForGamble>()).ToArray(),
        // The tutorials and the controls their steps point at.
        [typeof(TaskJiaoChengControl)] = c => ((TaskJiaoChengControl)c).allJiaoCheng = Enumerable.Range(0, Scene.ArraySize)
            .Select(i => new JiaoChengInfo { str = Enumerable.Repeat("", Scene.ArraySize).ToArray(), obj = new GameObject[Scene.ArraySize] }).ToArray(),
        // The main UI's four skill bar slots; the skill panel's detail view shows the same four.
        [typeof(UIControl)] = c =>
        {
            var ui = (UIControl)c;
            ui.STitem = Slots(ui, "STitem", 4, (s, i) => s.myType = MoveType.to);
            ui.skim1 = ui.STitem[0]; ui.skim2 = ui.STitem[1]; ui.skim3 = ui.STitem[2]; ui.skim4 = ui.STitem[3];
            // The NPC panel's task part, closed until a task talk opens it, holds its task view.
            ui.parentTaskInfo = Scene.Child("parentTaskInfo", ui, 2);
            ui.parentTaskInfo.SetActive(false);
            ui.TaskNCL = Scene.Make("TaskNCL", ui.parentTaskInfo.transform, typeof(TaskNowControl)).GetComponent<TaskNowControl>();
            Scene.Wire(ui.TaskNCL, 2);
            // Main button 1 comes out once First Steps (4) is done, button 3 at level 6, the others are out from the start,
            // all under a switch the server keeps on.
            ui.buttonsActive = Enumerable.Range(0, Scene.ArraySize).Select(i => new ButtonsActive { activeType = i == 1 ? ActiveType.task : ActiveType.level, attr1 = i == 3 ? 6 : 0, attr2 = "4" }).ToArray();
            ui.ButtonsTypeShowZhu = Enumerable.Repeat(BenefitsType.JingJiChang1V1, Scene.ArraySize).ToArray();
            // The NPC's talk line sits in the talk box's panel.
            ui.LabelNPCTalk = Scene.Child("LabelNPCTalk", Scene.Child("NPCTalkBox", ui, 2, typeof(UIPanel)).GetComponent<UIPanel>(), 2, typeof(UILabel)).GetComponent<UILabel>();
            // The NPC panel's task list: five lines, each its own item, hidden until the list fills them.
            ui.NPCtaskItem = Enumerable.Range(0, 5).Select(i => Scene.Child("NPCtaskItem" + i, ui, 2, typeof(TaskNpcItem)).GetComponent<TaskNpcItem>()).ToArray();
            foreach (var item in ui.NPCtaskItem) item.gameObject.SetActive(false);
            // The team bar: a slot with its item for each of the other three of a team of four.
            ui.UITeam = Enumerable.Range(0, 3).Select(i => Scene.Child("UITeam" + i, ui, 2, typeof(TeamItem))).ToArray();
        },
        // The auto-battle's potion button (PlayerAI.UseXueping) is the main UI's, whose click drinks a potion (UIControl.UseYaoPing).
        [typeof(PlayerAI)] = c =>
        {
            var ui = Scene.made[typeof(UIControl)];
            var button = Scene.Child("ButtonXuePing", ui, 1, typeof(UIButtonMessage)).GetComponent<UIButtonMessage>();
            button.target = ui.gameObject;
            button.functionName = "UseYaoPing";
            ((PlayerAI)c).xuepinbutton = button.gameObject;
        },
        // The skill panel: 15 active and 8 passive skills (ids 1-23), the 15 branch slots, a cost entry each.
        [typeof(SkillControl)] = c =>
        {
            var sc = (SkillControl)c;
            sc.skItems = Slots(sc, "skItem", 23, (s, i) => s.skillID = (i + 1).ToString());
            sc.zxItems = Slots(sc, "zxItem", 15, (s, i) => { s.skillID = (i + 1).ToString(); s.myTypeStr = "fenzhi"; });
            sc.personSkills = Enumerable.Range(0, 23).Select(i => new PersonSkill()).ToArray();
        },
        // The branch panel's two branch cards.
        [typeof(BranchControl)] = c => ((BranchControl)c).branchClass = new[] { Widgets(new BranchClass(), c, "branch0"), Widgets(new BranchClass(), c, "branch1") },
        // A player prefab's skills (15 to learn, then the mount, gathering… casts 15-17), configured from the skill table for its profession (prefab "PlayerN": ProID N), each with its (blank) clip.
        [typeof(ActiveSkill)] = c =>
        {
            var a = (ActiveSkill)c;
            a.SkillP = Enumerable.Range(0, 18).Select(i => new Skillclass { animation = new AnimationClip { name = "skill" + i } }).ToArray();
            if (int.TryParse(c.gameObject.name.Replace("Player", ""), out int pro))
                a.SetConfigurationSkills(YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerSkill, pro.ToString());
        },
        // The bag panel: 15 bag slots, the 12 equipment slots in the order of the EquipItem column
        // (as InventoryControl's Map200 preset lists it) and the item panels: the one that sells from the bag, the one to compare.
        [typeof(InventoryControl)] = c => { Bag((InventoryControl)c); ((InventoryControl)c).RidePre = (GameObject)Resources.Load("RidePre"); ((InventoryControl)c).ObjRideArray = new GameObject[0]; },
        // One stat modifier for each kind of equipment (slot types 1-11), each neutral,
        // and one type name key for each slot type (0-27).
        [typeof(Inventorymaker)] = c =>
        {
            ((Inventorymaker)c).itemXiuZheng = Enumerable.Repeat(1f, 11).ToArray();
            ((Inventorymaker)c).WeaponTypeStr = Enum.GetNames(typeof(SlotType)).Prepend("None").ToArray();
            // and one name ending for each class and quality (3 x 5), and the 17 meshes of the showcase outfits.
            ((Inventorymaker)c).backName = Enumerable.Repeat(string.Empty, 15).ToArray();
            ((Inventorymaker)c).newLTModelMeshs = new Mesh[17];
        },
        // The crafting panel: its recipe row, and the make button that DoDaZao reads is the one its item view lights.
        [typeof(InventoryProduceControl)] = c =>
        {
            var p = (InventoryProduceControl)c;
            p.ebItem = Row<InventoryProduceItem>(p);
            p.eii = Scene.Make("eii", p.transform, typeof(EquepmentItemInfo)).GetComponent<EquepmentItemInfo>();
            Scene.Wire(p.eii, 1);
            p.SpriteDaZao = p.eii.ProduceButton;
        },
        // The gathering panel: the fishing float is hidden until a fish bites; a box shows what it gave
        // on the opened-box panel.
        [typeof(WaKControl)] = c =>
        {
            var w = (WaKControl)c;
            w.OpenB = Scene.Make("OpenB", w.transform, typeof(OpenBox)).GetComponent<OpenBox>();
            Scene.Wire(w.OpenB, 1);
            w.UISpriteFishQuan = Scene.Make("UISpriteFishQuan", w.transform, typeof(UISprite)).GetComponent<UISprite>();
            w.UISpriteFishQuan.enabled = false;
        },
        // The cooking panel: its fish row, and the fire with the fish's two sides on the spit in it (away
        // from the world, as the UI is); each side heats while it stays in the fire.
        [typeof(CookControl)] = c =>
        {
            var k = (CookControl)c;
            k.ebItem = Row<CookItem>(k);
            var fire = Scene.Make("fire", k.transform, typeof(BoxCollider), typeof(Rigidbody));
            k.yu1 = Scene.Make("yu1", fire.transform, typeof(YuItemYu), typeof(BoxCollider)).GetComponent<YuItemYu>();
            k.yu2 = Scene.Make("yu2", fire.transform, typeof(YuItemYu), typeof(BoxCollider)).GetComponent<YuItemYu>();
            fire.transform.localPosition = new Vector3(0, 1000, 0);
        },
        // The store beside the bag: 12 slots for the store's list (0-11) and 3 for the random items (12-14),
        // whose clicks open the bag's item panel.
        [typeof(InventoryCangku)] = c => ((InventoryCangku)c).storeItems = Enumerable.Range(0, 15).Select(i =>
        {
            var b = BagSlot(bag, "StoreSlot" + i, SlotType.Shangdian, i);
            b.transform.parent = c.transform;
            b.serverIndex = i;
            b.isShangDian = true;
            return b;
        }).ToArray(),
        // The buff effects, one per buff id (0-42), each from its own (blank) effect prefab.
        [typeof(Buffefmanage)] = c => ((Buffefmanage)c).EffectP = Enumerable.Range(0, 43)
            .Select(i => new BuffEffect { effectprefab = (GameObject)Resources.Load("buff" + i, typeof(GameObject)) }).ToArray(),
        // The drops by pool index: a health, a money and a bloodstone pickup (the 0-2 a dying monster
        // rolls), then the two that a gathered chest and a dungeon's box drop.
        // The pooled effects by id (up to 166, the highest a PlayEffect names), each from its own (blank) effect prefab, and the floating texts (0-14).
        [typeof(EffectGamepool)] = c => ((EffectGamepool)c).EffectP = Enumerable.Range(0, 167).Select(i => new EffectSS { effectprefab = (GameObject)Resources.Load("effect" + i, typeof(GameObject)) }).ToArray(),
        [typeof(Fontpool)] = c => ((Fontpool)c).EffectP = Enumerable.Range(0, 15).Select(i => new EffectSS()).ToArray(),
        // The marker that the auto-targeting puts over its pick; its texture tells the kind of target.
        [typeof(qiuai)] = c => ((qiuai)c).biao = Prefab("biao", typeof(MeshRenderer), typeof(AutoUV)).transform,
        [typeof(PickupGamepool)] = c => ((PickupGamepool)c).PickupP = Enumerable.Range(0, 5).Select(i => new PickupSS { pickprefab = Drop(i), cache = 1 }).ToArray(),
        // The soul pets a player can call (by the soul's kind, 1-9): one artless pet prefab stands for each.
        [typeof(SoulPet)] = c => ((SoulPet)c).Soulobject = Enumerable.Repeat(((GameObject)Resources.Load("SoulPet")).transform, 9).ToArray(),
        // A player prefab's eight passives: their text and values by rank are the prefab's own, no table holds them (placeholders here).
        [typeof(PassiveSkill)] = c => ((PassiveSkill)c).SkillP = Enumerable.Range(0, 8)
            .Select(i => new Skillpassive { explain = "Passive " + (i + 1) + ": #W", levelattribute = new[] { 5, 10, 15 } }).ToArray(),
        // The forge, punch and break down panels copy their item rows from prefabs.
        // The forge's three effects are still until its code starts them (the bar's sparks, the refresh's flash, the success).
        [typeof(EquepmentBuildControl)] = c =>
        {
            var f = (EquepmentBuildControl)c;
            f.ebItem = Row<EquepmentBuildItem>();
            f.UIFilledlizi = Still(c, "UIFilledlizi"); f.lizi = Still(c, "lizi"); f.SuccessfulPar = Still(c, "SuccessfulPar");
        },
        // The punch panel's item view shows the three sockets, each its own button (sockets 1-3), a sliced sprite that clickMe
        // hands on: the view names it "UIB_Punch" while the socket is shut (a click punches), else a click picks its stone.
        [typeof(EquepmentPunchControl)] = c =>
        {
            var p = (EquepmentPunchControl)c;
            p.ebItem = Row<EquepmentPunchItem>(); p.esItem = Row<EquepmentStoneItem>();
            p.eii = Scene.Child("eii", p, 0).AddComponent<EquepmentItemInfo>();
            p.eii.spriteHoles = Enumerable.Range(0, 3).Select(i =>
            {
                var hole = Scene.Child("Socket" + (i + 1), p.eii, 0, typeof(UISlicedSprite), typeof(EquepmentHoleButton)).GetComponent<EquepmentHoleButton>();
                hole.myID = i + 1;
                hole.equepmentPC = p;
                return hole.btnSprite;
            }).ToArray();
            Scene.Wire(p.eii, 0);
        },
        [typeof(EquipmentBreakdownControl)] = c => ((EquipmentBreakdownControl)c).ebItem = Row<EquipmentBreakdownItem>(),
        // The training panel's bloodstone cost of tiers 3 to 5, as DoXunLian charges them (tier 1 pays gold only).
        [typeof(TrainingViplevel)] = c => { var t = (TrainingViplevel)c; t.yongShi = 12; t.qiShi = 20; t.duJun = 40; },
    };

    static readonly SlotType[] EquipTypes = { SlotType.Weapon1, SlotType.Weapon1, SlotType.Ring, SlotType.Ring, SlotType.Gauntlets,
        SlotType.Leggings, SlotType.Breastplate, SlotType.Rear, SlotType.Collar, SlotType.Belt, SlotType.Helmet, SlotType.Spaulders };
    // The worn slot (equepmentIDs) of each place of the EquipItem column: the weapon in hand is slot 10 and the one
    // on the back 11 (ThirdPersonWeapon mounts them there, PlayerInfoInit.PES[10] is the weapon); the places they
    // take, 10 and 11, have slots 0 and 1. The slots' types, in slot order.
    static readonly int[] EquipSlots = { 10, 11, 2, 3, 4, 5, 6, 7, 8, 9, 0, 1 };
    static readonly SlotType[] SlotTypes = EquipSlots.Select(i => EquipTypes[i]).ToArray();

    static InventoryControl bag;

    static void Bag(InventoryControl ic)
    {
        bag = ic;
        ic.EquepInfo = Scene.Make("EquepInfo", ic.transform, typeof(EquepmentItemInfo)).GetComponent<EquepmentItemInfo>();
        ic.EquepInfo.isMaiChu = true;
        // Beside it, the panel that shows the worn item to compare.
        ic.EquepInfo.invInfoObj = Scene.Make("EquepInfoBiJiao", ic.transform, typeof(EquepmentItemInfo)).GetComponent<EquepmentItemInfo>();
        ic.EquepInfo.OtherinvInfoObj = ic.EquepInfo.invInfoObj.transform;
        Scene.Wire(ic.EquepInfo.invInfoObj, 1);
        ic.BagIt = Enumerable.Range(0, 15).Select(i => BagSlot(ic, "BagSlot" + i, SlotType.Bag, i)).ToArray();
        // The second weapon slot (1) is the one BagItem knows by its name and auto-equipping skips.
        ic.EquepInfo.EquItems = ic.EquipIt = EquipTypes.Select((t, i) => BagSlot(ic, i == 1 ? "Equepment2" : "EquipSlot" + i, t, EquipSlots[i])).ToArray();
        ic.useEquipType = ic.useZhuangBeiType = EquipTypes;
        // The prefab of one entry of the item (daoju) list.
        ic.DaojuPre = Scene.Make("DaojuPre", ic.transform, typeof(ItemDaoJu));
        Scene.Wire(ic.DaojuPre.GetComponent<ItemDaoJu>(), 1);
        ic.equepmentIDs = EquipSlots;
        // The worn items and the compared set by slot number, and the same neutral modifier per slot type (1-11) as Inventorymaker's.
        ic.PES = SlotTypes.Select(t => new PersonEquipment { invType = t }).ToArray();
        ic.NewPes = SlotTypes.Select(t => new PersonEquipment { invType = t }).ToArray();
        ic.itemXiuZheng = Enumerable.Repeat(1f, 11).ToArray();
        ic.EquipStatus = new int[13]; // the 13 equipment totals that PlayerStatus reads (myPes)
        Scene.Wire(ic.EquepInfo, 1);
        // The main UI's holder of the bag panel ("invcl"): on waking it hands the panel to InventoryControl and shows the bag.
        var aw = Scene.Make("BagPanel", ic.transform, typeof(AwakeSet)).GetComponent<AwakeSet>();
        aw.SetStr = "invcl";
        aw.BagIt = ic.BagIt;
        aw.EquipIt = ic.EquipIt;
        aw.EquepInfo = ic.EquepInfo;
        // The camera that draws the character into the bag panel.
        aw.randCam = Scene.Child("randCam", aw, 1, typeof(Camera), typeof(rendercamerapic)).GetComponent<rendercamerapic>();
        aw.allJiaoCheng = Enumerable.Range(0, Scene.ArraySize).Select(i => new JiaoChengInfo { str = Enumerable.Repeat("", Scene.ArraySize).ToArray(), obj = new GameObject[Scene.ArraySize] }).ToArray();
        Scene.Wire(aw, 1);
    }

    /// <summary>A panel's row template, the original its list rows are cloned from (not one of the rows).</summary>
    static T Row<T>(Component panel) where T : Component
    {
        var go = new GameObject("ebItem");
        go.transform.parent = panel.transform;
        var row = go.AddComponent<T>();
        Scene.Wire(row, 1);
        return row;
    }

    static BagItem BagSlot(InventoryControl ic, string name, SlotType type, int id)
    {
        var b = Scene.Make(name, ic.transform, typeof(BagItem)).GetComponent<BagItem>();
        b.myType = type;
        b.EquepmentID = id;
        b.invObj = ic.gameObject;
        b.EquepInfo = ic.EquepInfo;
        b.isEquepment = type < SlotType.Consumables;
        Scene.Wire(b, 1);
        return b;
    }

    static ParticleEmitter Still(Component owner, string name)
    {
        var p = Scene.Child(name, owner, 1, typeof(ParticleEmitter)).GetComponent<ParticleEmitter>();
        p.emit = false;
        return p;
    }

    static BagItem[] SoulSlots(SoulControl sc, string name, SlotType type, int n) => Enumerable.Range(0, n).Select(i =>
    {
        var b = Scene.Child(name + i, sc, 2, typeof(BagItem)).GetComponent<BagItem>();
        b.myType = type;
        b.invObj = sc.gameObject;
        return b;
    }).ToArray();

    const string PanelNames = "Ground AchievementPnael Activity ActivityNotice Backhome Bag Breakdown BrushMagic DailyBenefits EverydayAim Exhibition Gamble Hole InviteFriends Luckey MakeGold MiniMap NearPlayer NewActivity NewGM Newjuedou NowTask OfflinePlayer PVP PVPLose PVPWin PanelFrist Reward Section SelectChannel Skill Soul Store TeamCreat VIP WorldBoos branch chuansong dakong dazao fuben jiaoyi jingjichang juedou kaoyu mail paihang renwu shengchan societyTask xunlian zhanchang";

    /// <summary>A prefab asset (Resources) holding these components.</summary>
    static GameObject Prefab(string name, params Type[] types)
    {
        var go = (GameObject)Resources.Load(name, typeof(GameObject));
        foreach (var t in types) if (go.GetComponent(t) == null) go.AddComponent(t);
        return go;
    }

    static GameObject Drop(int i)
    {
        var go = Prefab("Pickup" + i, typeof(SphereCollider), typeof(Pickup));
        if (i < 3) go.GetComponent<Pickup>().pickupType = (PickupType)i;
        return go;
    }

    /// <summary>A serialized class's widgets, each a child of the owner.</summary>
    static T Widgets<T>(T o, Component owner, string name)
    {
        foreach (var f in typeof(T).GetFields())
            if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(o, Scene.Child(name + f.Name, owner, 1, f.FieldType).GetComponent(f.FieldType));
        return o;
    }

    /// <summary>A list row prefab of Scene.Prefabs (not in the scene, so only its copies are found there).</summary>
    static T Row<T>() where T : Component => ((GameObject)Resources.Load(typeof(T).Name)).GetComponent<T>();

    static SkillItem[] Slots(Component owner, string name, int n, Action<SkillItem, int> set)
    {
        var items = new SkillItem[n];
        for (int i = 0; i < n; i++)
        {
            items[i] = Scene.Child(name + i, owner, 2, typeof(SkillItem)).GetComponent<SkillItem>();
            set(items[i], i);
        }
        return items;
    }
}
