// Stand-in for Unity's GameObject and Component: a components list, active state, tag and layer, Find, AddComponent/GetComponent*, messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true, m_InScene, m_Keep;
        internal string m_Tag = "Untagged";
        Transform m_Transform;
        /// <summary>
        /// Any int is stored here, unlike Unity, which accepts only layers 0 to 31 and logs an
        /// error for any other value.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_Transform = new Transform();
            Attach(m_Transform);
            if (inScene) SetInScene(true);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws a
        /// UnityException when the tag is not defined in the project's tag list.
        /// </summary>
        public string tag { get => m_Tag; set => m_Tag = value; }
        public bool CompareTag(string t) => m_Tag == t;
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUIText guiText => GetComponent<GUIText>();
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value) => ChangeActive(() => m_Active = value);
        public void SetActiveRecursively(bool value) => ChangeActive(() => SetAll(this, value));
        static void SetAll(GameObject g, bool v) { g.m_Active = v; foreach (Transform c in g.transform) SetAll(c.gameObject, v); }

        // Applies a change of active flags, then runs OnEnable/Awake or OnDisable where activeInHierarchy changed.
        internal void ChangeActive(Action change)
        {
            var tree = Tree().ToList();
            var before = tree.Select(g => g.activeInHierarchy).ToList();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                bool now = tree[i].activeInHierarchy;
                if (now == before[i] || !tree[i].m_InScene) continue;
                foreach (var c in tree[i].m_Components.ToArray())
                    if (c is MonoBehaviour mb && !mb.m_Destroyed) { if (now) mb.Activate(); else mb.Deactivate(); }
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform c in m_Transform) foreach (var g in c.gameObject.Tree()) yield return g;
        }

        internal void SetInScene(bool v)
        {
            foreach (var g in Tree().ToList())
            {
                if (g.m_InScene == v) continue;
                g.m_InScene = v;
                if (v) Player.s_Objects.Add(g);
            }
        }

        // Awake/OnEnable for every active behaviour of a tree that has just come into the scene.
        internal void ActivateTree()
        {
            foreach (var g in Tree().ToList())
                if (g.activeInHierarchy) foreach (var c in g.m_Components.ToArray()) if (c is MonoBehaviour mb) mb.Activate();
        }

        internal void Attach(Component c) { c.m_GameObject = this; m_Components.Add(c); }

        // ---- AddComponent ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string className)
        {
            var t = FindType(className);
            if (t == null) { Debug.LogError("AddComponent asking for invalid class name '" + className + "'"); return null; }
            return AddComponent(t);
        }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type) == null) AddComponent(rc.m_Type);
            if (type == typeof(Transform)) return m_Transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && m_InScene && activeInHierarchy) mb.Activate();
            return c;
        }

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out var t)) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
                if (t != null && typeof(Component).IsAssignableFrom(t)) break;
                t = null;
            }
            return s_Types[name] = t;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Destroyed();
            c.m_Destroyed = true;
            m_Components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            foreach (Transform child in m_Transform) child.gameObject.DestroyTree();
            foreach (var c in m_Components.ToArray()) if (c is MonoBehaviour mb) mb.Destroyed();
            foreach (var c in m_Components) c.m_Destroyed = true;
            m_Destroyed = true;
            m_Transform.SetParentRaw(null);
        }

        // ---- GetComponent ----
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && IsNamed(c.GetType(), type));
        static bool IsNamed(Type t, string n) { for (; t != null; t = t.BaseType) if (t.Name == n || t.FullName == n) return true; return false; }
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => Components(m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)), type);
        static Component[] Components(IEnumerable<Component> items, Type type) =>
            typeof(Component).IsAssignableFrom(type) ? (Component[])Typed(items, type) : items.ToArray();

        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
        public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type, false).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) =>
            Components(Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents(type)), type);
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = m_Transform; t != null; t = t.parent) if (t.gameObject.activeInHierarchy) { var c = t.gameObject.GetComponent(type); if (c != null) return c; }
            return null;
        }

        // ---- messages ----
        public void SendMessage(string methodName) => Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => Messages.Send(this, methodName, null, false, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Messages.Send(this, methodName, value, true, options);
        public void BroadcastMessage(string methodName) => Messages.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => Messages.Broadcast(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => Messages.Broadcast(this, methodName, null, false, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Messages.Broadcast(this, methodName, value, true, options);
        public void SendMessageUpwards(string methodName) => Messages.Upwards(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value) => Messages.Upwards(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => Messages.Upwards(this, methodName, null, false, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => Messages.Upwards(this, methodName, value, true, options);

        // ---- Find ----
        static IEnumerable<GameObject> Live => Player.s_Objects.Where(g => !g.m_Destroyed && g.m_InScene);
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in Live.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    var t = g.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that is not defined just finds nothing here, giving null, unlike Unity, which
        /// throws a UnityException for a tag missing from the tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(g => g.m_Tag == tag && g.activeInHierarchy);
        /// <summary>
        /// An undefined tag gives an empty array in this stub, while Unity throws a UnityException
        /// for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.m_Tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject?.name; set { if (m_GameObject != null) m_GameObject.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        public bool CompareTag(string t) => m_GameObject.CompareTag(t);
        public bool active { get => m_GameObject.active; set => m_GameObject.active = value; }

        // Unity 4's shortcuts to a sibling component.
        public Renderer renderer => m_GameObject.renderer;
        public Animation animation => m_GameObject.animation;
        public Collider collider => m_GameObject.collider;
        public AudioSource audio => m_GameObject.audio;
        public Camera camera => m_GameObject.camera;
        public Rigidbody rigidbody => m_GameObject.rigidbody;
        public GUIText guiText => m_GameObject.guiText;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => m_GameObject.GetComponents(type);
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public Component GetComponentInChildren(Type type) => m_GameObject.GetComponentInChildren(type);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type) => m_GameObject.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => m_GameObject.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName) => m_GameObject.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object value) => m_GameObject.BroadcastMessage(methodName, value);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => m_GameObject.BroadcastMessage(methodName, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.BroadcastMessage(methodName, value, options);
        public void SendMessageUpwards(string methodName) => m_GameObject.SendMessageUpwards(methodName);
        public void SendMessageUpwards(string methodName, object value) => m_GameObject.SendMessageUpwards(methodName, value);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => m_GameObject.SendMessageUpwards(methodName, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessageUpwards(methodName, value, options);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    // SendMessage and its kin: every method of that name (any visibility, 0 or 1 parameter) on every behaviour of the object.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Find(Type type, string name)
        {
            if (s_Cache.TryGetValue((type, name), out var r)) return r;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !m.IsAbstract
                        && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition() || SameSig(x, m)))
                        list.Add(m);
            return s_Cache[(type, name)] = list.ToArray();
        }
        static bool SameSig(MethodInfo a, MethodInfo b) =>
            a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));

        // Calls the method (of the right arity) on the behaviour; returns whether a receiver was found.
        internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue)
        {
            var ms = Find(mb.GetType(), name);
            if (ms.Length == 0) return false;
            MethodInfo m = hasValue ? ms.FirstOrDefault(x => x.GetParameters().Length == 1 && Fits(x, value)) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0)
                                    : ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms.FirstOrDefault(x => Fits(x, null));
            if (m == null) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong argument"); return true; }
            var args = m.GetParameters().Length == 0 ? null : new[] { value ?? Default(m.GetParameters()[0].ParameterType) };
            Invoke(mb, m, args);
            return true;
        }
        static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;
        static bool Fits(MethodInfo m, object v)
        {
            var p = m.GetParameters();
            return p.Length == 1 && (v == null || p[0].ParameterType.IsInstanceOfType(v));
        }

        // Invokes a script method; exceptions are logged as Unity does, and an IEnumerator result runs as a coroutine.
        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(mb, args);
                if (r is System.Collections.IEnumerator e && !mb.m_Destroyed) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException e) { Player.LogException(e.InnerException ?? e, mb); }
            catch (Exception e) { Player.LogException(e, mb); }
            return null;
        }

        internal static bool SendTo(GameObject go, string name, object value, bool hasValue)
        {
            bool found = false;
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) found |= Call(mb, name, value, hasValue);
            return found;
        }
        static void Check(bool found, GameObject go, string name, SendMessageOptions o)
        {
            if (!found && o == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }
        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions o)
        {
            Check(go.activeInHierarchy && SendTo(go, name, value, hasValue), go, name, o);
        }
        internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions o)
        {
            bool found = false;
            foreach (var g in go.Tree().ToList()) if (g.activeInHierarchy) found |= SendTo(g, name, value, hasValue);
            Check(found, go, name, o);
        }
        internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions o)
        {
            bool found = false;
            for (var t = go.transform; t != null; t = t.parent) if (t.gameObject.activeInHierarchy) found |= SendTo(t.gameObject, name, value, hasValue);
            Check(found, go, name, o);
        }
    }
}
