// The host's part of the Unity player: no scene files exist, so each level's objects are made here,
// holding only the game's own components, with their unset references wired to blank placeholders
// as a scene without art would hold them. Shared with the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scene
{
    /// <summary>The size given to a scene array that the scene leaves empty.</summary>
    public const int ArraySize = 10;

    static readonly Assembly Game = typeof(AllResources).Assembly;
    static readonly List<GameObject> pending = new List<GameObject>();
    internal static readonly Dictionary<Type, Component> made = new Dictionary<Type, Component>();

    /// <summary>The game's components of each level, in the order a scene would wake them.</summary>
    public static readonly Dictionary<string, Type[][]> Levels = new Dictionary<string, Type[][]>
    {
        ["Login-1"] = new[] {
            new[] { typeof(InstantiateAllResources) }, new[] { typeof(AllManage) }, new[] { typeof(Warnings) },
            new[] { typeof(BtnManager) }, new[] { typeof(SongSelect) } },
        ["Loading 1"] = new[] { new[] { typeof(AllManage) }, new[] { typeof(Loading) } },
    };

    /// <summary>The game's components of a map (every "Map…" level).</summary>
    public static readonly Type[][] Map = {
        new[] { typeof(AllManage) }, new[] { typeof(PanelStatic), typeof(BtnGameManager), typeof(BtnGameManagerBack), typeof(SendManager), typeof(Warnings) },
        new[] { typeof(TiShi) }, new[] { typeof(QueRen) }, new[] { typeof(UIControl) }, new[] { typeof(InventoryControl) },
        new[] { typeof(UIAllPanelControl) }, new[] { typeof(DungeonControl) }, new[] { typeof(MainTaskWork) },
        new[] { typeof(TaskJiaoChengControl) }, new[] { typeof(TaskInfoList) }, new[] { typeof(NPCControl) },
        new[] { typeof(PlayerUIControl) },
        new[] { typeof(ItemMove) }, new[] { typeof(MapCamera) }, new[] { typeof(Minimap) }, new[] { typeof(AwakeSet) },
        new[] { typeof(RPCAll) }, new[] { typeof(PlayerAI) }, new[] { typeof(EquipEnhance) }, new[] { typeof(ShowLblState) },
        new[] { typeof(ReLian) },
        // The object the payment SDK calls back by its name, "PlayerStore" (Jia), wherever the recharge panel opens.
        new[] { typeof(PlayerStore) },
    };

    /// <summary>What each prefab that the game loads from Resources holds.</summary>
    public static readonly Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>
    {
        ["AllResources"] = new[] { typeof(AllResources) },
        // A monster's shot (MonsterAI.AcceptShoot).
        ["BulletObject1"] = new[] { typeof(PhotonView), typeof(SphereCollider), typeof(Rigidbody), typeof(Bulletobject), typeof(BulletNetInit) },
        ["PanelBlood"] = new[] { typeof(BuyStoreControl), typeof(BuyStore) },
        ["Anchor - Skill"] = new[] { typeof(SkillControl), typeof(SkillObjectDetails) },
        ["Anchor - Branch"] = new[] { typeof(BranchControl) },
        // The panel a click on another player opens (UIAllPanelControl.showJiaoYi25): looking at that player.
        ["Anchor - ChaKan & jIaoYi"] = new[] { typeof(OtherPlayerControl) },
        ["RidePre"] = new[] { typeof(ItemRide) },
        ["Anchor - Soul"] = new[] { typeof(SoulControl) },
        ["SoulPet"] = new[] { typeof(PhotonView), typeof(Animation), typeof(NavMeshAgent), typeof(SoulPetAI), typeof(SoulPetSkill) },
        ["Anchor - NowTask"] = new[] { typeof(TaskNowControl) },
        ["Anchor - BeginnersGuide"] = new[] { typeof(BeginnersGuide) },
        ["Anchor - Exhibition"] = new[] { typeof(ExhibitionControl) },
        // The rows that the forge, punch and break down panels copy for each listed item.
        ["EquepmentBuildItem"] = new[] { typeof(EquepmentBuildItem) }, ["EquepmentPunchItem"] = new[] { typeof(EquepmentPunchItem) },
        ["EquepmentStoneItem"] = new[] { typeof(EquepmentStoneItem) }, ["EquipmentBreakdownItem"] = new[] { typeof(EquipmentBreakdownItem) },
        ["Anchor - HeCheng"] = new[] { typeof(InventoryProduceControl), typeof(ProduceUIControl) },
        ["Anchor - Cook"] = new[] { typeof(CookControl) },
        // The main UI's panels whose controllers others call (UIAllPanelControl.mi, PanelGamble.panelGamble...).
        ["Anchor - Mail"] = new[] { typeof(MailInfo) },
        ["Anchor - Activity"] = new[] { typeof(PanelActivity) },
        ["Anchor - DailyBenefits"] = new[] { typeof(DailyBenefitsPanelSelect) },
        ["Anchor - Gamble"] = new[] { typeof(PanelGamble) },
        // The end-of-dungeon reward panel (UIAllPanelControl.show30): its five cards.
        ["Anchor - Reward"] = new[] { typeof(CardControl) },
        ["Anchor - OfflinePlayer"] = new[] { typeof(PanelOfflinePlayer) },
        // The trapped tower's result panel (UIControl.ShowTowerPanel → show47).
        ["Anchor - BrushMagic"] = new[] { typeof(TrapTower) },
        // The main UI's panels that its show methods message or whose controllers others look up.
        // The forge and the punch panel: UIBuildControl takes showDaZao/showXiangQian (show2, show18) to its list.
        ["Anchor - Equpment - Build"] = new[] { typeof(UIBuildControl), typeof(EquepmentBuildControl) },
        ["Anchor - Equpment - Hole"] = new[] { typeof(UIBuildControl), typeof(EquepmentPunchControl) },
        ["Anchor - Equpment - Breakdown"] = new[] { typeof(EquipmentBreakdownControl) },
        ["Anchor - VIP"] = new[] { typeof(VipControl) },
        // The daily goals' shortcuts (UIControl.EverydayAnimAction → AllManage.everyDayAction).
        ["Anchor - EverydayAim"] = new[] { typeof(EverydayAnimAction) },
        // The team panel (AllManage.creatFriendTeam): its leave button and layers.
        ["Anchor - NewCreatTeam"] = new[] { typeof(CreatAndFriendTeam) },
        // The portal's dungeon panel: the holder that hands MainTaskWork its parts (SceneData).
        ["Anchor - ChuanSong"] = new[] { typeof(AwakeSet) },
        // The map panel's dots and coordinates.
        ["Anchor - MiniMap"] = new[] { typeof(Minimapinfo) },
        // A monster's skill objects (DungeonControl.AddAllSkiss: scopes 0-3, scope 4), as MonsterSkill.CallObject sets them up.
        ["MonsterSkillO1"] = new[] { typeof(PhotonView), typeof(SphereCollider), typeof(MonsterSkillobject), typeof(MonsterSkillNetInit) },
        ["MonsterSkillO2"] = new[] { typeof(PhotonView), typeof(SphereCollider), typeof(MonsterSkillobject), typeof(MonsterSkillNetInit) },
        // The arena's and battlefields' panel (UIControl.MakePreArena in an arena map), its RPCs on its own view.
        ["Anchor - Arena"] = new[] { typeof(PhotonView), typeof(ArenaControl) },
        // The dungeon's win board (MakePreWin): its holder hands the board to DungeonControl (SceneData).
        ["Anchor - Win"] = new[] { typeof(AwakeSet) },
        // The death panel (MakePreDead, at the player's death).
        ["Anchor - Dead"] = new[] { typeof(PlayerDead) },
        // The training panel (show22), with the tier costs it shows (SceneData).
        ["Anchor - XunLian"] = new[] { typeof(XunLianControl), typeof(TrainingViplevel) },
        // The PvP panel (show20); its state line is the main UI's (ShowLblState).
        ["Anchor - PVP"] = new[] { typeof(PVPControl) },
    };

    /// <summary>The persistent root's pools, each on its own child object: a pool's children are only what it spawned.</summary>
    public static readonly Type[] Pools = { typeof(EffectGamepool), typeof(Buffefmanage), typeof(PickupGamepool),
        typeof(LootTable), typeof(Inventorymaker), typeof(Fontpool), typeof(ReGamePool) };

    /// <summary>A player prefab (AllResources.playerPrefabs): the engine parts and the game's components.</summary>
    public static readonly Type[] PlayerPrefab = {
        typeof(PhotonView), typeof(CharacterController), typeof(NavMeshAgent), typeof(Animation), typeof(AudioSource),
        typeof(PlayerStatus), typeof(ThirdNetworkInit), typeof(ThirdPersonController), typeof(ThirdAnimation),
        typeof(ThirdPersonPlayerAnimation), typeof(ThirdPersonWeapon), typeof(Attack_simple), typeof(ActiveSkill),
        typeof(PassiveSkill), typeof(PlayerApplyBuff), typeof(alljoy), typeof(qiuai), typeof(Autoctrl), typeof(agentLocomotion),
        typeof(hitsss), typeof(MainPersonStatus), typeof(PlayerCollisionControl), typeof(SoulPet), typeof(PlayerInfoInit) };

    /// <summary>A monster prefab ("5xx00", after its NPCInfo row's NPCID, as DungeonControl loads it), its Animation added first with its model's clips.</summary>
    public static readonly Type[] MonsterPrefab = {
        typeof(PhotonView), typeof(CharacterController), typeof(NavMeshAgent), typeof(AudioSource),
        typeof(MonsterStatus), typeof(MonsterNetView), typeof(MonsterNetInit), typeof(MonsterAI), typeof(MonsterInfo),
        typeof(MonsterSkill), typeof(MonsterApplyBuff), typeof(MonsterAnimation) };

    /// <summary>The clips a monster's model holds: those MonsterAnimation sets up, and its blow.</summary>
    public static readonly string[] MonsterClips = { "idle", "walk", "run", "battle", "hit", "die", "attacka1" };

    /// <summary>The monster spawn point a field map (not a town, Map1xx) holds.</summary>
    public static readonly Type[] SpawnPoint = { typeof(MonsterSpawn), typeof(SphereCollider), typeof(SpawnPointNetView), typeof(PhotonView) };

    /// <summary>The player prefab's parts that start off: ThirdNetworkInit turns them on for the owned copy.
    /// (agentLocomotion starts on, so that its Start has run when Autoctrl's switches it off till a walk.)</summary>
    public static readonly Type[] PlayerOff = {
        typeof(qiuai), typeof(alljoy), typeof(Autoctrl), typeof(NavMeshAgent), typeof(Attack_simple),
        typeof(ActiveSkill), typeof(PassiveSkill), typeof(hitsss), typeof(ThirdPersonWeapon), typeof(MainPersonStatus),
        typeof(PlayerCollisionControl), typeof(SoulPet) };

    /// <summary>Hooks the level and prefab builders into the Unity stand-in.</summary>
    public static void Install()
    {
        UnityEngine.Player.OnLevelLoaded = Build;
        UnityEngine.Player.OnPrefab = FillPrefab;
    }

    /// <summary>Makes a level's objects, wires them and wakes them, as loading its scene would.</summary>
    public static void Build(string level)
    {
        Type[][] objects;
        if (!Levels.TryGetValue(level, out objects)) objects = level.StartsWith("Map") ? Map : new Type[0][];
        made.Clear();
        var roots = objects.Select(types => Make(types[0].Name, null, types)).ToList();
        if (level.StartsWith("Map"))
        {
            var cam = Make("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(newCamera));
            cam.tag = "MainCamera";
            roots.Add(cam);
            foreach (var p in new[] { "spawn", "end" }) { var g = Make(p, null); g.tag = p; roots.Add(g); }
            // A town's portal: its trigger registers under "ChuanSongMeng" as the one MainTaskWork waits for, and at level 0 opens the town's dungeon list (GoWay).
            // Elsewhere a task of another map offers the way back instead (MainTaskWork.FindWay, by the "end"). Behind the spawn, away from the NPCs; it reaches the 3 m at which a walk counts as arrived (Autoctrl).
            if (level.StartsWith("Map1"))
            {
                var portal = Make("ChuanSongMeng", null);
                Make("TriggerLoadLevel", portal.transform, typeof(SphereCollider), typeof(TriggerLoadLevel)).GetComponent<SphereCollider>().radius = 3;
                portal.transform.position = new Vector3(0, 0, -20);
                roots.Add(portal);
            }
            else
            {
                var sp = Make("MonsterSpawn", null, SpawnPoint); sp.transform.position = new Vector3(0, 0, 10); roots.Add(sp);
                // The world boss's maps (MonsterSpawn.OnTriggerEnter): its point is the boss's.
                if (level == "Map911" || level == "Map912") sp.GetComponent<MonsterSpawn>().spType = SpawnPointType.boss1;
                // The ice battlefield's two crystals (BattlefieldIceControl.shuijing), one a team, whose waves come from the point.
                if (level == "Map411") foreach (var team in new[] { "Red", "Blue" })
                {
                    var crystal = Make("Crystal" + team, null, typeof(PhotonView), typeof(AudioSource), typeof(DOTMonsterControl));
                    crystal.GetComponent<DOTMonsterControl>().myTeam = team;
                    crystal.GetComponent<DOTMonsterControl>().MonsterSp = new[] { sp.GetComponent<MonsterSpawn>() };
                    roots.Add(crystal);
                }
                // The battlefields' flags (Battlefield rows with a field: the city 421, the snowfield 411), which ArenaControl finds (flags)
                // and marks with the side that holds each; five, ids 1-5, in a row 5 m ahead of the spawn.
                if (level == "Map411" || level == "Map421") for (int f = 1; f <= 5; f++)
                {
                    var flag = Make("Flag" + f, null, typeof(BoxCollider), typeof(TriggerStone)).GetComponent<TriggerStone>();
                    flag.transform.position = new Vector3(10 * (f - 1), 0, 5);
                    flag.myType = ConsumablesType.Flag;
                    flag.flagID = f.ToString();
                    roots.Add(flag.gameObject);
                }
                // The defence map's ball of light (TMonsterControl), tagged as the monsters' target till it falls (MonsterAI.Enemytag),
                // its trigger handing the monsters that reach it the ball; its waves' points lie away from the player's spawn: the map's
                // point for every wave, a boss point for waves 3 and 6 and one for wave 9, each its own ID on the server; and its health
                // and wave number display (ShowMonsterHP).
                if (level == "Map271")
                {
                    sp.transform.position = new Vector3(0, 0, 50);
                    var ball = Make("LightBall", null, typeof(PhotonView), typeof(AudioSource), typeof(SphereCollider), typeof(TMonsterControl));
                    ball.tag = "Player";
                    ball.transform.position = new Vector3(0, 0, 10);
                    ball.GetComponent<SphereCollider>().radius = 5;
                    var bosses = new[] { SpawnPointType.boss1, SpawnPointType.boss2 }.Select((type, i) =>
                    {
                        var point = Make("MonsterSpawn" + type, null, SpawnPoint);
                        point.transform.position = new Vector3(i == 0 ? -30 : 30, 0, 45);
                        point.GetComponent<SpawnPointNetView>().CurrentSpawnPointID = i + 1;
                        point.GetComponent<MonsterSpawn>().spType = type;
                        roots.Add(point);
                        return point.GetComponent<MonsterSpawn>();
                    }).ToArray();
                    var tmc = ball.GetComponent<TMonsterControl>();
                    tmc.MonsterSp = new[] { sp.GetComponent<MonsterSpawn>() };
                    tmc.MonsterSpBoss1 = bosses[0];
                    tmc.MonsterSpBoss2 = bosses[1];
                    roots.Add(ball);
                    roots.Add(Make("LightBallHP", null, typeof(ShowMonsterHP)));
                }
            }
        }
        Component iar;
        if (made.TryGetValue(typeof(InstantiateAllResources), out iar)) ((InstantiateAllResources)iar).obj = (GameObject)Resources.Load("AllResources");
        foreach (var go in roots.ToList()) foreach (var c in go.GetComponents<Component>()) Wire(c, 2);
        WakeAll();
    }

    /// <summary>A new object holding these components, inactive until WakeAll, as a scene object before the scene wakes.</summary>
    public static GameObject Make(string name, Transform parent, params Type[] types)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var t in types)
        {
            var c = go.AddComponent(t);
            if (Game == t.Assembly && !made.ContainsKey(t)) made[t] = c;
        }
        if (parent != null) go.transform.parent = parent;
        pending.Add(go);
        return go;
    }

    /// <summary>Wakes the objects made since the last call, in the order they were made.</summary>
    public static void WakeAll()
    {
        var list = pending.ToList();
        pending.Clear();
        foreach (var go in list) if (go) go.SetActive(true);
    }

    /// <summary>Scene references left unset, because the game fills them itself from a prefab when unset (UIControl's arena, death and win panels)
    /// or puts its own objects there (ThirdPersonWeapon's models worn now and on the back; the spawn points and task object makers that DungeonControl finds in the level),
    /// or that MapData places (the map's task NPCs, none in some maps), the battlefield's flags that ArenaControl finds and the monsters the defended ball counts (AllMonster), the portals that MainTaskWork takes from TriggerLoadLevel's registration (chuansongObj, chuansongObj1;
    /// the name leaves TaskInfoItem's unset too, which nothing sets and only the unreachable go1 reads), and the minimap's position table, which Unity does not serialize and Minimap.Start makes.</summary>
    static readonly string[] SelfFilled = { "ObjBuyStore", "beginnersGuide", "nowNPC", "nowItemHelmet", "nowItemSpaulders1", "nowItemSpaulders2", "nowItemGauntlets1",
        "nowItemGauntlets2", "nowItemLeggings1", "nowItemLeggings2", "nowItemRear", "nowItemWeapon1", "nowItemWeapon2", "BeiItemWeapon1", "BeiItemWeapon2", "ObjRideArray", "MonsterSp", "MonsterPrd", "NPCs", "Positiontable",
        "PreJingji", "PreDead", "PreWin", "chuansongObj", "chuansongObj1", "flags", "AllMonster" };

    /// <summary>Gives a component's unset scene references blank placeholders, as an artless scene holds them.</summary>
    public static void Wire(Component c, int depth)
    {
        if (SceneData.Layouts.TryGetValue(c.GetType(), out var lay)) lay(c);
        for (var type = c.GetType(); type != null && type.Assembly == Game; type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || SelfFilled.Contains(f.Name)) continue;
                object v = f.GetValue(c);
                var ft = f.FieldType;
                if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    var a = v as Array;
                    if (a == null || a.Length == 0)
                    {
                        a = Array.CreateInstance(ft.GetElementType(), ArraySize);
                        f.SetValue(c, a);
                    }
                    for (int i = 0; i < a.Length; i++)
                        if (a.GetValue(i) == null || (a.GetValue(i) is Object o && !o))
                            a.SetValue(Placeholder(ft.GetElementType(), f.Name + i, c, depth), i);
                }
                else if (v == null || (v is Object o && !o)) f.SetValue(c, Placeholder(ft, f.Name, c, depth));
            }
    }

    static object Placeholder(Type t, string name, Component owner, int depth)
    {
        if (t == typeof(string)) return string.Empty;
        if (t == typeof(GameObject)) return Child(name, owner, depth).gameObject;
        if (t == typeof(Transform)) return Child(name, owner, depth).transform;
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (t.IsAbstract || t == typeof(MonoBehaviour)) return null;
            // A prefab's parts point at their own object's parts; the player's parts belong to the
            // spawned player, who hands them on itself: no scene holds them.
            if (owner.GetComponent(t) is Component own && own) return own;
            if (PlayerPrefab.Contains(t) && t.Assembly == Game) return null;
            if (t == typeof(MonsterSpawn)) return null; // spawn points are the level's own objects (SpawnPoint), handed round by the game
            Component live;
            // (NGUI's Localization is one for all: the live one.)
            if ((t.Assembly == Game || t == typeof(Localization)) && (made.TryGetValue(t, out live) || (live = (Component)Object.FindObjectOfType(t)) != null)) return live;
            if (t.Assembly == Game && (depth <= 1 || Prefabs.Values.Any(p => p.Contains(t)))) return null; // a panel from a prefab is not there till loaded
            return Child(name, owner, depth, t).GetComponent(t);
        }
        if (typeof(Object).IsAssignableFrom(t)) return t.IsAbstract ? null : Resources.Load(name, t);
        if (t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && t.GetConstructor(Type.EmptyTypes) != null)
        {
            // A scene's serialized class holds its name lists filled in (Inventorymaker's icon names…).
            object o = Activator.CreateInstance(t);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType == typeof(string[]) && f.GetValue(o) == null) f.SetValue(o, Enumerable.Repeat(string.Empty, ArraySize).ToArray());
                // its texts as Unity's serializer leaves them: empty, not null (a blank InventoryItem's itemID);
                else if (f.FieldType == typeof(string) && f.GetValue(o) == null) f.SetValue(o, string.Empty);
                // and its art assets (a combo step's animation clip): blank ones.
                else if (typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject) && !f.FieldType.IsAbstract)
                    f.SetValue(o, Resources.Load(f.Name, f.FieldType));
                // and its art lists (Inventorymaker's meshes of each class): one blank asset each.
                else if (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()) && !typeof(Component).IsAssignableFrom(f.FieldType.GetElementType()) && f.GetValue(o) == null)
                {
                    var arts = Array.CreateInstance(f.FieldType.GetElementType(), 1);
                    arts.SetValue(Resources.Load(f.Name, f.FieldType.GetElementType()), 0);
                    f.SetValue(o, arts);
                }
            return o;
        }
        return null;
    }

    public static GameObject Child(string name, Component owner, int depth, params Type[] types)
    {
        var go = Make(name, owner.transform, types);
        pending.Remove(go);
        go.SetActive(true);
        foreach (var c in go.GetComponents<Component>()) if (c.GetType().Assembly == Game) Wire(c, depth - 1);
        return go;
    }

    /// <summary>Fills a prefab that Resources.Load has just made with the components that prefab holds.</summary>
    public static void FillPrefab(string path, GameObject prefab)
    {
        Type[] types;
        bool player = AllResources.ar != null && AllResources.ar.playerPrefabs.Any(p => p && p.name == prefab.name);
        // Players' copies are tagged Player, as a click on another player (ThirdPersonWeapon.OnClick) checks.
        if (player) { types = PlayerPrefab; prefab.tag = "Player"; }
        else if (System.Text.RegularExpressions.Regex.IsMatch(prefab.name, @"^5\d\d00$"))
        {
            // The world bosses (MonsterStatus names 57100 and 58500) carry the boss's shared health (UIControl.ReturnActivityBoosHP).
            types = prefab.name == "57100" || prefab.name == "58500" ? MonsterPrefab.Append(typeof(BattlefieldCityItem)).ToArray() : MonsterPrefab;
            prefab.tag = "Enemy";
            Child("model", prefab.transform, 0, typeof(SkinnedMeshRenderer));
            // A close fighter's clips: one blow (attacka1) and no shot (attackb1), which MonsterAI counts as it wakes.
            var anim = prefab.AddComponent<Animation>();
            foreach (var clip in MonsterClips) anim.AddClip(new AnimationClip(), clip);
        }
        else if (!Prefabs.TryGetValue(prefab.name, out types)) return;
        foreach (var t in types) prefab.AddComponent(t);
        // A body stands on its feet: the capsule's middle a metre up (monsters' bullets fly 2 m high).
        if (player) prefab.GetComponent<CharacterController>().center = new Vector3(0, 1, 0);
        var ar = prefab.GetComponent<AllResources>();
        if (ar != null)
        {
            ar.playerPrefabs = Enumerable.Range(0, 4).Select(i => Child("Player" + i, ar, 0).transform).ToArray();
            foreach (var t in Pools) Child(t.Name, ar, 2, t);
        }
        foreach (var c in prefab.GetComponents<Component>())
        {
            if (player && PlayerOff.Contains(c.GetType()))
            {
                if (c is Behaviour b) b.enabled = false;
            }
            if (c.GetType().Assembly == Game) Wire(c, 1);
        }
    }
}
