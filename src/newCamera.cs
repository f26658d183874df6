using System;
using UnityEngine;

/// <summary>
/// The camera shake that skills, hits and buffs ask for by strength (1 to 3) at a point; the
/// shake is drawn by the renderer, which this build does not have, so only its strength and length are kept.
/// </summary>
[Serializable]
public class newCamera : MonoBehaviour
{
    [NonSerialized]
    public static newCamera instance;
    public float shakeTime;
    public float shakeStrength;

    public virtual void Awake()
    {
        instance = this;
    }

    public static void huandong(int ID, Vector3 position)
    {
        if (instance == null) return;
        instance.shakeStrength = ID * 0.05f;
        instance.shakeTime = 0.3f;
    }
}
