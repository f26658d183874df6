using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The pool of floating texts (damage numbers, "暴击!", name plates, level-up marks), one entry per
/// kind. A text rises from its anchor at the given height and goes back to the pool after the
/// entry's dtime; name plates (UIPlayerName) follow their anchor until it is gone.
/// </summary>
[Serializable]
public class Fontpool : MonoBehaviour
{
	public EffectSS[] EffectP;

	public virtual void Awake()
	{
		AllResources.FontpoolStatic = this;
		for (int i = 0; i < EffectP.Length; i++)
			EffectP[i].effectPool = new GameObjectPool(EffectP[i].effectprefab, EffectP[i].cache * 2, null, true);
	}

	private GameObject Spawn(int i, Vector3 position, Quaternion rotation)
	{
		GameObject obj = EffectP[i].effectPool.Spawn(position, rotation);
		if (obj) obj.transform.parent = transform;
		return obj;
	}

	/// <summary>A text at height above the anchor, back in the pool after dtime.</summary>
	public virtual void SpawnEffect(int i, Transform spawnP, string text, float height)
	{
		GameObject obj = Spawn(i, spawnP.position + Vector3.up * height, spawnP.rotation);
		if (!obj) return;
		UILabel label = obj.GetComponentInChildren<UILabel>();
		if (label) label.text = text;
		StartCoroutine(AutoUnspawn(EffectP[i].dtime, i, obj));
	}

	/// <summary>A name plate that follows the anchor (a player or an NPC) until it is gone.</summary>
	public virtual void SpawnEffect(int i, Transform spawnP, string text, float height, string team, PlayerStatus ps, int rankLevel)
	{
		GameObject obj = Spawn(i, spawnP.position + Vector3.up * height, spawnP.rotation);
		if (!obj) return;
		UIPlayerName plate = (UIPlayerName)obj.GetComponent(typeof(UIPlayerName));
		if (!plate) return;
		plate.xx = i;
		plate.par = spawnP;
		classHP hp = new classHP();
		hp.gao = height;
		hp.name = text;
		hp.rankLevel = rankLevel;
		hp.ps = ps;
		plate.StartCoroutine(plate.setx(hp));
	}

	/// <summary>A mark without text (level up, quality up) at the point, back after dtime.</summary>
	public virtual IEnumerator SpawnEffect(int i, Transform point)
	{
		GameObject obj = Spawn(i, point.position + point.up * EffectP[i].offsetup, point.rotation);
		yield return new WaitForSeconds(EffectP[i].dtime);
		if (obj) UnspawnEffect(i, obj);
	}

	public virtual IEnumerator AutoUnspawn(float time, int i, GameObject obj)
	{
		yield return new WaitForSeconds(time);
		if (obj) UnspawnEffect(i, obj);
	}

	public virtual void UnspawnEffect(int i, GameObject obj)
	{
		obj.transform.parent = transform;
		EffectP[i].effectPool.Unspawn(obj);
	}

	/// <summary>Puts every text back into its pool (before a level change).</summary>
	public virtual void Clear()
	{
		foreach (Transform child in transform)
			for (int i = 0; i < EffectP.Length; i++)
				if (EffectP[i].effectprefab && child.name == EffectP[i].effectprefab.name + "(Clone)")
					UnspawnEffect(i, child.gameObject);
	}
}
