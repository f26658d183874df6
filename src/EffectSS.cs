using System;
using UnityEngine;

/// <summary>
/// One effect of EffectGamepool: its prefab, the pool it is spawned from (cache × 2 instances),
/// how long an instance lives, where it appears relative to the spawner and whether it follows it.
/// </summary>
[Serializable]
public class EffectSS
{
    public GameObject effectprefab;
    public GameObjectPool effectPool;
    public int cache = 1;
    public float dtime = 2f;
    public float offsetup;
    public float offsetforward;
    public bool parents;
}
