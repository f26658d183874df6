using System;
using UnityEngine;

/// <summary>
/// The main camera: it follows the player it is pointed at (SetTarget, or SetTargetfast to be there at
/// once), and keeps the camera shake that skills, hits and buffs ask for by strength (1 to 3) at a point; the
/// shake is drawn by the renderer, which this build does not have, so only its strength and length are kept.
/// </summary>
[Serializable]
public class newCamera : MonoBehaviour
{
    [NonSerialized]
    public static newCamera instance;
    public float shakeTime;
    public float shakeStrength;
    [NonSerialized]
    public Transform target;
    private Vector3 offset = new Vector3(0, 8, -10);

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

    public virtual void SetTarget(Transform t)
    {
        target = t;
    }

    public virtual void SetTargetfast(Transform t)
    {
        target = t;
        LateUpdate();
    }

    public virtual void LateUpdate()
    {
        if (target) transform.position = target.position + offset;
    }
}
