/*
 * On Start, deactivates every particle system whose GameObject is named Snow; Update does nothing.
 */
using System;
using UnityEngine;

public class CloseSnow : MonoBehaviour
{
    public virtual void Start()
    {
        ParticleSystem[] r = (ParticleSystem[]) null;
        // FindObjectsOfType skips inactive objects, so only snow active at Start is turned off.
        r = (ParticleSystem[]) UnityEngine.Object.FindObjectsOfType(typeof(ParticleSystem));
        for (int i = 0; i < r.Length; i++)
        {
            if ((bool) r[i] && ((UnityEngine.Object) r[i].gameObject).name == "Snow")
            {
                r[i].active = false;
            }
        }
    }

    public virtual void Update()
    {
    }
}
