// Stand-in for Unity's Behaviour and MonoBehaviour: enabled, the script lifecycle (Awake, OnEnable, Start, Update..., OnDestroy) found by reflection, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && mb.m_Awake && gameObject != null && gameObject.m_InScene && gameObject.activeInHierarchy)
                {
                    if (value) { mb.Call("OnEnable"); Player.QueueStart(mb); } else mb.Call("OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awake, m_Started, m_StartQueued;

        // ---- lifecycle ----
        static readonly Dictionary<(Type, string), MethodInfo> s_Life = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Life(Type type, string name)
        {
            if (s_Life.TryGetValue((type, name), out var m)) return m;
            m = Messages.Find(type, name).FirstOrDefault(x => x.GetParameters().Length == 0);
            return s_Life[(type, name)] = m;
        }
        internal bool Has(string name) => Life(GetType(), name) != null;
        internal void Call(string name)
        {
            var m = Life(GetType(), name);
            if (m != null) Messages.Invoke(this, m, null);
        }

        // The object became active in the scene: Awake once, then OnEnable and a pending Start.
        internal void Activate()
        {
            if (m_Destroyed) return;
            if (!m_Awake) { m_Awake = true; Player.s_Behaviours.Add(this); Call("Awake"); }
            if (m_Enabled && !m_Destroyed && gameObject.activeInHierarchy) { Call("OnEnable"); Player.QueueStart(this); }
        }
        internal void Deactivate()
        {
            if (m_Enabled && m_Awake) Call("OnDisable");
            StopAllCoroutines();
        }
        internal void Destroyed()
        {
            if (m_Destroyed) return;
            if (m_Awake && gameObject.m_InScene)
            {
                if (m_Enabled && gameObject.activeInHierarchy) Call("OnDisable");
                Call("OnDestroy");
            }
            StopAllCoroutines();
            CancelInvoke();
            m_Destroyed = true;
        }
        internal bool Running => !m_Destroyed && m_Enabled && m_GameObject != null && m_GameObject.m_InScene && m_GameObject.activeInHierarchy;

        // ---- coroutines ----
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName).FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1))
                 ?? Messages.Find(GetType(), methodName).FirstOrDefault();
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            IEnumerator e;
            try { e = m.Invoke(this, args) as IEnumerator; }
            catch (TargetInvocationException ex) { Player.LogException(ex.InnerException, this); return null; }
            return e == null ? null : StartCoroutine(e, methodName);
        }
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = this, m_Routine = routine, m_Method = methodName };
            m_Coroutines.Add(c);
            Player.s_Coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(string methodName) { foreach (var c in m_Coroutines.Where(c => c.m_Method == methodName).ToList()) c.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in m_Coroutines.Where(c => c.m_Routine == routine).ToList()) c.Stop(); }
        public void StopCoroutine(Coroutine routine) => routine?.Stop();
        public void StopAllCoroutines() { foreach (var c in m_Coroutines.ToList()) c.Stop(); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => Player.s_Invokes.Add(new Player.Invocation { m_Target = this, m_Method = methodName, m_Time = Time.time + time, m_Repeat = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Player.s_Invokes.Add(new Player.Invocation { m_Target = this, m_Method = methodName, m_Time = Time.time + time, m_Repeat = repeatRate });
        public void CancelInvoke() => Player.s_Invokes.RemoveAll(i => i.m_Target == (object)this);
        public void CancelInvoke(string methodName) => Player.s_Invokes.RemoveAll(i => i.m_Target == (object)this && i.m_Method == methodName);
        public bool IsInvoking() => Player.s_Invokes.Any(i => i.m_Target == (object)this);
        public bool IsInvoking(string methodName) => Player.s_Invokes.Any(i => i.m_Target == (object)this && i.m_Method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // A running coroutine: steps its enumerator when what it waits for is done.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_Method;
        internal bool m_Done;
        object m_Wait;
        int m_WaitFrame;
        float m_WaitUntil;
        readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal bool Ready
        {
            get
            {
                if (m_Done) return false;
                switch (m_Wait)
                {
                    case Coroutine c: return c.m_Done;
                    case AsyncOperation op: return op.isDone;
                    case WaitForSeconds _: return Time.frameCount > m_WaitFrame && Time.time >= m_WaitUntil;
                    // WaitForEndOfFrame and WaitForFixedUpdate fall into this default case. Like a
                    // plain yield, they resume in the next frame's coroutine pass after Update.
                    // Unity instead resumes WaitForEndOfFrame at the end of the same frame, after
                    // rendering, and WaitForFixedUpdate right after the next FixedUpdate step.
                    default: return Time.frameCount > m_WaitFrame;
                }
            }
        }

        internal void Step()
        {
            while (!m_Done)
            {
                bool more;
                try { more = m_Routine.MoveNext(); }
                catch (Exception e) { Player.LogException(e, m_Owner); Stop(); return; }
                if (!more || m_Owner.m_Destroyed) { Stop(more == false); return; }
                object w = m_Routine.Current;
                m_WaitFrame = Time.frameCount;
                if (w is IEnumerator nested) w = m_Owner.StartCoroutine(nested);
                if (w is WaitForSeconds s) m_WaitUntil = Time.time + s.m_Seconds;
                m_Wait = w;
                // A nested coroutine that already ran to its end is waited for until the next frame, as any yield is.
                if (w is Coroutine c && !c.m_Done) c.m_Waiters.Add(this);
                return;
            }
        }

        // finished: it ran to its end, so the coroutines that wait for it go on (a stopped one leaves them waiting, as in Unity).
        internal void Stop(bool finished = false)
        {
            if (m_Done) return;
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
            if (finished) foreach (var w in m_Waiters) if (!w.m_Done && !w.m_Owner.m_Destroyed && w.m_Wait == this) w.Step();
        }
    }
}
