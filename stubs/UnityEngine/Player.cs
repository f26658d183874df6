// Stand-in only (no Unity counterpart): the frame driver that does the Unity player's loop, and the hooks through which the host builds levels and prefabs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Called by a level load after the old objects are gone, before OnLevelWasLoaded: the host adds that level's objects.</summary>
        public static Action<string> OnLevelLoaded;
        /// <summary>Called when Resources.Load makes a placeholder GameObject: the host adds the components that prefab holds.</summary>
        public static Action<string, GameObject> OnPrefab;
        /// <summary>The build's level names, by index (Application.LoadLevel(int), loadedLevel).</summary>
        public static List<string> Levels = new List<string>();
        /// <summary>Told of each exception a script throws (after it is logged), so the host can name the failing step.</summary>
        public static Action<Exception, MonoBehaviour> OnException;
        /// <summary>How many coroutines of this behaviour are still running.</summary>
        public static int CoroutinesOf(MonoBehaviour mb) => s_Coroutines.Count(c => c.m_Owner == mb && !c.m_Done);

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<MonoBehaviour> s_Starts = new List<MonoBehaviour>();
        static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
        internal static string s_PendingLevel;
        internal static AsyncOperation s_PendingOp;
        static float s_FixedAccum;

        internal sealed class Invocation
        {
            internal MonoBehaviour m_Target; internal string m_Method; internal float m_Time, m_Repeat;
        }

        internal static void QueueStart(MonoBehaviour mb)
        {
            if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_Starts.Add(mb); }
        }
        internal static void QueueDestroy(Object obj, float time) => s_Destroys.Add((obj, time));

        /// <summary>Runs one frame of 1/30 s.</summary>
        public static void Frame()
        {
            Time.Advance(1f / 30f);
            RunStarts();
            s_FixedAccum += Time.deltaTime;
            while (s_FixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                s_FixedAccum -= Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Triggers();
            Each("Update");
            foreach (var c in Tickers()) c.Tick();
            RunInvokes();
            foreach (var c in s_Coroutines.ToList()) if (c.Ready && !c.m_Owner.m_Destroyed) c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);
            Each("LateUpdate");
            EndOfFrame();
        }

        static void RunStarts()
        {
            for (int i = 0; i < s_Starts.Count; i++)
            {
                var mb = s_Starts[i];
                if (mb.m_Destroyed || mb.m_Started) continue;
                if (!mb.Running) { mb.m_StartQueued = false; continue; }
                mb.m_Started = true;
                mb.Call("Start");
            }
            s_Starts.Clear();
        }

        // Trigger contacts, as the physics step reports them: a moving body (CharacterController or
        // Rigidbody) whose bounds meet another collider's; both objects are told, Enter, Stay, Exit.
        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();
        static void Triggers()
        {
            var all = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Contacts are found only by overlapping axis-aligned bounds, once per frame rather
            // than once per fixed step. They ignore isTrigger and layers, so two solid colliders
            // that meet still get OnTriggerEnter/Stay/Exit. Unity sends trigger messages only when
            // one of the pair is a trigger, sends OnCollision messages otherwise, and follows the
            // layer collision matrix.
            foreach (var a in all.Where(c => c is CharacterController || c.GetComponent<Rigidbody>() != null))
                foreach (var b in all)
                    if (a.gameObject != b.gameObject && !now.Contains((b, a)) && Meet(a.bounds, b.bounds)) now.Add((a, b));
            foreach (var p in now) Touch(p, s_Touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in s_Touching.Where(p => !now.Contains(p))) Touch(p, "OnTriggerExit");
            s_Touching = now;
        }
        static bool Meet(Bounds a, Bounds b) =>
            Math.Abs(a.center.x - b.center.x) <= a.extents.x + b.extents.x && Math.Abs(a.center.y - b.center.y) <= a.extents.y + b.extents.y
            && Math.Abs(a.center.z - b.center.z) <= a.extents.z + b.extents.z;
        static void Touch((Collider a, Collider b) p, string message)
        {
            if (p.a && p.b && p.a.gameObject.activeInHierarchy) p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
            if (p.a && p.b && p.b.gameObject.activeInHierarchy) p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
        }

        static void Each(string message)
        {
            foreach (var mb in s_Behaviours.ToList())
                if (mb.m_Started && mb.Running && mb.Has(message)) mb.Call(message);
        }

        static IEnumerable<ITick> Tickers() =>
            s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<ITick>().ToList()).ToList();

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToList())
            {
                if (inv.m_Time > Time.time || !s_Invokes.Contains(inv)) continue;
                if (inv.m_Target.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (inv.m_Repeat > 0) inv.m_Time += inv.m_Repeat; else s_Invokes.Remove(inv);
                var m = MonoBehaviour.Life(inv.m_Target.GetType(), inv.m_Method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.m_Target.GetType().Name + "." + inv.m_Method + " couldn't be called.");
                else Messages.Invoke(inv.m_Target, m, null);
            }
        }

        static void EndOfFrame()
        {
            foreach (var d in s_Destroys.ToList())
                if (d.time <= Time.time) { s_Destroys.Remove(d); Object.DestroyNow(d.obj); }
            Sweep();
            if (s_PendingLevel != null) LoadNow();
        }

        static void Sweep()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed || !g.m_InScene);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void LoadNow()
        {
            string level = s_PendingLevel;
            var op = s_PendingOp;
            s_PendingLevel = null; s_PendingOp = null;
            foreach (var g in s_Objects.ToList())
                if (g.transform.parent == null && !g.m_Keep && !g.m_Destroyed) g.DestroyTree();
            Sweep();
            Application.s_LevelName = level;
            OnLevelLoaded?.Invoke(level);
            int index = Application.loadedLevel;
            foreach (var mb in s_Behaviours.ToList())
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy)
                {
                    var m = Messages.Find(mb.GetType(), "OnLevelWasLoaded").FirstOrDefault(x => x.GetParameters().Length == 1);
                    if (m != null) Messages.Invoke(mb, m, new object[] { index });
                }
            if (op != null) { op.m_Progress = 1; op.m_Done = true; }
        }

        /// <summary>Destroys every object and resets Time, the level and the loaded assets, for tests.</summary>
        public static void Reset()
        {
            foreach (var g in s_Objects.ToList()) if (g.transform.parent == null) g.DestroyTree();
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_Starts.Clear(); s_Destroys.Clear();
            s_PendingLevel = null; s_PendingOp = null; s_FixedAccum = 0; s_Touching.Clear();
            Application.s_LevelName = "";
            Resources.s_Assets.Clear();
            Time.Reset();
        }

        internal static void LogException(Exception e, MonoBehaviour script)
        {
            string where = script != null ? script.GetType().Name + " on '" + (script.m_GameObject?.name) + "'" : "?";
            string frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")" + (frame != null ? "\n  " + frame : ""));
            OnException?.Invoke(e, script);
        }
    }

    // Engine components that move on by themselves each frame (NavMeshAgent, Animation...).
    internal interface ITick { void Tick(); }
}
