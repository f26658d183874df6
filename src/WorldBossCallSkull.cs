using System;
using UnityEngine;

/// <summary>
/// The world boss's skull summons: the spawn points it calls on are limited to MaxSkullCount living
/// skulls together; lastWave is the newest wave spawned.
/// </summary>
[Serializable]
public class WorldBossCallSkull : MonoBehaviour
{
    public MonsterSpawn[] spawnPoints = new MonsterSpawn[0];
    public int MaxSkullCount = 10;
    public int lastWave = -1;

    public virtual void Start()
    {
        foreach (MonsterSpawn sp in spawnPoints)
            if (sp) sp.LimitMonsterCountTo(this);
    }

    public virtual void WaveSpawned(int wave)
    {
        if (wave > lastWave) lastWave = wave;
    }

    public virtual bool AbleToSpawn()
    {
        int alive = 0;
        foreach (MonsterSpawn sp in spawnPoints)
            if (sp) alive += sp.GetCountSpawnedSkullCount();
        return alive < MaxSkullCount;
    }
}
