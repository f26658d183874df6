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
    static readonly Dictionary<Type, Component> made = new Dictionary<Type, Component>();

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
        new[] { typeof(SkillControl) }, new[] { typeof(SkillObjectDetails) }, new[] { typeof(PlayerUIControl) },
        new[] { typeof(ArenaControl) }, new[] { typeof(ItemMove) }, new[] { typeof(Minimap) }, new[] { typeof(AwakeSet) },
        new[] { typeof(RPCAll) },
    };

    /// <summary>What each prefab that the game loads from Resources holds.</summary>
    public static readonly Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>
    {
        ["AllResources"] = new[] { typeof(AllResources), typeof(EffectGamepool), typeof(Buffefmanage), typeof(PickupGamepool),
            typeof(LootTable), typeof(Inventorymaker), typeof(Fontpool), typeof(ReGamePool) },
    };

    /// <summary>A player prefab (AllResources.playerPrefabs): the engine parts and the game's components.</summary>
    public static readonly Type[] PlayerPrefab = {
        typeof(PhotonView), typeof(CharacterController), typeof(NavMeshAgent), typeof(Animation), typeof(AudioSource),
        typeof(PlayerStatus), typeof(ThirdNetworkInit), typeof(ThirdPersonController), typeof(ThirdAnimation),
        typeof(ThirdPersonPlayerAnimation), typeof(ThirdPersonWeapon), typeof(Attack_simple), typeof(ActiveSkill),
        typeof(PassiveSkill), typeof(PlayerApplyBuff), typeof(alljoy), typeof(qiuai), typeof(Autoctrl), typeof(agentLocomotion),
        typeof(hitsss), typeof(MainPersonStatus), typeof(PlayerCollisionControl), typeof(SoulPet), typeof(PlayerInfoInit),
        typeof(PlayerRobot), typeof(PlayerAI) };

    /// <summary>The player prefab's parts that start off: ThirdNetworkInit turns them on for the owned copy.</summary>
    public static readonly Type[] PlayerOff = {
        typeof(qiuai), typeof(alljoy), typeof(Autoctrl), typeof(NavMeshAgent), typeof(agentLocomotion), typeof(Attack_simple),
        typeof(ActiveSkill), typeof(PassiveSkill), typeof(hitsss), typeof(ThirdPersonWeapon), typeof(MainPersonStatus),
        typeof(PlayerCollisionControl), typeof(SoulPet), typeof(PlayerRobot) };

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
            var cam = Make("Main Camera", null, typeof(Camera), typeof(AudioSource));
            cam.tag = "MainCamera";
            roots.Add(cam);
            foreach (var p in new[] { "spawn", "end" }) { var g = Make(p, null); g.tag = p; roots.Add(g); }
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

    /// <summary>Gives a component's unset scene references blank placeholders, as an artless scene holds them.</summary>
    public static void Wire(Component c, int depth)
    {
        for (var type = c.GetType(); type != null && type.Assembly == Game; type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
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
            Component live;
            if (t.Assembly == Game && (made.TryGetValue(t, out live) || (live = (Component)Object.FindObjectOfType(t)) != null)) return live;
            if (t.Assembly == Game && depth <= 1) return null;
            return Child(name, owner, depth, t).GetComponent(t);
        }
        if (typeof(Object).IsAssignableFrom(t)) return t.IsAbstract ? null : Resources.Load(name, t);
        if (t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && t.GetConstructor(Type.EmptyTypes) != null)
            return Activator.CreateInstance(t);
        return null;
    }

    static GameObject Child(string name, Component owner, int depth, params Type[] types)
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
        if (player) types = PlayerPrefab;
        else if (!Prefabs.TryGetValue(prefab.name, out types)) return;
        foreach (var t in types) prefab.AddComponent(t);
        var ar = prefab.GetComponent<AllResources>();
        if (ar != null) ar.playerPrefabs = Enumerable.Range(0, 4).Select(i => Child("Player" + i, ar, 0).transform).ToArray();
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
