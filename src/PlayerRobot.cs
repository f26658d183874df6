/*
 * Drives an AI-controlled character through a NavMeshAgent. Start waits two frames, picks melee or
 * ranged mode from Status.ProID and the weapon type, then loops until Status.dead, choosing
 * Attack, FindTarget or Idle from the distance band that CanSeeTarget reports. Targets come from a
 * fresh tag search on each CanSeeTarget call, and movement goes through UpateAgentTargets. Most
 * coroutines stop the agent and end early once TController.yun, bing or down is set, or
 * Status.dead. OnEnable and OnDisable register and unregister a local instance ID with PlayerUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PlayerRobot : MonoBehaviour
{
	/// <summary>
	/// Movement speeds are always derived from Starspeed, the agent speed read in Start, times
	/// TController.Movespeed and a mode factor.
	/// </summary>
	public NavMeshAgent agent     = null;
	private PlayerStatus Status   = null;
	private ActiveSkill  AcSkill  = null;
	private OtherPlayerInfo opinfo = null;

	public Transform targetm  = null;
	public Transform targetp  = null;
	public string Enemytag    = "Enemy";

	private float delayAttackTime = 1.5f;
	private int remoteRange       = 20;
	private float lastatktime    = 0f;
	private float lastsktime     = 0f;
	private float skilltime      = 0f;
	private int skillCD          = 8;
	private Vector3 offset;

	public bool Canremote        = false;

	private int AttackLength     = 3;
	private float Starspeed      = 0f;
	private ThirdPersonController TController = null;
	private int MyRobotInstanceID = 0;

	private bool dd          = true;	
	private int snum         = 1;
	private float angle      = 180f;

	private int skillNum     = 0;

	/// <summary>
	/// ht holds the whole-second time of the last punch and hn the current combo step, so Attackn
	/// can tell whether a punch continues a combo.
	/// </summary>
	private int ht           = -1;
	private int hn           = 0;
	private float punchTime  = 0.5f;

	public virtual IEnumerator Start()
	{
		TController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		AcSkill     = (ActiveSkill)GetComponent(typeof(ActiveSkill));
		opinfo      = (OtherPlayerInfo)GetComponent(typeof(OtherPlayerInfo));

		agent       = GetComponent<NavMeshAgent>();
		Starspeed   = agent.speed;
		Status      = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		// Two frames pass before Status.ProID and weaponType are read, so values set during those
		// frames are seen.
		yield return null;
		yield return null;
		// An object tagged Enemy swaps its search tag to Player, so the same class fights for
		// either side.
		if (CompareTag("Enemy")) Enemytag = "Player";

		int tid = Status.ProID;

		if (tid == 1)
		{
			Canremote = false;
			if (Status.weaponType == PlayerWeaponType.weapon1)
				AttackLength = 4;
		}
		else if (tid == 2)
		{
			if (Status.weaponType == PlayerWeaponType.weapon2)
				Canremote = true;
			else
				Canremote = false;
		}
		else if (tid == 3)
		{
			Canremote = true;
		}
		while (!Status.dead)
		{
			// Both values are parsed to ints before comparing, e.g. Maxhealth 1000 gives a
			// threshold of 300, and Health 250 falls below it.
			if (UnityBuiltins.parseInt(Status.Maxhealth) * 0.3f <= UnityBuiltins.parseInt(Status.Health))
				{}
			else
				UseXueping();
			// Each CanSeeTarget call repeats the tag search, so the second test can see a
			// different target than the first.
			if (CanSeeTarget() == 2)
			{
				yield return StartCoroutine("Attack");
			}
			else if (CanSeeTarget() == 1)
			{
				yield return StartCoroutine("FindTarget");
			}
			else
			{
				yield return StartCoroutine_Auto(Idle());
			}
		}
	}
	public virtual void SetNewRobotInstanceID( int InstID)
	{
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		Status.instanceID = InstID;
	}
	 public virtual void OnEnable()
	{
		MyRobotInstanceID = PlayerUtil.GetNewLocalInstanceID();
		SetNewRobotInstanceID( MyRobotInstanceID);
		PlayerUtil.RegisterNewLocalObject( MyRobotInstanceID);
	}
	 public virtual void OnDisable()
	{
		PlayerUtil.UnregisterLocalObject(MyRobotInstanceID);
	}
	/// <summary>
	/// Returns 0 when nothing is in reach, 1 when the closest enemy is more than 26 and up to 32
	/// units away (chase), and 2 at 26 or less (fight). For example, 30 units gives 1. Only result
	/// 2 marks Status as in battle, with time stored in whole seconds.
	/// </summary>
	public virtual int CanSeeTarget()
	{
		if (Application.loadedLevelName == "Map321" && AllManage.areCLStatic && AllManage.areCLStatic.isJueDouWin)
			return 0;
		targetp = FindClosestEnemy();
		if (!targetp)
			return 0;
		float distance = Vector3.Distance(transform.position, targetp.position);
		if (distance > 32)
			return 0;
		if (distance > 26)
			return 1;
		Status.battlemod = true;
		Status.battletime = UnityBuiltins.parseInt(Time.time);
		return 2;
	}
	public virtual void SetMaster(Transform ttaget)
	{
		targetm = ttaget;
	}
	public virtual IEnumerator Idle()
	{
		while (CanSeeTarget() == 0 && !Status.dead)
		{
			// dd keeps a new wait from starting while a previous one is still running.
			if (dd)
			{
				dd = false;
				if (!targetm)
				{
					agent.speed = TController.Movespeed * Starspeed * 0.3f;
					// Without a master the robot uses 30% speed and waits 1 to 4 seconds, since
					// the integer Random.Range excludes its upper bound.
					yield return StartCoroutine("Timer", UnityEngine.Random.Range(1, 5));
				}
				else
				{
					agent.speed = TController.Movespeed * Starspeed;
					yield return StartCoroutine("Timer", 1);
					// Follows to a point two units to the master's right.
					StartCoroutine_Auto(UpateAgentTargets(targetm.position + targetm.right + targetm.right));
				}
				dd = true;
			}
			yield return null;	
		}
	}

	private IEnumerator Timer(float ttime)
	{
		// Counts down in 0.2 second steps and ends early once any target comes within 32 units.
		while (ttime >= 0 && CanSeeTarget() == 0 && !Status.dead)
		{
			if (TController.yun || TController.bing || Status.dead || TController.down)
			{
				agent.Stop();
				yield break;
			}
			yield return new WaitForSeconds(0.2f);
			ttime -= 0.2f;
		}
	}

	public virtual IEnumerator FindTarget()
	{
		if (TController.yun || TController.bing || Status.dead || TController.down)
		{
			agent.Stop();
			yield break;
		}
		Transform en   = FindClosestEnemy();
		if (en)
			StartCoroutine_Auto(UpateAgentTargets(en.position));
		yield return new WaitForSeconds(0.5f);
	}
	public virtual void UseXueping()
	{

	}
	public virtual IEnumerator Attack()
	{
		if (TController.yun || TController.bing || Status.dead || TController.down)
		{
			agent.Stop();
			yield break;
		}
		agent.speed = TController.Movespeed * Starspeed * TController.Buffspeed;
		if (!targetp)
		{
			yield break;
		}
		Vector3 tt = transform.position - targetp.position;
		offset     = tt;
		// Ranged mode engages within remoteRange (20), melee only within 7 units; otherwise the
		// robot paths toward the target.
		if ((Canremote && offset.magnitude < remoteRange) || (!Canremote && offset.magnitude < 7f))
		{
			agent.Stop();


			angle = 180f;
			// Turns at up to 200 degrees per second each frame until facing within 5 degrees.
			while (angle > 5 && !TController.yun && !TController.bing && !Status.dead && targetp)
			{
				angle = Mathf.Abs(RotateTowardsPosition(targetp.position, 200));
				if (TController.yun || TController.bing || Status.dead || TController.down)
				{
					agent.Stop();
					yield break;
				}
				yield return null;
			}

			if (Time.time >  3 + lastsktime)
			{
				if ((Canremote && offset.magnitude < remoteRange) || (!Canremote && offset.magnitude < 7f))
				{
					if (TController.yun || TController.bing || Status.dead || TController.down)
					{
						agent.Stop();
						yield break;
					}
					// skillNum rises before use and wraps after 3, so slots are tried in the order
					// 1, 2, 3, 0. A slot holding an empty string is skipped, and other slot values
					// are parsed and reduced by 1 to form the skill id.
					skillNum++;
					if (skillNum > 3)
						skillNum  = 0;
					lastsktime = Time.time;
					if (opinfo.SkillPositions[skillNum] !=string.Empty)
					{
						int skillid = UnityBuiltins.parseInt(opinfo.SkillPositions[skillNum])-1;
						StartCoroutine_Auto(AcSkill.Skill(skillid));
					}
				}
			}
			// The basic attack gap scales with Attackspeed, e.g. 1.5 seconds at Attackspeed 1.
			if (Time.time > delayAttackTime * Status.Attackspeed + lastatktime)
			{	
				lastatktime = Time.time;
				yield return StartCoroutine("Attackn");
			}
		}
		else
			StartCoroutine_Auto(UpateAgentTargets(targetp.position));
		

		if (!targetp)
		{
			agent.Resume();
		}
	}
	public virtual IEnumerator Attackn()
	{
		// The combo step advances only while it is below AttackLength and the last punch is under
		// 2 seconds old. With AttackLength 3, the steps run 1, 2, 3, 1.
		if (hn < AttackLength && !(Time.time >= ht + 2))
			hn++;
		else
			hn = 1;
		if (TController.yun || TController.bing || Status.dead || TController.down)
		{
			agent.Stop();
			yield break;
		}
		SendMessage("DidPunch", hn, SendMessageOptions.DontRequireReceiver);	
		if (Status.ProID ==3)
			punchTime = 0.8f;
		// ProID 3 raises punchTime to 0.8 for good, so the wait becomes 0.8 to 1.3 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(punchTime, punchTime + 0.5f));
		ht = UnityBuiltins.parseInt(Time.time);
	}
	private float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		// The signed yaw to the target comes from its local x and z. The turn is clamped per
		// frame, e.g. 200 times 0.02 s gives at most 4 degrees. The full angle before the turn is
		// returned.
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle      = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		float amt2       = rotateSpeed * Time.deltaTime;
		float amt        = Mathf.Clamp(angle, -amt2, amt2);
		transform.Rotate(0f, amt, 0f);
		return angle;
	}

	private Transform FindClosestEnemy()
	{
		GameObject[] enemys      = null;
		enemys                   = GameObject.FindGameObjectsWithTag(Enemytag);
		GameObject closest       = null;
		float distance           = Mathf.Infinity;
		Vector3 diff;
		float curDistance;

		// Compares squared distances, which keep the same order as real distances. The result is
		// null when no object has the tag.
		for (int i = 0; i < enemys.Length; i++)
		{
			diff = enemys[i].transform.position - transform.position;
			curDistance = diff.sqrMagnitude;
			if (curDistance < distance)
			{
				closest  = enemys[i];
				distance = curDistance;
			}
		}
		return closest == null ? null : closest.transform;
	}
	public virtual IEnumerator UpateAgentTargets(Vector3 targetPosition)
	{
		if (TController.yun || TController.bing || Status.dead || TController.down)
		{
			agent.Stop();
			yield break;
		}
		agent.speed = TController.Movespeed * Starspeed * TController.Buffspeed;
		yield return null;

		// The destination is set in two successive frames, re-enabling and resuming the agent
		// first, and the second time also sends Findway.
		if (agent)
		{
			agent.enabled = true;
			agent.Resume();
			agent.destination = targetPosition;
		}
		yield return null;
		if (agent)
		{
			agent.Resume();
			agent.destination = targetPosition;
			SendMessage("Findway", SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual void Main()
	{

	}
}
