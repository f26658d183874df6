/*
 * Steers a projectile each frame toward either a resolved object or a fixed point; nothing moves
 * until findtarget or findtargetp arms it and stamps the start time.
 */
using System;
using UnityEngine;
[System.Serializable]
public class BulletNetInit : Photon.MonoBehaviour
{
	private UnityEngine.Vector3 targetp;
	private UnityEngine.Transform target;
	private float ttr;
	private bool aa;
	public PhotonView useTrans;
	private UnityEngine.Transform thistransform;
	public UnityEngine.GameObject go;
	public virtual void Awake()
	{
		thistransform = transform;
	}
	public virtual void findtarget(int ID)
	{
		// The local player's ID resolves to the main character, other IDs to the AOI lookup, with
		// the monster lookup as fallback.
		if ((ID == PlayerUtil.myID))
		{
			go = (((UnityEngine.Component)(PlayerStatus.MainCharacter)).gameObject);
		}
		else
		{
			go = ObjectAccessor.getAOIObject(ID);
		}
		if (go == null)
		{
			go = MonsterHandler.GetInstance().FindMonsterByMonsterID(ID);
		}
		if (go != null)
		{
			target = go.transform;
		}
		ttr = Time.time;
		aa = true;
	}
	public virtual void findtargetp(UnityEngine.Vector3 pp)
	{
		// A zero vector means no point was given, so the bullet aims 40 units straight ahead.
		if ((pp == Vector3.zero))
		{
			targetp = transform.position + transform.forward*40f;
		}
		else
		{
			targetp = pp;
		}
		ttr = Time.time;
		aa = true;
	}
	public virtual void Update()
	{
		if (aa && (bool)target)
		{
			// The lerp factor grows with elapsed time and clamps at 1: at 0.9 per second the
			// bullet sits on the point 2 units above the target after about 1.1 s.
			thistransform.position = Vector3.Lerp(thistransform.position, (target.position + ((UnityEngine.Component)target).transform.up*2f), (Time.time - ttr)*0.9F);
			thistransform.LookAt(target.position + ((UnityEngine.Component)target).transform.up*2f);
		}
		else if (aa && !(target))
		{
			thistransform.position = Vector3.Lerp(thistransform.position, targetp, (Time.time - ttr)*0.3F);
			thistransform.LookAt(targetp);
		}
	}
}
