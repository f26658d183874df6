/*
 * Keeps one object pool per configured buff effect and registers itself as the shared instance in
 * AllResources. SpawnEffect takes an effect from its pool, attaches it to a transform for a given
 * time, then returns it; Clear returns child effects of this object whose names match a prefab.
 */
using System;
[System.Serializable]
public class Buffefmanage : UnityEngine.MonoBehaviour
{
	public BuffEffect[] EffectP;
	public virtual void Awake()
	{
		AllResources.BuffefmanageStatic = this;
		for (int x = 0; (x < EffectP.Length); x++)
		{
			// Each pool is sized at twice the entry's cache value, e.g. cache 5 gives 10.
			EffectP[x].effectPool = ((GameObjectPool)(new GameObjectPool(EffectP[x].effectprefab, EffectP[x].cache*2, new GameObjectPool.DelegateFun(this.InitializeGameObject), false)));
		}
	}
	public virtual void Start()
	{
		if (!(AllResources.BuffefmanageStatic)) AllResources.BuffefmanageStatic = this;
	}
	public virtual void Clear()
	{
		UnityEngine.Transform o = null;
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object __item = enumerator.Current;
			if (!(__item is UnityEngine.Transform)) __item = Boo.Lang.Runtime.RuntimeServices.Coerce(__item, typeof(UnityEngine.Transform));
			{
				o = ((UnityEngine.Transform)__item);
			}
			{
				for (int j = 0; (j < EffectP.Length); j++)
				{
					// Drops a seven-character name suffix before comparing, so a child named like
					// "Spark(Clone)" matches prefab "Spark".
					if ((o.name.Substring(0, o.name.Length - 7) == EffectP[j].effectprefab.name))
					{
						UnspawnEffect(j, o.gameObject);
						UnityScript.Lang.UnityRuntimeServices.Update(enumerator, ((object)(o)));
					}
				}
			}
		}
	}
	public virtual void InitializeGameObject(UnityEngine.GameObject target)
	{
	}
	public virtual System.Collections.IEnumerator SpawnEffect(int i, float t, UnityEngine.Transform spawnP)
	{
		UnityEngine.GameObject newEffect = null;
		// The spawn point is lifted along the anchor's up axis by the entry's up value.
		UnityEngine.Vector3 spawnPoint = spawnP.transform.position + spawnP.transform.up*EffectP[i].up;
		UnityEngine.Quaternion spawnRotation = spawnP.transform.rotation;
		if ((bool)EffectP[i].effectprefab)
		{
			newEffect = EffectP[i].effectPool.Spawn(spawnPoint, spawnRotation);
		}
		if ((bool)newEffect)
		{
			newEffect.transform.parent = spawnP.transform;
		}
		yield return new UnityEngine.WaitForSeconds(t);
		if ((bool)newEffect)
		{
			// Detached before going back to the pool so the pooled object no longer follows
			// spawnP.
			newEffect.transform.parent = null;
			UnspawnEffect(i, newEffect);
		}
	}
	public virtual void UnspawnEffect(int i, UnityEngine.GameObject obj)
	{
		EffectP[i].effectPool.Unspawn(obj);
	}
}
