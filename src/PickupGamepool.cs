/*
 * Keeps one object pool per configured pickup entry, spawns pickups near a point with random
 * horizontal scatter, and returns them to their pool either on request or after a per-entry delay.
 * A per-object counter, raised on every unspawn, lets a delayed return tell whether its object was
 * returned meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class PickupGamepool : MonoBehaviour {
	public PickupSS[] PickupP;
	private Dictionary<GameObject,int> spawnGen = new Dictionary<GameObject,int>();
	/// <summary>
	/// Objects never unspawned read as zero, since TryGetValue leaves the default.
	/// </summary>
	private int GetGen(GameObject o){int g; spawnGen.TryGetValue(o,out g); return g;}
	public PickupGamepool(){}
	public virtual void Awake () {
		AllResources.PickpoolStatic = this;
		// Each pool is sized at twice the entry's cache value.
		for(int i = 0;i < PickupP.Length;i++)
			PickupP[i].pickPool = new GameObjectPool(PickupP[i].pickprefab,PickupP[i].cache * 2,(GameObjectPool.DelegateFun)delegate(GameObject target) { this.InitializeGameObject(target); },false);
	}
	public virtual void Start () 
	{
		if(!AllResources.PickpoolStatic)AllResources.PickpoolStatic=this;
	}
	public virtual void Clear () 
	{
		Transform transform1 = null;
		int i = 0;
		foreach(Transform transform in this.transform)
		{
			transform1 = (Transform)transform;
			// Compares the child name minus its last seven characters with the prefab name; names
			// shorter than seven characters throw.
			for(i=0;i<PickupP.Length;i++)
				if(transform1.name.Substring(0,transform1.name.Length-7)==PickupP[i].pickprefab.name)
				{
					UnspawnPickup(i,transform1.gameObject);
				}
		}
		
	}
	public virtual void InitializeGameObject(GameObject target){}
    public virtual void SpawnPickup (int i, Transform spawnP) 
	{
        GameObject obj = PickupP[i].pickPool.Spawn(new Vector3(spawnP.transform.position.x + Random.Range(-3f, 3f),
			spawnP.transform.position.y,
           spawnP.transform.position.z + Random.Range(-3f, 3f)), spawnP.transform.rotation);
		if(obj && obj.GetComponent(typeof(Pickup))!=null)((Pickup)obj.GetComponent(typeof(Pickup))).xx=i;
		// A dtime of zero leaves the pickup until unspawned explicitly.
		if(PickupP[i].dtime!=0)
			StartCoroutine(AutoUpspwn(PickupP[i].dtime,i,obj));
    }
	public virtual IEnumerator AutoUpspwn (float mTime, int mNum, GameObject mObj) 
	{
		int gen = mObj ? GetGen(mObj) : 0;
		yield return new WaitForSeconds(mTime);
		// Skips the unspawn if the object was destroyed or already unspawned during the wait.
		if(mObj && GetGen(mObj)==gen)UnspawnPickup(mNum,mObj);
	}
   public virtual void UnspawnPickup (int i, GameObject obj) 
	{
		// Raising the count makes any timer still waiting on this object skip it.
		if(obj)spawnGen[obj]=GetGen(obj)+1;
		PickupP[i].pickPool.Unspawn(obj);
	}
	public virtual void Main () { }
}
