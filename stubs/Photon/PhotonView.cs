// Replacement for PUN's PhotonView and Photon.MonoBehaviour. This client is every target of an RPC, so an RPC
// (buffered or not) calls the [UnityEngine.RPC] methods of the components on the view's own object at once, by
// reflection (non-public ones too); a trailing PhotonMessageInfo parameter is filled in.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
    [SerializeField] int viewIdField;
    public int ownerId;
    public int group;
    public Component observed;
    public object[] instantiationData;

    /// <summary>The view ID also gives the owner: ID / MAX_VIEW_IDS (0 for views of the scene and the room).</summary>
    public int viewID
    {
        get { return viewIdField; }
        set { viewIdField = value; ownerId = value / PhotonNetwork.MAX_VIEW_IDS; }
    }

    public bool isMine { get { return ownerId == PhotonNetwork.player.ID || ownerId == 0 && PhotonNetwork.isMasterClient; } }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters) { Execute(methodName, parameters ?? new object[0]); }

    /// <summary>The maker's short form, without targets.</summary>
    public void RPC(string methodName, params object[] parameters) { Execute(methodName, parameters ?? new object[0]); }

    void Execute(string methodName, object[] args)
    {
        var info = new PhotonMessageInfo(PhotonNetwork.player, Time.time, this);
        int called = 0;
        foreach (Component c in GetComponents(typeof(UnityEngine.MonoBehaviour)))
            if (Call((UnityEngine.MonoBehaviour)c, methodName, args, info)) called++;
        if (called == 0)
            Debug.LogError("PhotonView " + viewID + " (" + name + ") has no [RPC] method " + methodName + " taking " + args.Length + " argument(s)");
    }

    // Calls the first [RPC] method of this name whose parameters take the arguments; a coroutine result is started.
    static bool Call(UnityEngine.MonoBehaviour target, string name, object[] args, PhotonMessageInfo info)
    {
        for (Type t = target.GetType(); t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name != name || !Attribute.IsDefined(m, typeof(RPC), true)) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] a = args;
                if (ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo))
                {
                    a = new object[ps.Length];
                    args.CopyTo(a, 0);
                    a[args.Length] = info;
                }
                if (!Fits(ps, a)) continue;
                object r;
                try { r = m.Invoke(target, a); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                if (r is IEnumerator) target.StartCoroutine((IEnumerator)r);
                return true;
            }
        return false;
    }

    static bool Fits(ParameterInfo[] ps, object[] a)
    {
        if (ps.Length != a.Length) return false;
        for (int i = 0; i < a.Length; i++)
            if (a[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(a[i])) return false;
        return true;
    }
}

namespace Photon
{
    /// <summary>PUN's MonoBehaviour: a UnityEngine.MonoBehaviour that finds its PhotonView.</summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return (PhotonView)GetComponent(typeof(PhotonView)); } }
    }
}
