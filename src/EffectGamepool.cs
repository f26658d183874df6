/*
 * Keeps one object pool per configured effect entry, and spawns, parents and returns pooled effect
 * instances. Awake registers this component as the shared effect pool and builds each entry's pool
 * at twice its cache count. Start then preloads each entry by spawning and immediately returning
 * cache instances, but only when the UI control exists and the map type isn't zhucheng. The
 * two-argument SpawnEffect places an effect only when its map cell is among the nine listed cell
 * ids, then returns it to its pool after the entry's dtime through a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EffectGamepool : MonoBehaviour
{
    public EffectSS[] EffectP;
    private int px;
    private int py;

    public EffectGamepool()
    {
    }

    public virtual void Awake()
    {
        AllResources.EffectGamepoolStatic = this;
        for (int i = 0; i < this.EffectP.Length; i++)
        {
            // The empty InitializeGameObject is passed as the pool's callback.
            this.EffectP[i].effectPool = new GameObjectPool(this.EffectP[i].effectprefab, this.EffectP[i].cache * 2, new GameObjectPool.DelegateFun(this.InitializeGameObject), false);
        }
    }

    public virtual void Start()
    {
        // A registration already made in Awake is kept; the shared reference is only filled here
        // if it is still unset.
        if ((AllResources.EffectGamepoolStatic == null) && (AllResources.EffectGamepoolStatic == null))
        {
            AllResources.EffectGamepoolStatic = this;
        }
        if ((AllManage.UICLStatic != null) && (UIControl.mapType != MapType.zhucheng))
        {
            for (int i = 0; i < this.EffectP.Length; i++)
            {
                if (this.EffectP[i].cache > 0)
                {
                    for (int j = 0; j < this.EffectP[i].cache; j++)
                    {
                        this.SpawnEffect(i, base.transform, string.Empty);
                    }
                }
            }
        }
    }

    public virtual void Clear()
    {
        Transform transform = null;
        foreach (Transform child in base.transform)
        {
            transform = child;
            for (int i = 0; i < this.EffectP.Length; i++)
            {
                // The last seven characters of the child's name are stripped before comparing with
                // the prefab name, so a child named "Spark(Clone)" matches prefab "Spark". A name
                // shorter than seven characters makes Substring throw.
                if (((this.EffectP[i].effectprefab != null) && (transform.name.Substring(0, transform.name.Length - 7) == this.EffectP[i].effectprefab.name)) && (transform.name.Substring(0, transform.name.Length - 7) == this.EffectP[i].effectprefab.name))
                {
                    this.UnspawnEffect(i, transform.gameObject);
                }
            }
        }
    }

    public virtual void InitializeGameObject(GameObject target)
    {
    }

    public virtual IEnumerator AutoUpspwn(float mTime, int mNum, GameObject mObj)
    {
        yield return new WaitForSeconds(mTime);
        this.UnspawnEffect(mNum, mObj);
    }

    public virtual void SpawnEffect(int i, Transform spawnP)
    {
        try
        {
            Vector3 position = (spawnP.transform.position + (spawnP.transform.up * this.EffectP[i].offsetup)) + (spawnP.transform.forward * this.EffectP[i].offsetforward);
            Quaternion rotation = spawnP.transform.rotation;
            // Position maps to a grid of 32-unit cells shifted by 11: x = 100 gives (int)(3.125 +
            // 11) = 14. The cell id joins both numbers as text, so px 14 and py 9 give "149".
            this.px = (int) ((position.x * 0.03125f) + 11);
            this.py = (int) ((position.z * 0.03125f) + 11);
            string cellId = this.px.ToString() + this.py;
            GameObject effect = null;
            // Only the first nine entries of Minimap.ppIDlist are checked; if none matches, effect
            // stays null and nothing is spawned or scheduled.
            for (int j = 0; j < 9; j++)
            {
                if (cellId == Minimap.ppIDlist[j])
                {
                    effect = this.EffectP[i].effectPool.Spawn(position, rotation);
                    break;
                }
            }
            if (effect != null)
            {
                // Entries with parents set follow the spawn point while active; UnspawnEffect
                // moves them back under this pool before returning them.
                if (this.EffectP[i].parents)
                {
                    effect.transform.parent = spawnP.transform;
                }
                else
                {
                    effect.transform.parent = base.transform;
                }
                base.StartCoroutine(this.AutoUpspwn(this.EffectP[i].dtime, i, effect));
            }
        }
        catch (Exception exception)
        {
            Debug.LogError(exception.ToString());
        }
    }

    /// <summary>
    /// Start uses this overload for preloading: it spawns one instance under this object and hands
    /// it straight back to the pool. The str argument is ignored.
    /// </summary>
    public virtual void SpawnEffect(int i, Transform spawnP, string str)
    {
        Vector3 position = (spawnP.transform.position + (spawnP.transform.up * this.EffectP[i].offsetup)) + (spawnP.transform.forward * this.EffectP[i].offsetforward);
        Quaternion rotation = spawnP.transform.rotation;
        GameObject effect = this.EffectP[i].effectPool.Spawn(position, rotation);
        effect.transform.parent = base.transform;
        this.UnspawnEffect(i, effect);
    }

    public virtual void UnspawnEffect(int i, GameObject obj)
    {
        // Only entries with parents set were reparented at spawn, so only they are moved back; a
        // null obj is still passed on to the pool.
        if (this.EffectP[i].parents && (obj != null))
        {
            obj.transform.parent = base.transform;
        }
        this.EffectP[i].effectPool.Unspawn(obj);
    }

    public virtual void Main()
    {
    }
}
