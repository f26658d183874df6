using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The pool of task marks shown over NPCs (in progress, available, ready to hand in). A spawned
/// mark follows its anchor and is handed to the anchor by the given message (e.g. "GetFuHao").
/// </summary>
[Serializable]
public class ReGamePool : MonoBehaviour
{
	public EffectSS[] EffectP;

	public virtual void Awake()
	{
		AllResources.FuhaopoolStatic = this;
		for (int i = 0; i < EffectP.Length; i++)
			EffectP[i].effectPool = new GameObjectPool(EffectP[i].effectprefab, EffectP[i].cache * 2, null, true);
	}

	public virtual IEnumerator SpawnEffect(int i, Transform spawnP, string text, float height, string functionName)
	{
		GameObject obj = EffectP[i].effectPool.Spawn(spawnP.position + spawnP.up * height, spawnP.rotation);
		if (!obj) yield break;
		obj.transform.parent = spawnP;
		yield return null;
		spawnP.gameObject.SendMessage(functionName, obj, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void UnspawnEffect(int i, GameObject obj)
	{
		if (!obj) return;
		obj.transform.parent = transform;
		EffectP[i].effectPool.Unspawn(obj);
	}

	public virtual void Clear()
	{
		foreach (Transform child in transform)
			for (int i = 0; i < EffectP.Length; i++)
				if (EffectP[i].effectprefab && child.name == EffectP[i].effectprefab.name + "(Clone)")
					UnspawnEffect(i, child.gameObject);
	}
}
