/*
 * Damage component for trap hit volumes and trap projectiles. Start sets both damage values from
 * the dungeon level and a client parameter, and projectiles (isZiDan) are destroyed after 1.5 s.
 * Spear-type items hit once per trigger entry, while other types hit at most every two seconds. A
 * hit plays an optional effect and sends ApplyDamage unless the dungeon is done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TrapItem : MonoBehaviour
{
	public Damagestype TrapDamagetype;
	public int TrapdamageT1;
	public int TrapdamageT2;
	public int TrapLevel = 1;
	public int TrapID = 999999;
	public int TrapffectID;//法术特效id
	
	private float ptime = 0;
	public TrapType trapType;
	public Vector3 moveVec;

	public bool isZiDan = false;
	public float speed = 0;
	public virtual IEnumerator Start () 
	{
		// Example: level 5 with ClientParms1 = 100 gives 5 × 20 × 100 × 0.01 = 100.
		TrapdamageT1 = (int)(DungeonControl.level*20*BtnGameManager.dicClientParms["ClientParms1"]*0.01f);
		TrapdamageT2 = (int)(DungeonControl.level*20*BtnGameManager.dicClientParms["ClientParms1"]*0.01f);
		if(isZiDan)
		{
			yield return new WaitForSeconds(1.5f);
			Destroy(this.gameObject);
		}
	}
	
	public virtual void OnTriggerStay(Collider Other)
	{
		if(trapType!=TrapType.qiangci)
		{
			if (Time.time > ptime)
			{
				if ((Other.tag == "Player" || Other.tag == "Enemy"))
				{
					// ptime is shared by all colliders, so one hit blocks hits on any target for 2
					// s.
					ptime = Time.time+2;
					// Order: id, damage 1, damage 2, type as int, level.
					int[] hitDamageNum = { TrapID, TrapdamageT1, TrapdamageT2, (int)(TrapDamagetype), TrapLevel };
					if (Other)
					{
						if (TrapffectID!=0)PlayEffect(TrapffectID);
						if(!AllManage.dungclStatic.DungeonIsDone)
						Other.SendMessage("ApplyDamage", hitDamageNum, SendMessageOptions.DontRequireReceiver);
					}
					
				}
			}
		}
	}

	public virtual void OnTriggerEnter(Collider Other)
	{
		if (trapType == TrapType.qiangci)
		{
			if ((Other.tag == "Player" || Other.tag == "Enemy"))
			{
				int[] hitDamageNum = { TrapID, TrapdamageT1, TrapdamageT2, (int)(TrapDamagetype), TrapLevel };
				if (Other)
				{
					if (TrapffectID != 0) PlayEffect(TrapffectID);
					if (!AllManage.dungclStatic.DungeonIsDone)
						Other.SendMessage("ApplyDamage", hitDamageNum, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public virtual void Update ()
	{
		if(isZiDan)
		{
			// Spear projectiles travel along their own right axis at speed units per second.
			if(trapType == TrapType.qiangci)transform.localPosition+=transform.right*speed*Time.deltaTime;
		}
	}
	
	public virtual	void PlayEffect(int i)
    { 
        AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
    } 
	
}
