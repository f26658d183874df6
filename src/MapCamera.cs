using System;
using UnityEngine;

/// <summary>
/// The camera above the map that the minimap is drawn from. Its position is the minimap's centre,
/// and mapsize the world distance that the minimap shows at its 80-pixel radius.
/// </summary>
[Serializable]
public class MapCamera : MonoBehaviour
{
    [NonSerialized]
    public static float mapsize = 100f;
    public float size = 100f;

    public virtual void Awake()
    {
        mapsize = size;
    }
}
