/*
 * Drives the main character's automatic combat in two modes: simple auto-attack, which locks onto
 * one enemy, and trusteeship, which also fires skills, drinks potions and uses up purchased AI
 * time. Start waits for the main character, caches its agent, controller and status, and decides
 * from profession and weapon whether the character fights at range. The public entry points set
 * AutoAIType and launch the StartAI coroutine. StartAI loops, classifying the nearest enemy's
 * distance and running Idle, FindTarget or Attack to completion before re-checking GetCondition.
 * Movement input makes BreakAutoAttack return false, which ends every step and the loop. Target
 * choice shares the static qiuai.objs with the qiuai component.
 */
using System;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PlayerAI : Song {
	public UnityEngine.NavMeshAgent agent;
	private PlayerStatus Status;
	public UnityEngine.Transform CS;
	public  UnityEngine.Transform targetp;
	/// <summary>
	/// Base seconds between normal attacks; Attack multiplies it by Status.Attackspeed before
	/// comparing against lastatktime.
	/// </summary>
	private  float delayAttackTime= 1.8f;
	private  float lastatktime;
	private  float lastsktime;
	/// <summary>
	/// A ranged character attacks in place when closer than this; a melee character must be closer
	/// than 7.
	/// </summary>
	private  int remoteRange= 20;
	private  float skilltime;
	private  int skillCD= 8;
	private UnityEngine.Vector3 offset;
	/// <summary>
	/// Set in Start from ProID and weapon type; selects which range rule Attack uses.
	/// </summary>
	public bool Canremote;
	public SkillItem[] Skillbutton;
	public UnityEngine.GameObject attackbutton;
	public UnityEngine.GameObject xuepinbutton;
	private float Starspeed;
	private ThirdPersonController TController;
	private qiuai quan;
	public UIButtonMessage buttonMess;
	public TestButton textBtn;
	public HangUp HangP;
	public int AutoAIType;
	[NonSerialized]
	public static bool AutoAI;
	public UISprite quanUI;
	private bool boolCondition;
	/// <summary>
	/// Enemy locked when a simple auto-attack begins; GetCondition keeps that mode going only while
	/// it exists and is tagged Enemy or Neutral.
	/// </summary>
	private UnityEngine.Transform autoTargetp;
	private alljoy joy;
	public int ptime= 0;
	public string useStr= string.Empty;
	public int useInt= 0;
	public UILabel LabelTime= null;
	public UILabel LabelTime1= null;
	private UnityEngine.Vector3 TempPos;
	private int snum = 1;
	private float angle= 180f;
	private  UnityEngine.Vector3 AttackFindeWayPos;
	public
	override System.Collections.IEnumerator Start()
	{
		// The AutoAttack preference picks the active button component: 1 enables buttonMess and 0
		// enables textBtn; any other value leaves both as they are.
		if (UnityEngine.PlayerPrefs.GetInt("AutoAttack", 0) == 1)
		{
			buttonMess.enabled =true;
			textBtn.enabled =false;
		}
		else if (UnityEngine.PlayerPrefs.GetInt("AutoAttack", 0) == 0)
		{
			buttonMess.enabled =false;
			textBtn.enabled =true;
		}
		AllManage.pAIStatic = this;
		AutoAI = false;
		// The character may not exist yet, so this waits a few frames and then polls; Status,
		// agent and TController stay null until the loop exits.
		yield return null;
		yield return null;
		yield return null;
		while (!PlayerStatus.MainCharacter) {
			yield return null;
		}
		
		CS = PlayerStatus.MainCharacter;
		TController = (ThirdPersonController) CS.GetComponent(typeof(ThirdPersonController));
		agent = CS.GetComponent<UnityEngine.NavMeshAgent>();
		// Base agent speed captured once; movement later sets speed to Movespeed * Starspeed *
		// Buffspeed, e.g. 3.5 * 1.2 * 1.0 = 4.2.
		Starspeed = agent.speed;
		Status = (PlayerStatus) CS.GetComponent(typeof(PlayerStatus));
		yield return null;
		yield return null;
		yield return null;
		// ProID 1 is melee, 3 is ranged, and 2 is ranged only with weapon2; other IDs leave
		// Canremote unchanged.
		switch (Status.ProID) {
		case 1:
			Canremote=( false);
			break;
		case 2:
			if (Status.weaponType == PlayerWeaponType.weapon2)
			{
				Canremote =(true);
			}
			else
			{
				Canremote =(false);
			}
			break;
		case 3:
			Canremote =(true);
			break;
		default:
			break;
		}
	}
	
	public
	virtual void SwitchAttack()
	{
		// The same preference decides whether the attack button starts simple auto-attack (1) or
		// performs one normal attack (0).
		if (UnityEngine.PlayerPrefs.GetInt("AutoAttack", 0) == 1)
		{
			AutoAttackSimple();
		}
		else if (UnityEngine.PlayerPrefs.GetInt("AutoAttack", 0) == 0)
		{
			Attackn();
		}
	}
	
	public
	virtual void AutoAttackSimple()
	{
		if (AllManage.SkillCLStatic == null)
		{
			return ;
		}
		if (AllManage.dungclStatic.isAutoAttackDungeonClear())
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("meg0120"));
		}
		else
		{
			// The mode must be set before StartAI runs, because StartAI and GetCondition branch on
			// it.
			AutoAIType = CommonDefine.AutoAttackSimple;
			if (!AutoAI)
			{
				StartCoroutine_Auto(StartAI());
			}
		}
	}
	
	public
	virtual void AutoTrusteeship()
	{
		if (AllManage.dungclStatic.isAutoAttackDungeonClear())
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("meg0120"));
		}
		else
		{
			if (AllManage.SkillCLStatic == null)
			{
				return ;
			}
			if (Status == null)
			{
				return ;
			}
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.client_AI_Start__stype_int__value_string, string.Empty);
			if (!AutoAI)
			{
				StartCoroutine_Auto(StartAI());
			}
			AutoAIType = CommonDefine.AutoTrusteeship;
		}
	}
	
	public
	virtual System.Collections.IEnumerator StartAI()
	{
		// Runs only when no loop is active and Status is cached; otherwise an exhausted
		// trusteeship offers the purchase flow.
		if (!AutoAI && Status)
		{
			if (quan == null && PlayerStatus.MainCharacter)
			{
				quan = (qiuai) PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(qiuai));
			}
			// The qiuai component's canFindTarget stays off for the whole run and is set back
			// after the loop ends.
			quan.canFindTarget = false;
			if (AutoAIType == CommonDefine.AutoTrusteeship)
			{
				// Trusteeship needs more than 1 unit of AutoAITime; at 1 or less it goes to
				// purchase and returns without starting.
				if (Status.AutoAITime <= 1)
				{
					GouMai();
					yield break;
				}
				else
				{
					AllManage.tsStatic.Show("tips069");
				}
			}
			// Reports behavior code 37 to the room; a completed purchase reports 38.
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.client_AI_Pause__stype_int__value_string, 37.ToString());
			AutoAI = true;
			if (AutoAIType == CommonDefine.AutoAttackSimple)
			{
				// In simple mode, while nothing is within 100 units, this wanders via Idle and
				// stops on movement input; the nearest enemy is then locked as autoTargetp.
				while (0 == CanSeeTarget())
				{
					if (!AllManage.AttackButtonStatic.Faguan.enabled)
					{
						quanUI.enabled =false;
						AllManage.AttackButtonStatic.Faguan.enabled =true;
					}
					if (!BreakAutoAttack())
					{
						break;
					}
					yield return StartCoroutine_Auto(Idle());
				}
				autoTargetp = FindClosestEnemy();
			}
			boolCondition = GetCondition();
			// Each pass runs one step coroutine to its end and then re-evaluates GetCondition, so
			// changes in input or target take effect between steps.
			while (boolCondition && !AllManage.dungclStatic.DungeonIsDone)
			{
				if (HangP.IsEnable)
				{
					HangP.IsEnable =false;
				}
				if (AutoAIType == CommonDefine.AutoTrusteeship && !quanUI.enabled)
				{
					quanUI.enabled =true;
					AllManage.AttackButtonStatic.Faguan.enabled =false;
				}
				else if (AutoAIType == CommonDefine.AutoAttackSimple && !AllManage.AttackButtonStatic.Faguan.enabled)
				{
					quanUI.enabled =false;
					AllManage.AttackButtonStatic.Faguan.enabled =true;
				}
				// Health values are parsed from strings; a potion is used below 30% of max, e.g.
				// max 1000 gives 300, so 299 drinks and 300 does not.
				if (!(UnityBuiltins.parseInt(Status.Maxhealth) * 0.3f <= UnityBuiltins.parseInt(Status.Health)) && AutoAIType == CommonDefine.AutoTrusteeship)
				{
					UseXueping();
				}
				if (2 == CanSeeTarget())
				{
					if (!BreakAutoAttack())
					{
						break;
					}
					yield return StartCoroutine("Attack");
				}
				else if (1 == CanSeeTarget())
				{
					if (!BreakAutoAttack())
					{
						break;
					}
					yield return StartCoroutine("FindTarget");
				}
				else
				{
					if (!BreakAutoAttack())
					{
						break;
					}
					yield return StartCoroutine_Auto(Idle());
				}
				boolCondition = GetCondition();
			}
			if (!HangP.IsEnable)
			{
				HangP.IsEnable =false;
			}
			quan.canFindTarget = true;
			if (AutoAIType == CommonDefine.AutoTrusteeship)
			{
				AllManage.tsStatic.Show("tips070");
			}
			quanUI.enabled =false;
			AutoAI = false;
			AllManage.AttackButtonStatic.Faguan.enabled =false;
		}
		else if (Status.AutoAITime <= 1 && AutoAIType == CommonDefine.AutoTrusteeship)
		{
			GouMai();
		}
		// Reached on every exit except the early purchase return, leaving the mode at AutoNON.
		AutoAIType = CommonDefine.AutoNON;
	}
	
	public
	virtual bool GetCondition()
	{
		// The joystick component is fetched lazily; without it the condition is false and no loop
		// runs.
		if (joy == null && PlayerStatus.MainCharacter)
		{
			joy = (alljoy) PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(alljoy));
		}
		bool a;
		if (joy == null)
		{
			a =false;
		}
		else if (AutoAIType == CommonDefine.AutoTrusteeship)
		{
			a =!Status.dead;
			if (a)
			{
				a =AutoAI;
			}
			if (a)
			{
				// Any keyboard axis of magnitude 0.1 or more cancels the run, as does a joystick
				// reading of 0.1 or more.
				a =UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Vertical")) < 0.1f;
			}
			if (a)
			{
				a =UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Horizontal")) < 0.1f;
			}
			if (a)
			{
				a =!AllManage.dungclStatic.isAutoAttackDungeonClear();
			}
			if (a)
			{
				a =!(AutoAIType == CommonDefine.AutoNON);
			}
			if (a)
			{
				a =joy.GetJoyStickV() < 0.1f;
			}
			if (a)
			{
				a =joy.GetJoyStickH() < 0.1f;
			}
		}
		else if (AutoAIType == CommonDefine.AutoAttackSimple)
		{
			a =!Status.dead;
			if (a)
			{
				a =AutoAI;
			}
			if (a)
			{
				a =UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Vertical")) < 0.1f;
			}
			if (a)
			{
				a =UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Horizontal")) < 0.1f;
			}
			if (a)
			{
				a =!AllManage.dungclStatic.isAutoAttackDungeonClear();
			}
			if (a)
			{
				a =autoTargetp != null;
			}
			if (a)
			{
				a =autoTargetp.tag == "Enemy";
				if (!a)
				{
					a =autoTargetp.tag == "Neutral";
				}
			}
			if (a)
			{
				a =!(AutoAIType == CommonDefine.AutoNON);
			}
			if (a)
			{
				a =joy.GetJoyStickV() < 0.1f;
			}
			if (a)
			{
				a =joy.GetJoyStickH() < 0.1f;
			}
		}
		else if (AutoAIType == CommonDefine.AutoNON)
		{
			// An AutoNON mode is switched to trusteeship and reported as true.
			AutoAIType = CommonDefine.AutoTrusteeship;
			a =true;
		}
		else
		{
			a =false;
		}
		return a;
	}
	
	public
	virtual void Update()
	{
		
	}
	
	public
	virtual void GouMai()
	{
		// With ConsumerTip set to 1, a confirmation dialog sends YesMai or NoMai back to this
		// object; otherwise the purchase goes ahead directly.
		if (UnityEngine.PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
		{
			AllManage.qrStatic.ShowBuyQueRen(gameObject, "YesMai", "NoMai", "messages015");
		}
		else
		{
			YesMai();
		}
	}
	
	public
	virtual void YesMai()
	{
		if (Status == null && PlayerStatus.MainCharacter)
		{
			Status = (PlayerStatus) PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Money use type 43 names realYesMai on this object as its callback.
		AllManage.AllMge.UseNewMoney((yuan.YuanPhoton.UseMoneyType) 43, 0, 0, string.Empty, gameObject, "realYesMai");
	}
	
	public
	virtual void realYesMai()
	{
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.client_AI_Pause__stype_int__value_string, 38.ToString());
		AddTuoGuanTime();
	}
	
	public
	virtual void NoMai()
	{
		
	}
	
	public
	virtual void AddTuoGuanTime()
	{
		if (Status == null && PlayerStatus.MainCharacter)
		{
			Status = (PlayerStatus) PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		Status.AddAutoAITime(- 300);
	}
	
	/// <summary>
	/// Returns 0 for no enemy or one beyond 100 units, 2 within 26, and 1 between; e.g. 50 units
	/// gives 1.
	/// </summary>
	public
	virtual int CanSeeTarget()
	{
		var a = this;
		targetp = a.FindClosestEnemy();
		if (!targetp)
		{
			return 0;
		}
		var Distance = UnityEngine.Vector3.Distance(CS.position, targetp.position);
		if (!(Distance <= 100))
		{
			return 0;
		}
		if (Distance <= 26)
		{
			return 2;
		}
		return 1;
	}
	
	public
	virtual System.Collections.IEnumerator Idle()
	{
		// With no enemy, falls back to the nearest spawner that can spawn and is not cleared, then
		// walks toward it for about one second in three 0.33 s steps, checking input between them.
		if (!targetp)
		{
			targetp = FindClosestEnemysp();
		}
		if (targetp)
		{
			Findway(targetp.position);
			if (!BreakAutoAttack())
			{
				yield break;
			}
			yield return new UnityEngine.WaitForSeconds(0.33f);
			if (!BreakAutoAttack())
			{
				yield break;
			}
			yield return new UnityEngine.WaitForSeconds(0.33f);
			if (!BreakAutoAttack())
			{
				yield break;
			}
			yield return new UnityEngine.WaitForSeconds(0.33f);
			if (AutoAIType == CommonDefine.AutoTrusteeship)
			{
				AllManage.tsStatic.Show("tips071");
			}
			yield break;
		}
		yield break;
	}
	
	public
	virtual System.Collections.IEnumerator FindTarget()
	{
		// Called only after CanSeeTarget returned 1, so an enemy exists here; the character walks
		// to its position for half a second before StartAI re-checks.
		TempPos = FindClosestEnemy().position;
		AttackFindeWayPos = transform.position - TempPos;
		AttackFindeWayPos = AttackFindeWayPos.normalized;
		AttackFindeWayPos = TempPos + AttackFindeWayPos;
		Findway(TempPos);
		if (!BreakAutoAttack())
		{
			yield break;
		}
		yield return new UnityEngine.WaitForSeconds(0.25f);
		if (!BreakAutoAttack())
		{
			yield break;
		}
		yield return new UnityEngine.WaitForSeconds(0.25f);
	}
	
	public
	virtual void UseXueping()
	{
		// Drinks a potion by sending OnClick to the potion button.
		xuepinbutton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
	
	public
	virtual System.Collections.IEnumerator Attack()
	{
		agent.speed = TController.Movespeed * Starspeed * TController.Buffspeed;
		if (!targetp)
		{
			yield break;
		}
		offset = CS.position - targetp.position;
		// In range means under remoteRange (20) for ranged or under 7 for melee; e.g. a melee
		// character at 6.5 attacks and one at 8 walks closer.
		if (Canremote && offset.magnitude < remoteRange || !Canremote && !(offset.magnitude >= 7))
		{
			if ((agent).enabled)
			{
				// Setting the destination to the current position halts the agent before turning.
				agent.destination = CS.position;
			}
			angle = 180;
			// Turns at up to 200 degrees per second until within 5 degrees, stopping early if
			// TController.yun or bing is set, the character dies or the target disappears.
			while (!(angle <= 5) && (!TController.yun && (!TController.bing && (!Status.dead && targetp))))
			{
				angle = UnityEngine.Mathf.Abs(RotateTowardsPosition(targetp.position, 200));
				if (!BreakAutoAttack())
				{
					yield break;
				}
				yield return null;
			}
			if (AutoAIType == CommonDefine.AutoTrusteeship)
			{
				// Trusteeship fires at most one skill per 1.5 s, scanning buttons one per frame; a
				// button needs a skillID, a visible invSprite and a hidden SpriteNotMana.
				foreach (SkillItem item in Skillbutton)
				{
					if (!(UnityEngine.Time.time <= 1.5f + lastsktime) && item.skillID != string.Empty && item.invSprite.enabled && !item.SpriteNotMana.enabled)
					{
						if (Canremote && offset.magnitude < remoteRange || !Canremote && !(offset.magnitude >= 7))
						{
							lastsktime = UnityEngine.Time.time;
							StartCoroutine_Auto(item.OnClick());
						}
					}
					if (!BreakAutoAttack())
					{
						yield break;
					}
					yield return null;
				}
			}
			if (!BreakAutoAttack())
			{
				yield break;
			}
			yield return null;
			// A normal attack needs delayAttackTime * Attackspeed seconds since lastatktime; e.g.
			// 1.8 * 0.5 = 0.9 s.
			if (!(UnityEngine.Time.time <= delayAttackTime * Status.Attackspeed + lastatktime))
			{
				if (!BreakAutoAttack())
				{
					yield break;
				}
				Attackn();
			}
		}
		else
		{
			// Out of range: the goal is the point one unit from the target on the character's
			// side.
			AttackFindeWayPos = transform.position - targetp.position;
			AttackFindeWayPos = AttackFindeWayPos.normalized;
			AttackFindeWayPos = targetp.position + AttackFindeWayPos;
			Findway(AttackFindeWayPos);
		}
		// When TController.yun or bing is set or the character is dead, the agent is halted and
		// any exception from doing so is swallowed.
		if (TController.yun || TController.bing || Status.dead)
		{
			try
			{
				if ((agent).enabled)
				{
					agent.destination = CS.position;
				}
			}
			catch (Exception)
			{
			}
			yield break;
		}
		if (!targetp)
		{
			if ((agent).enabled)
			{
				// Restarts agent movement when the target vanished during the step.
				agent.Resume();
			}
			yield break;
		}
		yield break;
	}
	
	public
	virtual void Attackn()
	{
		StartCoroutine_Auto(AllManage.SkillCLStatic.AttackSimple());
	}
	
	public
	virtual void Findway(
	UnityEngine.Vector3 targetPosition)
	{
		agent.enabled =true;
		agent.speed = TController.Movespeed * Starspeed * TController.Buffspeed;
		// Actual path-finding is delegated to the character by message; the agent is re-enabled
		// and its speed refreshed first.
		CS.SendMessage("UdateAgentTargetsNoTs", targetPosition, SendMessageOptions.DontRequireReceiver);
	}
	
	private float RotateTowardsPosition(
	UnityEngine.Vector3 targetPos,
	float rotateSpeed)
	{
		// The target is converted to local space, so Atan2(x, z) times the radians-to-degrees
		// factor gives the signed yaw still needed, positive to the right.
		var b = CS.InverseTransformPoint(targetPos);
		var num = UnityEngine.Mathf.Atan2(b.x, b.z) * 57.29578f;
		var num2 = rotateSpeed * UnityEngine.Time.deltaTime;
		// Each frame turns at most rotateSpeed * deltaTime, e.g. 200 * 0.02 = 4 degrees; the full
		// remaining angle is returned so the caller can tell when it is aligned.
		var num3 = UnityEngine.Mathf.Clamp(num, - num2, num2);
		CS.Rotate(0, num3, 0);
		return num;
	}
	
	private UnityEngine.Transform FindClosestEnemy()
	{
		// Simple mode reuses the shared qiuai.objs target; otherwise it takes the nearest
		// Enemy-tagged object by squared distance, stores it there, and falls back to the stored
		// target when none is found.
		if (AutoAIType == CommonDefine.AutoAttackSimple && qiuai.objs != null)
		{
			return qiuai.objs;
		}
		var objArray = null as UnityEngine.GameObject[];
		objArray = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
		var u = null as UnityEngine.GameObject;
		var num = UnityEngine.Mathf.Infinity;
		foreach (var obj2 in objArray) {
			var v = obj2.transform.position - CS.position;
			var u2 = v.sqrMagnitude;
			if (!(u2 >= num)) {
				u = obj2;
				num = u2;
			}
		}
		if (u)
		{
			qiuai.objs = u.transform;
			return u.transform;
		}
		if (qiuai.objs != null)
		{
			u = qiuai.objs.gameObject;
			return u.transform;
		}
		return null;
	}
	
	private UnityEngine.Transform FindClosestEnemysp()
	{
		var a = this;
		var transform = a.FindClosestEnemy();
		if (transform != null)
		{
			return transform;
		}
		var monsterSpawnArray = null as MonsterSpawn[];
		// Only spawners considered; checked only after no enemy target was returned.
		monsterSpawnArray = (MonsterSpawn[]) MonoBehaviour.FindObjectsOfType(typeof(MonsterSpawn));
		var monsterSpawn = null as MonsterSpawn;
		var num = UnityEngine.Mathf.Infinity;
		foreach (MonsterSpawn monsterSpawn2 in monsterSpawnArray) {
			if (!monsterSpawn2)
			{
				continue;
			}
			var v = monsterSpawn2.transform.position - CS.position;
			var u = v.sqrMagnitude;
			if (monsterSpawn2.IsAbleToSpawn() && !monsterSpawn2.IsCleared() && !(u >= num)) {
				monsterSpawn = monsterSpawn2;
				num = u;
			}
		}
		if (!monsterSpawn)
		{
			return null;
		}
		return monsterSpawn.transform;
	}
	
	public
	virtual bool BreakAutoAttack()
	{
		// Returns true when there is no movement input, meaning the AI may continue; a missing
		// joystick component returns false and so stops the AI.
		if (joy == null && PlayerStatus.MainCharacter)
		{
			joy = (alljoy) PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(alljoy));
		}
		bool a;
		if (joy == null)
		{
			a =false;
		}
		else if (UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Vertical")) >= 0.1f || UnityEngine.Mathf.Abs(UnityEngine.Input.GetAxisRaw("Horizontal")) >= 0.1f || joy.GetJoyStickV() >= 0.1f || !(joy.GetJoyStickH() < 0.1f))
		{
			a =false;
		}
		else
		{
			a =true;
		}
		return a;
	}
	
	public
	virtual float GetStarspeed()
	{
		return Starspeed;
	}
	
	public
	virtual void StopAutoAttack()
	{
		boolCondition = false;
		AutoAIType = CommonDefine.AutoNON;
	}
}
