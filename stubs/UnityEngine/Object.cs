// Stand-in for Unity's UnityEngine.Object: names, Instantiate (clones a GameObject with its children and its components' serialized fields, references into the tree remapped), Destroy at the end of the frame, DontDestroyOnLoad, FindObjectOfType(s), "== null" after destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";
        static int s_NextId;
        int m_Id = ++s_NextId;
        public HideFlags hideFlags;

        public virtual string name { get => m_Name; set => m_Name = value; }
        public int GetInstanceID() => m_Id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool Dead(Object o) => o is null || o.m_Destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && Dead(this);
        public override int GetHashCode() => m_Id;

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);

        static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {   // a plain asset (material, texture...): a copy of its fields
                // MemberwiseClone copies fields shallowly, so any array, list or other
                // reference-type field is shared between the copy and the original. Unity's copy
                // of an asset holds its own data.
                var copy = (Object)original.MemberwiseCloneObject();
                copy.m_Id = ++s_NextId; copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(src, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            clone.name = src.name + "(Clone)";
            var t = clone.transform;
            t.SetParentRaw(null);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            else { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            clone.SetInScene(true);
            clone.ActivateTree();
            return original is Component oc ? (Object)map[oc] : clone;
        }

        object MemberwiseCloneObject() => MemberwiseClone();

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false);
            map[src] = go;
            go.m_Tag = src.m_Tag; go.layer = src.layer; go.m_Active = src.m_Active; go.hideFlags = src.hideFlags;
            map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = nc;
                go.Attach(nc);
            }
            foreach (Transform child in src.transform)
            {
                var cg = CloneTree(child.gameObject, map);
                cg.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        // The fields Unity would serialize: public or [SerializeField], not [NonSerialized] nor readonly, of a serializable type
        // (engine components: their own state, whatever its visibility).
        static FieldInfo[] FieldsOf(Type type)
        {
            if (s_Fields.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Namespace == "UnityEngine" && t.Assembly == typeof(Object).Assembly;
                    if (!f.IsInitOnly && Copyable(f.FieldType) && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        list.Add(f);
                }
            return s_Fields[type] = list.ToArray();
        }

        static bool Copyable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && t.GetArrayRank() == 1 && Copyable(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]))
            || (t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
            foreach (var f in FieldsOf(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        // Unity's copy of a serialized value: object references into the cloned tree point at the clones, containers and serializable classes are copied.
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
            if (depth > 7) return null;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (v is IList l)
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            var type = v.GetType();
            object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            foreach (var f in FieldsOf(type)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
            return copy;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (Dead(obj)) return;
            Player.QueueDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) => DestroyNow(obj);
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => DestroyNow(obj);

        internal static void DestroyNow(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform tr) Debug.LogError("Can't destroy Transform component of '" + tr.name + "'.");
            else if (obj is Component c) c.gameObject?.RemoveComponent(c);
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_Keep = true;
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (var go in Player.s_Objects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (var c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return (Object[])Typed(result, type);
        }

        // Unity hands back arrays of the asked type, so that callers may cast them (e.g. (Camera[])FindObjectsOfType(typeof(Camera))).
        internal static Array Typed(IEnumerable<object> items, Type type)
        {
            var list = items.ToList();
            var a = Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i);
            return a;
        }
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
}
