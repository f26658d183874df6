/*
 * At play start, collects every inactive direct child of the scene's transforms into
 * TransNotActive, then wakes each entry briefly so it gains an ActiveItem component and a CloseNow
 * message before being switched off again.
 */
using System;
using UnityEngine;

[Serializable()]
[ExecuteInEditMode]
public class ActiveControl : MonoBehaviour
{
    public Transform[] TransNotActive;

    public virtual void Awake()
    {
        // In edit mode Awake returns here, so nothing is collected or changed.
        if (!Application.isPlaying)
            return;

        var g = (Transform[])FindObjectsOfType(typeof(Transform));
        for (var a = 0; a < g.Length; a++)
        {
            // Iterating a Transform visits its direct children, including inactive ones that the
            // object search does not return.
            foreach (Transform b in g[a])
            {
                if (b.gameObject.active == false)
                {
                    addTrans(b);
                }
            }
        }

        for (var b = 0; b < TransNotActive.Length; b++)
        {
            TransNotActive[b].gameObject.SetActiveRecursively(true);
            TransNotActive[b].gameObject.AddComponent("ActiveItem");
            TransNotActive[b].gameObject.SendMessage("CloseNow", SendMessageOptions.DontRequireReceiver);
            TransNotActive[b].gameObject.SetActiveRecursively(false);
        }

    }

    public virtual void addTrans(Transform ts)
    {
        Transform[] a;
        if (TransNotActive == null)
            TransNotActive = (new Transform[0]);

        a = TransNotActive;
        TransNotActive = (new Transform[a.Length + 1]);
        for (var b = 0; b < a.Length; b++)
            TransNotActive[b] = a[b];
        TransNotActive[a.Length] = ts;

    }

    public virtual void Update()
    {

    }

}
