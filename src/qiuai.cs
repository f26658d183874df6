/*
 * Auto-selects a target in front of the player and marks it with a hidden-until-used marker. Every
 * 0.3 s FindEnemys gathers tagged colliders within 31 units and scores them in FindEnemy, where a
 * lower score wins. Update drops targets beyond 32 units, makes the marker follow the target, and
 * resets the selection once when the target is lost. objs is static, so every instance shares the
 * target.
 */
using System;
using UnityEngine;

[Serializable]
public class qiuai : MonoBehaviour
{
	public Transform biao;
	
	[NonSerialized]
	public static Transform objs;
	
	private Transform cc;
	
	private AutoUV ccuv;
	
	private PlayerStatus Status;
	
	public bool canFindTarget = true;
	
	private bool aa = true;
	
	public float ptime;
	
	/// <summary>
	/// Best score so far; 28 exceeds the worst in-range score, 4 × 6.8 = 27.2 at 30 units and 90°,
	/// so any valid candidate can win after a reset.
	/// </summary>
	private float Feno = 28f;
	
	private Vector3 targetDir;
	
	private float angle;
	
	private float distance = 31f;

	public virtual void Start()
	{
		canFindTarget = true;
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		// The marker starts parked at y = -1000, out of view.
		cc = (Transform)Instantiate(biao, new Vector3(0f, (float)(-1000), 0f), Quaternion.identity);
		ccuv = (AutoUV)cc.GetComponent(typeof(AutoUV));
		InvokeRepeating("FindEnemys", 2f, 0.3f);
	}

	private void FindEnemys()
	{
		// InvokeRepeating keeps firing while the component is disabled, so this can enable it
		// again.
		if (!canFindTarget && !enabled)
		{
			enabled = true;
		}
		// Scans when the player has selected a target manually or when no target is held.
		if (BtnGameManager.isPlayerSelectEnamy || !(bool)objs)
		{
			if (canFindTarget)
			{
				Collider[] _all = Physics.OverlapSphere(transform.position, 31f);
				int i = 0;
				Collider[] tempArray = _all;
				for (int ien = tempArray.Length; i < ien; i++)
				{
					if (_all[i].CompareTag("Enemy") || _all[i].CompareTag("NPC") || _all[i].CompareTag("Neutral"))
					{
						FindEnemy((Transform)_all[i].transform);
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		if (!(Time.time <= ptime))
		{
			ptime = Time.time + 0.5f;
			if ((bool)objs && (objs.position - transform.position).magnitude > 32f)
			{
				objs = (Transform)null;
			}
		}
		if ((bool)objs)
		{
			cc.transform.position = objs.transform.position + objs.transform.up * 0.2f;
			aa = true;
		}
		else if (!(bool)objs && aa)
		{
			Status.SetNowMonster();
			Feno = 28f;
			cc.transform.position = new Vector3(0f, (float)(-1000), 0f);
			aa = false;
		}
	}

	private void FindEnemy(Transform target)
	{
		if (target.CompareTag("Enemy"))
		{
			Status.battlemod = true;
			Status.battletime = (int)Time.time;
		}
		targetDir = target.position - transform.position;
		angle = Mathf.Abs(Vector3.Angle(targetDir, transform.forward));
		distance = targetDir.magnitude;
		// A candidate behind the player or more than 30 units away cannot be chosen, and if it is
		// the current target, it is dropped.
		if (angle > 90f || !(distance <= 30f))
		{
			if (target == objs)
			{
				objs = (Transform)null;
			}
		}
		else
		{
			// Closer and more centred targets score lower: 10 units at 0° gives 2 × 5 = 10, and 20
			// units at 45° gives 3 × 5.9 = 17.7. Feno is not reset while a target is held, so a
			// new target must beat the best score seen so far.
			float oo = (distance * 0.1f + 1) * (angle * 0.02f + 5);
			if (!(oo >= Feno))
			{
				objs = target;
				Feno = oo;
				ChangeSelect();
			}
		}
	}

	public virtual void ChangeSelect()
	{
		// Marker UV index by tag: Enemy 1, NPC 2, Neutral 3.
		if (objs.gameObject.CompareTag("Enemy"))
		{
			ccuv.SetUV(1);
		}
		else if (objs.gameObject.CompareTag("Neutral"))
		{
			ccuv.SetUV(3);
		}
		else if (objs.gameObject.CompareTag("NPC"))
		{
			ccuv.SetUV(2);
		}
		object obj = (object)null;
		obj = objs.GetComponent(typeof(MonsterStatus));
		// Passes MonsterStatus when the target has one, and PlayerStatus otherwise.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, null))
		{
			Status.SetNowMonster((MonsterStatus)objs.GetComponent(typeof(MonsterStatus)));
		}
		else
		{
			Status.SetNowMonster((PlayerStatus)objs.GetComponent(typeof(PlayerStatus)));
		}
	}

	public virtual void Main()
	{
	}
}
