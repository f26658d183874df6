using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The monsters of the current map by their server MonsterID.</summary>
[Serializable]
public class MonsterHandler
{
	[NonSerialized] private static MonsterHandler instance;
	private Dictionary<int, GameObject> monsters = new Dictionary<int, GameObject>();

	public static MonsterHandler GetInstance()
	{
		if (instance == null) instance = new MonsterHandler();
		return instance;
	}

	/// <summary>Spawns a monster from its prefab under the ID the server gave it.</summary>
	public static GameObject CreateMonster(GameObject prefab, Vector3 position, Quaternion rotation, int monsterID)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		MonsterNetView view = (MonsterNetView)go.GetComponent(typeof(MonsterNetView));
		if (view) view.MonsterID = monsterID;
		GetInstance().monsters[monsterID] = go;
		return go;
	}

	/// <summary>Summoned skulls and pets join the monsters under their own MonsterID.</summary>
	public virtual void RegisterNewSkull(MonsterNetView view)
	{
		monsters[view.MonsterID] = view.gameObject;
	}

	public virtual GameObject FindMonsterByMonsterID(int monsterID)
	{
		GameObject go;
		if (monsters.TryGetValue(monsterID, out go) && go) return go;
		monsters.Remove(monsterID);
		return null;
	}
}
