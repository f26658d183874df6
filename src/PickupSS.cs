/*
 * Serializable settings that pair a pickup pool with its prefab, a cache count and a time value.
 */
using System;
using UnityEngine;

[Serializable]
public class PickupSS
{
    public GameObjectPool pickPool;
    public GameObject pickprefab;
    public int cache;
    public float dtime;
}
