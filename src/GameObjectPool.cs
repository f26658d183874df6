using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of copies of one prefab: Spawn reuses an unspawned copy (or makes a new one, passing it
/// to the initialisation function once) and Unspawn switches it off for later reuse.
/// </summary>
[Serializable]
public class GameObjectPool
{
	public delegate void DelegateFun(GameObject target);

	private GameObject prefab;
	private DelegateFun initialize;
	private bool setActiveRecursively;
	private Stack<GameObject> available;
	private List<GameObject> all;

	public GameObjectPool(GameObject prefab, int initialCapacity, DelegateFun initializationFunction, bool setActiveRecursively)
	{
		this.prefab = prefab;
		initialize = initializationFunction;
		this.setActiveRecursively = setActiveRecursively;
		available = new Stack<GameObject>(initialCapacity);
		all = new List<GameObject>(initialCapacity);
	}

	public virtual GameObject Spawn(Vector3 position, Quaternion rotation)
	{
		GameObject result = null;
		while (available.Count > 0 && !result) result = available.Pop();
		if (!result)
		{
			if (!prefab) return null;
			result = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
			all.Add(result);
			if (initialize != null) initialize(result);
		}
		result.transform.position = position;
		result.transform.rotation = rotation;
		SetActive(result, true);
		return result;
	}

	public virtual bool Unspawn(GameObject obj)
	{
		if (!obj || !all.Contains(obj) || available.Contains(obj)) return false;
		available.Push(obj);
		SetActive(obj, false);
		return true;
	}

	private void SetActive(GameObject obj, bool on)
	{
		if (setActiveRecursively) obj.SetActiveRecursively(on);
		else obj.active = on;
	}
}
