using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A spawn point's identity on the game server (CurrentSpawnPointID, which MonsterServerRequest
/// matches the server's answers against) and the monsters it has spawned, so a repeated answer
/// never spawns the same MonsterID twice.
/// </summary>
[Serializable]
public class SpawnPointNetView : MonoBehaviour
{
    public int CurrentSpawnPointID;
    private List<int> spawned = new List<int>();
    private List<GameObject> worldBossSpawned = new List<GameObject>();

    public virtual bool IsSpawned(int monsterID)
    {
        return spawned.Contains(monsterID);
    }

    public virtual void AddMonster(int monsterID)
    {
        if (!spawned.Contains(monsterID)) spawned.Add(monsterID);
    }

    /// <summary>The players on this map, the local one and those around it; monster strength scales with it.</summary>
    public virtual int GetNumPlayer()
    {
        return Mathf.Max(1, FindObjectsOfType(typeof(PlayerStatus)).Length);
    }

    public virtual void AddWorldBossSpawnedMonster(GameObject monster)
    {
        worldBossSpawned.Add(monster);
    }

    /// <summary>Skulls summoned for the world boss from this point that are still alive.</summary>
    public virtual int GetWorldBossSpawnedMonsterCount()
    {
        worldBossSpawned.RemoveAll(m => !m);
        return worldBossSpawned.Count;
    }
}
