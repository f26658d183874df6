// Stand-in for Unity's Transform: parent/children hierarchy, local and world position, rotation and scale, Find by path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        Vector3 m_Pos, m_Scale = Vector3.one;
        Quaternion m_Rot = Quaternion.identity;
        Transform m_Parent;
        readonly List<Transform> m_Children = new List<Transform>();

        internal void CopyLocal(Transform t) { m_Pos = t.m_Pos; m_Rot = t.m_Rot; m_Scale = t.m_Scale; }

        public Vector3 localPosition { get => m_Pos; set => m_Pos = value; }
        public Quaternion localRotation { get => m_Rot; set => m_Rot = value; }
        public Vector3 localScale { get => m_Scale; set => m_Scale = value; }
        public Vector3 localEulerAngles { get => m_Rot.eulerAngles; set => m_Rot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => m_Parent == null ? m_Pos : m_Parent.TransformPoint(m_Pos);
            set => m_Pos = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_Parent == null ? m_Rot : m_Parent.rotation * m_Rot;
            set => m_Rot = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation; Unity derives lossyScale from
        /// the whole world matrix, so a rotated parent gives other values there.
        /// </summary>
        public Vector3 lossyScale => m_Parent == null ? m_Scale : Vector3.Scale(m_Parent.lossyScale, m_Scale);

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = m_Pos + m_Rot * Vector3.Scale(m_Scale, p);
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            var v = Quaternion.Inverse(m_Rot) * (p - m_Pos);
            return new Vector3(Div(v.x, m_Scale.x), Div(v.y, m_Scale.y), Div(v.z, m_Scale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public void Translate(Vector3 t) => Translate(t, Space.Self);
        public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.Self ? TransformDirection(t) : t;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Translate(Vector3 t, Transform relativeTo) => position += relativeTo != null ? relativeTo.TransformDirection(t) : t;

        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(Vector3 euler, Space relativeTo) => Apply(Quaternion.Euler(euler), relativeTo);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo) => Apply(Quaternion.AngleAxis(angle, axis), relativeTo);
        void Apply(Quaternion q, Space s) { if (s == Space.Self) m_Rot = m_Rot * q; else rotation = q * rotation; }

        // ---- hierarchy ----
        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (var t = p; t != null; t = t.m_Parent) if (t == this) return;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            gameObject.ChangeActive(() => SetParentRaw(p));
            if (p != null && !p.gameObject.m_InScene && gameObject.m_InScene) foreach (var g in gameObject.Tree()) { g.m_InScene = false; Player.s_Objects.Remove(g); }
            if (p != null && p.gameObject.m_InScene && !gameObject.m_InScene) { gameObject.SetInScene(true); gameObject.ActivateTree(); }
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p == null ? Vector3.one : p.lossyScale;
                // The kept world scale is divided axis by axis by the new parent's lossyScale,
                // ignoring rotation, unlike Unity, whose rebuilt scale takes the parent's rotation
                // into account.
                m_Scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
        }
        internal void SetParentRaw(Transform p)
        {
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
        }

        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount => m_Children.Count;
        public Transform GetChild(int index) => m_Children[index];
        public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();
        public void DetachChildren() { foreach (var c in m_Children.ToList()) c.parent = null; }
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (var part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                t = part == ".." ? t.m_Parent : t.m_Children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }
}
