/*
 * Drives a networked bullet: after one frame it hands its target or target point to BulletNetInit,
 * plays a travel effect, and destroys itself through Photon after 0.8 seconds. On a trigger hit
 * against the enemy tag it sends buff and damage messages, and a non-piercing bullet is destroyed
 * at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Bulletobject : UnityEngine.MonoBehaviour
{
	public Transform target;
	public Vector3 targetp;
	public int PlayerID;
	public int Damagetype;
	public int attackerLV;
	public int mideffectID;
	public int endeffectID;
	public int damage;
	public string Enemytag;
	public fxType fxtype;
	public bool chuangtou;
	public int targetID;
	public PlayerStatus Status;
	private BulletNetInit BNetInit;
	public Bulletobject()
	{
		attackerLV = 1;
		fxtype = fxType.Non;
	}
	public virtual void Awake()
	{
		BNetInit = (BulletNetInit)GetComponent(typeof(BulletNetInit));
	}
	public virtual System.Collections.IEnumerator Start()
	{
		yield return null;
		// A PlayerID of 0 leaves the bullet without collisions, steering or timed destroy.
		if (PlayerID == 0)
		{
			collider.enabled = false;
			yield break;
		}
		// The target is kept only when chuangtou is set; otherwise the bullet flies to targetp.
		if (!(chuangtou))
		{
			target = null;
		}
		if ((bool)target)
		{
			int targetID = ObjectFinder.GetInstanceID(((UnityEngine.Component)target).gameObject);
			// Reaches BulletNetInit.findtarget by message, passing the target's instance ID.
			SendMessage("findtarget", targetID, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			BNetInit.findtargetp(targetp);
		}
		if (mideffectID != 0)
		{
			PlayEffect(mideffectID);
		}
		yield return new WaitForSeconds(0.8F);
		StartCoroutine_Auto(DestroyOb(mideffectID));
	}
	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		if (((UnityEngine.Component)col).CompareTag(Enemytag))
		{
			// Applies the hit when the shooter is local, when a set Status is not local, or, with
			// no Status, when the struck PlayerStatus is local.
			if (PlayerUtil.isMine(PlayerID) || (((bool)Status && !Status.isMine) || (!(Status) && (bool)((PlayerStatus)((UnityEngine.Component)col).GetComponent(typeof(PlayerStatus))) && PlayerUtil.isMine(((PlayerStatus)((UnityEngine.Component)col).GetComponent(typeof(PlayerStatus))).instanceID))))
			{
				if (fxtype != fxType.Non)
				{
					((UnityEngine.Component)col).SendMessage("ApplyBuff", FxArray(fxtype), SendMessageOptions.DontRequireReceiver);
				}
				// Damage payload order: shooter ID, damage twice, damage type, attacker level.
				int[] attackerim = new int[]{PlayerID,damage,damage,Damagetype,attackerLV};
				((UnityEngine.Component)col).SendMessage("ApplyDamage", attackerim, SendMessageOptions.DontRequireReceiver);
				PlayEffect(endeffectID);
				if (!(chuangtou))
				{
					StartCoroutine_Auto(DestroyOb(mideffectID));
				}
			}
		}
	}
	public virtual System.Collections.IEnumerator DestroyOb(int mideffectID)
	{
		if (mideffectID != 0)
		{
			UnEffect(mideffectID);
		}
		// One frame passes between unspawning the travel effect and the Photon destroy, whose
		// exceptions are swallowed.
		yield return null;
		try
		{
			PhotonNetwork.Destroy(gameObject);
		}
		catch (Exception)
		{
		}
	}
	public virtual void PlayEffect(int i)
	{
		AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
	}
	public virtual void UnEffect(int i)
	{
		((UnityEngine.Component)this).gameObject.BroadcastMessage("Unspawn", i, SendMessageOptions.DontRequireReceiver);
	}
	public virtual int[] FxArray(fxType Type)
	{
		// Index 0 is the shooter; indices 1 to 3 come from the type, and fxType.Non or any
		// unlisted type leaves them 0.
		int[] f = new int[4];
		f[0] = PlayerID;
		fxType fxType__ = Type;
		switch (fxType__)
		{
			case fxType.Jitui:
			{
				f[1] = 4;
				f[2] = 8;
				f[3] = 1;
				break;
			}
			case fxType.Jifei:
			{
				f[1] = 5;
				f[2] = 8;
				f[3] = 1;
				break;
			}
			case fxType.Jidao:
			{
				f[1] = 6;
				f[2] = 10;
				f[3] = 3;
				break;
			}
			case fxType.Slow:
			{
				f[1] = 10;
				f[2] = 50;
				f[3] = 3;
				break;
			}
		}
		return f;
	}
}
