using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The objects of other players in this client's area of interest, found by their server instance
/// ID. Found objects are cached until the area is cleared on leaving a map.
/// </summary>
[Serializable]
public class ObjectAccessor
{
	[NonSerialized] private static Dictionary<int, GameObject> aoi = new Dictionary<int, GameObject>();

	public static GameObject getAOIObject(int instanceID)
	{
		GameObject go;
		if (aoi.TryGetValue(instanceID, out go) && go) return go;
		foreach (PlayerStatus ps in UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus)))
			if (ps.instanceID == instanceID && ps.transform != PlayerStatus.MainCharacter)
				return aoi[instanceID] = ps.gameObject;
		return null;
	}

	public static void clearAOIObject() { aoi.Clear(); }

	/// <summary>Any object by instance ID: this client's character, a player in the area, a monster.</summary>
	public static GameObject GetObjectByInstanceID(int instanceID)
	{
		if (instanceID == PlayerUtil.myID) return PlayerStatus.MainCharacter ? PlayerStatus.MainCharacter.gameObject : null;
		GameObject go = getAOIObject(instanceID);
		return go ? go : MonsterHandler.GetInstance().FindMonsterByMonsterID(instanceID);
	}

	/// <summary>True in a dungeon that this client plays alone: its monsters then decide on this client.</summary>
	public static bool IsSingleCarbon()
	{
		if (UIControl.mapType != MapType.fuben) return false;
		foreach (PlayerStatus ps in UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus)))
			if (ps.transform != PlayerStatus.MainCharacter && !PlayerUtil.IsLocalObject(ps.instanceID)) return false;
		return true;
	}
}
