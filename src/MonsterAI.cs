/*
 * Runs one monster's behaviour as a state machine over E_AIStatus. Update rescans for a target
 * every half second in SearchTarget, which sorts the hated or nearest tagged object into a
 * SearchTargetStatus and then calls MakeDecision, CannotAttackMakeDecision or PauseatMakeDecision.
 * Each Decide method is rate-limited. Most of them send a request through MonsterServerRequest,
 * or, when ObjectAccessor.IsSingleCarbon() is true, build the same payload locally; DecideFallBack
 * always uses MonsterServerRequest. OnAcceptDecision decodes a payload and runs the matching
 * Accept handler, and per-frame Update methods drive the current state. Movement, animation and
 * audio are sent by SendMessage to sibling components, and IsRunAttacking with the _Is flags stops
 * attack routines from overlapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

/// <summary>
/// Awake and Start also read Animation, MonsterStatus, MonsterSkill, MonsterNetInit and
/// MonsterAnimation from this object, and Start reads MonsterNetView; only NavMeshAgent is enforced
/// by the attribute.
/// </summary>
[Serializable]
[RequireComponent(typeof(NavMeshAgent))]
public class MonsterAI : MonoBehaviour
{
	/// <summary>
	/// Sequence number sent with every decision request. It is overwritten by each accepted
	/// decision and raised by GetCurrentDecisionID while attacking.
	/// </summary>
	private int DecisionID;
	/// <summary>
	/// Update dispatches on this value. WaitingDecision, set by DecideIdle, has no Update branch,
	/// so the monster waits until AcceptIdle replaces it.
	/// </summary>
	public E_AIStatus CurrentAIStatus;
	
	private MonsterAnimation monsterAnimation;
	
	/// <summary>
	/// Result of the latest SearchTarget scan. MakeDecision reads it, and UpdateFallBack reads the
	/// value left from before the retreat because SearchTarget returns early while falling back.
	/// </summary>
	private E_SearchTargetStatus SearchTargetStatus = E_SearchTargetStatus.NoTargetWithinAlertRange;
	
	/// <summary>
	/// A retreat counts as arrived once the monster is within this many units of Originalposition.
	/// </summary>
	private float DefinedFallBackCheckDistance = 8;
	
	private MonsterNetView MNetView;
	
	private MonsterNetInit MNetInit;
	
	public NavMeshAgent agent;
	
	private GameObject fxobject;
	
	/// <summary>
	/// Home point for idle wandering and retreats. Start records it, and it tracks targetm's
	/// position whenever targetm is set.
	/// </summary>
	private Vector3 Originalposition;
	
	public Transform targetp;
	
	/// <summary>
	/// When set, idle moves go to a point beside this transform and the home point follows it.
	/// </summary>
	public Transform targetm;
	
	private Vector3 offset;
	
	private Vector3 qrelative;
	
	private float lastatktime;
	
	/// <summary>
	/// Local-space point from which melee reach (punchRadius) is measured. The gizmo draws it in
	/// yellow.
	/// </summary>
	public Vector3 punchPosition = new Vector3(0,0.5f,0.9f);
	
	public int alertRange = 18;
	
	public int attackRange = 16;
	
	/// <summary>
	/// Leash distance: beyond this from Originalposition, UpdateAttack drops the target and falls
	/// back.
	/// </summary>
	private int findmRange = 45;
	
	private int remoteRange = 12;
	
	/// <summary>
	/// Scaled by Status.Attackspeed to give the gap between basic attacks. AcceptShoot also winds
	/// up for delayAttackTime-1 seconds, so 2.5 gives a 1.5 s aim.
	/// </summary>
	public float delayAttackTime = 2.5f;
	
	/// <summary>
	/// Set in Awake when an "attackb1" clip exists; it switches basic attacks from melee to
	/// projectiles.
	/// </summary>
	private bool Canremote;
	
	public bulletType remoteType;
	
	public int punchRadius = 5;
	
	public int attackEFID;
	
	public bool stun;
	
	public bool bing;
	
	/// <summary>
	/// True for 0.1–0.2 s after each hit (see Behita). Attack coroutines abort when it is set, and
	/// UpdateAttack skips frames while it is set.
	/// </summary>
	public bool beattack;
	
	public bool Canattack = true;
	
	public bool Canmove = true;
	
	/// <summary>
	/// Chase speed is Movespeed * Starspeed * selfspeed, where Starspeed is the agent's speed
	/// captured in Awake and selfspeed becomes bossspeed after leaving Idle.
	/// </summary>
	public float Movespeed = 1f;
	
	private float selfspeed = 1f;
	
	public MonsterStatus Status;
	
	public MonsterSkill Mskill;
	
	public string Enemytag = "Player";
	
	/// <summary>
	/// Count of clips attacka1..attacka4 found in Awake. AcceptCloseAttack cycles n through
	/// 1..attackcombo.
	/// </summary>
	private int attackcombo;
	
	private int n;
	
	private int mideffect;
	
	private int endeffect;
	
	private float Starspeed;
	
	public Damagestype Damagetype;
	
	private Animation anim_;
	
	/// <summary>
	/// Accumulates frame time so SearchTarget runs about every 0.5 s.
	/// </summary>
	private float InvokeRepeatTimeFlage;
	
	private bool IsSpawning;
	
	private float bossspeed = 1f;
	
	/// <summary>
	/// While true, the monster holds a Battle stance and DecideSkillJ, DecideSkill, DecideShoot and
	/// DecideCloseAttack do nothing.
	/// </summary>
	private bool Pauseat;
	
	/// <summary>
	/// Reused buffer for local decisions; each call to OnAcceptLocalDecision overwrites it.
	/// </summary>
	private string[] _tDatas = new string[2];
	
	public string[] _OnAcceptData;
	
	public int _NewDecide;
	
	public void Awake()
	{
		CurrentAIStatus = E_AIStatus.NotDecideYet;
		
		anim_ = gameObject.GetComponent<Animation>();
		setenemytag();
		
		Status = GetComponent(typeof(MonsterStatus)) as MonsterStatus;
		Mskill = GetComponent(typeof(MonsterSkill)) as MonsterSkill;
		agent = GetComponent<NavMeshAgent>();
		MNetInit = GetComponent(typeof(MonsterNetInit)) as MonsterNetInit;
		Starspeed = agent.speed;
		
		monsterAnimation = GetComponent(typeof(MonsterAnimation)) as MonsterAnimation;
		
		// Counts consecutive-numbered attack clips from 1 to 4; with attacka1 and attacka3
		// present, both are counted and attackcombo is 2.
		for(int i=1;i<5;i++){
			if(anim_["attacka"+i])	attackcombo ++;
		}
		// Projectile types not listed leave mideffect and endeffect at 0 and keep the serialized
		// Damagetype.
		if(anim_["attackb1"]){
			Canremote = true;
			switch(remoteType){
				case bulletType.arrow:
					mideffect = 55;
					endeffect = 3;
					Damagetype = Damagestype.PhysicalBlunt;
					break;
				case bulletType.icearrow:
					mideffect = 45;
					endeffect = 58;
					Damagetype = Damagestype.IceDamage;
					break;
				case bulletType.fireball:
					mideffect = 73;
					endeffect = 59;
					Damagetype = Damagestype.FireDamage;
					break;
				case bulletType.Darkbarrow:
					mideffect = 74;
					endeffect = 76;
					Damagetype = Damagestype.DarkFamage;
					break;
				case bulletType.Poisonarrow:
					mideffect = 56;
					endeffect = 75;
					Damagetype = Damagestype.PoisonDamage;
					break;
			}
		}
		// Substring(0,5) needs a name of at least five characters, and it is evaluated only on
		// those two levels because && short-circuits. A range of 5000 keeps that monster from ever
		// leashing back.
		if(	Application.loadedLevelName == "Map911" 
			&& gameObject.name.Substring(0,5) == "57100")
			findmRange = 5000;
		else if(	Application.loadedLevelName == "Map912" 
			&& gameObject.name.Substring(0,5) == "58500")
			findmRange = 5000;
	}
	
	/// <summary>
	/// Maps the monster's own tag to the tag it hunts. Any other tag keeps the field's current
	/// value.
	/// </summary>
	public virtual void setenemytag()
	{
		if (base.CompareTag("Enemy"))
		{
			Enemytag = "Player";
		}
		else if (base.CompareTag("Player"))
		{
			Enemytag = "Enemy";
		}
		else if (base.CompareTag("Neutral"))
		{
			Enemytag = "ground";
		}
	}
	
	private string FWStr;
	
	private float IdleTime;
	
	public float AcceptedIdleTime;
	
	private float LastBattle = -1;
	
	private float _LatsTimef = -1;
	
	private float AttackTime;
	
	private int snum = 1;
	
	private int damageT;
	
	private float angle = 180f;
	
	private float angleo = 180f;
	
	private int IsRunAttacking;
	
	private float AttckDecisionTimeInterval = 1f;
	
	public virtual IEnumerator Start()
	{
		// On Map200, PauseAttack(true) sets Pauseat without shrinking attackRange, so the monster
		// stands in Battle stance until Behit clears the pause.
		if(Application.loadedLevelName == "Map200"){
			alertRange = 200;
			PauseAttack(true);
			if(Status.getMonsterLevel() == 1)
				Status.ATK = Status.ATK *2;
		}
		
		MNetView = GetComponent(typeof(MonsterNetView)) as MonsterNetView;
		
		// Recorded after Awake, so home is wherever the monster was placed when it started.
		Originalposition = transform.position;
		
		// While IsSpawning is true, Update returns at once, so no scanning or decisions happen
		// during the spawn clip.
		if(anim_["spawn"])
		{
			IsSpawning = true;
			
			// Waits one frame before sending the spawn animation sync.
			yield return null;
			SendMessage("SyncAnimation","spawn");
			// CloseSpawn fires after the clip length; the WaitForSeconds below only delays the
			// switch to idle.
			Invoke("CloseSpawn",anim_["spawn"].length);
			yield return new WaitForSeconds(anim_["spawn"].length);
		}
		else
			IsSpawning = false;
		
		SendMessage("SyncAnimation","idle");
		// Monster levels below 3 move at 80% after their first idle ends, because OnExitIdle
		// copies bossspeed into selfspeed.
		if(Status.getMonsterLevel() < 3)
			bossspeed = 0.8f;
	}
	
	public virtual void CloseSpawn()
	{
		IsSpawning = false;
	}
	
	/// <summary>
	/// Passing true sets Pauseat; passing false clears it and cuts attackRange to 1, so only a
	/// target within 1 unit can pass the distance step in SearchTarget.
	/// </summary>
	public virtual void PauseAttack(bool DoesFightBack)
	{
		Pauseat = DoesFightBack;
		if(!DoesFightBack)	attackRange = 1;
	}
	
	public virtual void ForceAttack()
	{
		alertRange = 200;
		attackRange = 180;
		findmRange = 300;
		Pauseat= false;
	}
	
	/// <summary>
	/// Following a transform narrows alert and attack ranges to 9 and widens the leash to 300.
	/// </summary>
	public virtual void Settargetm(Transform target)
	{
		targetm = target;
		alertRange =9;
		attackRange =9;
		findmRange = 300;
		Pauseat= false;
	}
	
	public virtual void Settargetp(Transform target)
	{
		targetp = target;
	}
	
	/// <summary>
	/// Builds the same two-part array a remote reply carries: the decision ID as text and the
	/// ';'-separated payload.
	/// </summary>
	public virtual void OnAcceptLocalDecision( int NewDID, string Data )
	{
		_tDatas[0] = string.Empty + NewDID;
		_tDatas[1] = Data;
		
		OnAcceptDecision(_tDatas);
	}
	
	public virtual bool AbleToTakeAction()
	{
		return !Status.dead && !stun && !bing;
	}
	
	/// <summary>
	/// Data[0] is the decision ID. The first payload field selects the handler: 2 idle, 3 battle, 5
	/// SkillJ, 6 skill, 7 shoot, 8 close attack, 10 fall back. Any other code only updates the ID,
	/// and the timed actions run as coroutines.
	/// </summary>
	public virtual void OnAcceptDecision(string[] Data)
	{
		_NewDecide = UnityBuiltins.parseInt( Data[0] );
		SetCurrentDecisionID(_NewDecide);
		
		_OnAcceptData = Data[1].Split(";".ToCharArray());
		
		int Type = UnityBuiltins.parseInt(_OnAcceptData[0]);
		if( Type == 2 )		AcceptIdle( _OnAcceptData );
		else if( Type == 3 )	AcceptBattle( _OnAcceptData );
		else if( Type == 5 )	StartCoroutine_Auto( AcceptSkillJ( _OnAcceptData ) );
		else if( Type == 6 )	StartCoroutine_Auto( AcceptSkill( _OnAcceptData ) );
		else if( Type == 7 )	StartCoroutine_Auto( AcceptShoot( _OnAcceptData ) );
		else if( Type == 8 )	StartCoroutine_Auto( AcceptCloseAttack( _OnAcceptData ) );
		else if( Type == 10 )	AcceptFallBack( _OnAcceptData );
	}
	
	private float RealNavSpeed;
	
	/// <summary>
	/// Without targetm, the monster wanders at 30% speed. Integer Random.Range excludes its
	/// maximum, so the x offset is -3..2, the z offset is -15..14 and the idle time is 3..7 s. With
	/// targetm it goes 2 units to that transform's right at 110% speed for 1 s. Example: Starspeed
	/// 3.5 with both multipliers at 1 gives 1.05.
	/// </summary>
	public virtual void DecideIdle()
	{
		if( targetm == null )
		{
			RealNavSpeed = Movespeed * Starspeed * selfspeed * 0.3f;
			FWStr = GetFindWayString( Originalposition + new Vector3( UnityEngine.Random.Range(-3,3), 1, UnityEngine.Random.Range(-15,15) ) );
			IdleTime = UnityEngine.Random.Range(3,8);
		}
		else
		{
			RealNavSpeed = Movespeed * Starspeed * selfspeed * 1.1f;
			FWStr = GetFindWayString( targetm.position + targetm.right * 2 );
			IdleTime = 1f;
		}
		
		// MakeDecision only calls DecideIdle from NotDecideYet or Battle, so this status stops
		// repeated idle requests while a reply is pending.
		CurrentAIStatus = E_AIStatus.WaitingDecision;
		
		if( !ObjectAccessor.IsSingleCarbon() )
			MonsterServerRequest.RequestIdle( MNetView.MonsterID, GetCurrentDecisionID(), 2, RealNavSpeed, FWStr, IdleTime );
		else
			OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.IdleAIData( 2, RealNavSpeed, FWStr, IdleTime ) );
	}
	
	/// <summary>
	/// Payload fields: [2, speed, encoded destination from GetFindWayString, idle seconds].
	/// </summary>
	public virtual void AcceptIdle(string[] AcceptData)
	{
		SwitchAIStatus(E_AIStatus.Idle);
		
		SendMessage( "SynMonsterspeed",UnityBuiltins.parseFloat(AcceptData[1]) );
		SendMessage( "SynMonsterMovement", GetFindWayIntArray( AcceptData[2] ) );
		
		AcceptedIdleTime = UnityBuiltins.parseFloat(AcceptData[3]);
	}
	
	public virtual void UpdateIdle()
	{
		AcceptedIdleTime -= Time.deltaTime;
		
		// Sets the status directly instead of through SwitchAIStatus, so OnExitIdle does not run
		// when the timer expires.
		if(!(AcceptedIdleTime >= 0))
			CurrentAIStatus = E_AIStatus.NotDecideYet;
	}
	
	public virtual void OnExitIdle()
	{
		selfspeed = bossspeed;
		
		SendMessage("PlayAudio",1);
	}
	
	/// <summary>
	/// Nothing in range leads to idle (and an attacking monster falls back). A target in alert
	/// range leads to Battle stance. A focused target leads straight to Attack unless the monster
	/// is retreating.
	/// </summary>
	public virtual void MakeDecision()
	{
		if(SearchTargetStatus == E_SearchTargetStatus.NoTargetWithinAlertRange)
		{
			if(CurrentAIStatus == E_AIStatus.NotDecideYet ||
			CurrentAIStatus == E_AIStatus.Battle)
				DecideIdle();
			
			if(CurrentAIStatus == E_AIStatus.Attack)
				DecideFallBack(false);
		}
		else if(SearchTargetStatus == E_SearchTargetStatus.TargetWithinAlert)
		{
			if(CurrentAIStatus == E_AIStatus.NotDecideYet ||
				CurrentAIStatus == E_AIStatus.Idle)
				
				if(CurrentAIStatus != E_AIStatus.Battle)
					DecideBattle();
		}
		else if(SearchTargetStatus == E_SearchTargetStatus.TargetFocused)
		{
			if(CurrentAIStatus != E_AIStatus.FallBack)
				SwitchAIStatus(E_AIStatus.Attack);
		}
	}
	
	/// <summary>
	/// Used when Canattack is false. The monster only idles, or holds Battle stance while paused,
	/// and a hit during Idle forces a new idle decision.
	/// </summary>
	public virtual void CannotAttackMakeDecision()
	{
		if(Pauseat)
		{
			if(CurrentAIStatus != E_AIStatus.Battle)
				DecideBattle();
		}
		else
		{
			if(CurrentAIStatus == E_AIStatus.Battle)
				DecideIdle();
		}
		
		
		
		if(CurrentAIStatus == E_AIStatus.NotDecideYet)
			DecideIdle();
		else if(CurrentAIStatus == E_AIStatus.Idle)
			if(beattack)
				DecideIdle();
	}
	
	public virtual void PauseatMakeDecision()
	{
		if(CurrentAIStatus != E_AIStatus.Battle)
			DecideBattle();
	}
	
	public virtual void SearchTarget()
	{
		// No rescans during a retreat, so the target status stays frozen until UpdateFallBack
		// finishes.
		if(CurrentAIStatus == E_AIStatus.FallBack)
			return;
		
		if( !Canattack )
		{
			CannotAttackMakeDecision();
		}
		else
		{			
			// A target that MonsterStatus returns from its hatred list is focused at once,
			// whatever the distance.
			targetp = Status.FindHatestEnemy( Enemytag );
			if( targetp != null ) SearchTargetStatus = E_SearchTargetStatus.TargetFocused;
			else
			{
				targetp = FindClosestEnemy();
				
				if( targetp != null )
				{
					float Distance = Vector3.Distance( transform.position, targetp.position );
					
					// Example with alertRange 18 and attackRange 16: at 20 units nothing is in
					// range, at 17 the target is within alert, and at 12 the line check below
					// decides.
					if( Distance > alertRange )
					{
						SearchTargetStatus = E_SearchTargetStatus.NoTargetWithinAlertRange;
					}
					else
					{
						if( Distance > attackRange )
							SearchTargetStatus = E_SearchTargetStatus.TargetWithinAlert;
						else
						{
							RaycastHit mhit = new RaycastHit();
							// The segment runs between points 3 units above each position. A
							// segment that hits any collider marks the target focused; a clear
							// segment leaves it in alert range.
							if( Physics.Linecast(
							new Vector3(transform.position.x,transform.position.y+3,transform.position.z),
							new Vector3(targetp.position.x,targetp.position.y+3,targetp.position.z),
							out mhit ) )
							{
								SearchTargetStatus = E_SearchTargetStatus.TargetFocused;
							}
							else
								SearchTargetStatus = E_SearchTargetStatus.TargetWithinAlert;
						}
					}
				}
				else
					SearchTargetStatus = E_SearchTargetStatus.NoTargetWithinAlertRange;
			}
			if(Pauseat)
				PauseatMakeDecision();
			else
				MakeDecision();
		}
	}
	
	public virtual void OnTargetDead()
	{
		SwitchAIStatus( E_AIStatus.NotDecideYet );
		
		targetp = null;
	}
	
	public virtual void DecideBattle()
	{
		// Throttle: passes only when more than AttckDecisionTimeInterval (1 s) has passed since
		// the last request. The initial -1 lets the first call through.
		if( !(Time.time <= LastBattle + AttckDecisionTimeInterval) )
		{
			LastBattle = Time.time;
			
			if( !ObjectAccessor.IsSingleCarbon() )
				MonsterServerRequest.RequestBattle( MNetView.MonsterID, GetCurrentDecisionID(), 3 );
			else
				OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.BattleAIData( 3 ) );
		}
	}
	
	public virtual void AcceptBattle(string[] Data)
	{
		SwitchAIStatus( E_AIStatus.Battle );
		monsterAnimation.SyncAnimation("battle");
	}
	
	public virtual void UpdateBattle()
	{
		if( targetp == null )	return;
		
		// Bearing to the target in degrees, where 0 is straight ahead and positive is to the
		// right. Turning happens only beyond 15 degrees, at up to 200 degrees per second.
		qrelative = transform.InverseTransformPoint( targetp.position );
		angle = Mathf.Atan2( qrelative.x,qrelative.z ) * Mathf.Rad2Deg;
		
		if( !(Mathf.Abs(angle) <= 15 ) && AbleToTakeAction() && targetp )
			angle = Mathf.Abs( RotateTowardsPosition( targetp.position, 200 ) );
	}
	
	public virtual void OnExitBattle()
	{
		// angleo holds the yaw recorded by the last UpdateAttack. A drift of more than 10 degrees
		// is synced before navigation is re-enabled.
		if( !(Math.Abs(transform.eulerAngles.y - angleo) <= 10 ))
			SendMessage("SyncRot",transform.eulerAngles.y);
		
		if(agent)	agent.enabled = true;
	}
	
	public virtual void SwitchAIStatus(E_AIStatus NewStatus)
	{
		// Exit hooks key on the old status and run even when the new status is the same. Entering
		// NotDecideYet also drops targetp.
		if( CurrentAIStatus == E_AIStatus.Battle )			OnExitBattle();
		else if( CurrentAIStatus == E_AIStatus.Idle )		OnExitIdle();
		
		CurrentAIStatus = NewStatus;
		
		if( CurrentAIStatus == E_AIStatus.Attack )			OnEnterAttack();
		if( CurrentAIStatus == E_AIStatus.NotDecideYet )	targetp = null;
	}
	
	public virtual int GetCurrentDecisionID()
	{
		// While attacking, the ID rises at most once per 3-second window. Example: an accept at
		// t=10 sets the window end to 15, and a call at t=16 bumps the ID and moves the window end
		// to 19.
		if( _LatsTimef < Time.time && CurrentAIStatus == E_AIStatus.Attack )
		{
			DecisionID ++;
			_LatsTimef = Time.time + 3f;
		}
		return DecisionID;
	}
	
	public virtual void SetCurrentDecisionID(int NewID)
	{
		_LatsTimef = Time.time + 5;
		DecisionID = NewID;
	}
	
	public virtual void Update()
	{
		if(IsSpawning)	return;
		
		// Subtracting 0.5 instead of resetting keeps the remainder. After a long frame the missed
		// scans then run one per frame until the counter catches up.
		InvokeRepeatTimeFlage += Time.deltaTime;
		if( InvokeRepeatTimeFlage > 0.5f )
		{
			InvokeRepeatTimeFlage -= 0.5f;
			
			SearchTarget();
		}
		
		if(!Status.dead)
		{
			switch( CurrentAIStatus )
			{
				case E_AIStatus.Idle:
					UpdateIdle();
					break;
				case E_AIStatus.Battle:
					UpdateBattle();
					break;
				case E_AIStatus.Attack:
					UpdateAttack();
					break;
				case E_AIStatus.FallBack:
					UpdateFallBack();
					break;
			}
		}
	}
	
	/// <summary>
	/// Time of the last skill use. Starting at -300 means any cooldown shorter than that is already
	/// satisfied.
	/// </summary>
	private float skilltime = -300;
	
	/// <summary>
	/// SkillJ uses remaining; AcceptFallBack resets it to 5.
	/// </summary>
	private int juexin = 5;
	
	public virtual void OnEnterAttack()
	{
		SendMessage("SyncAnimation","battle");
	}
	
	/// <summary>
	/// Shared buffer. Findway sends it and GetFindWayIntArray returns it, so every receiver gets
	/// the same array instance, which the next call overwrites.
	/// </summary>
	private int[] sendSyns = new int[4];
	
	public virtual void UpdateAttack()
	{
		if(beattack)	return;
		if(!targetp)	return;
		// Re-entry guard: every path past the increment below must decrement it, and running
		// attack coroutines hold it above zero.
		if(IsRunAttacking > 0)	return;
		IsRunAttacking ++;
		
		SendMessage("SynMonsterspeed",Movespeed*Starspeed*selfspeed);
		
		// Integer Random.Range(0,5) yields 0..4, so damage is ATK plus 0–40% in 10% steps,
		// truncated. Example: ATK 100 gives 100, 110, 120, 130 or 140.
		damageT = (int)(Status.ATK + Status.ATK*0.1f*UnityEngine.Random.Range(0,5));
		
		offset = transform.position - targetp.position;
		qrelative = transform.InverseTransformPoint(targetp.position);
		angle = Mathf.Atan2( qrelative.x,qrelative.z ) * Mathf.Rad2Deg;
		
		angleo = transform.eulerAngles.y;
		
		// SkillJ is chosen for monster level below 3, Status.Level above 10, health under half,
		// uses left, skill cooldown over and target inside remoteRange. Health is compared as
		// integers parsed from strings.
		if( Status.getMonsterLevel() < 3 &&
			Status.Level > 10 &&
			!(UnityBuiltins.parseInt(Status.Health) >= UnityBuiltins.parseInt(Status.Maxhealth) * 0.5f) &&
			juexin > 0 &&
			!(skilltime + Status.skillCD >= Time.time) &&
			!( offset.magnitude >= remoteRange )
		)
		{
			DecideSkillJ();
		}
		else if(Status.getMonsterLevel() < 3 &&
			!(UnityBuiltins.parseInt(Status.Health) >= UnityBuiltins.parseInt(Status.Maxhealth) * 0.8f) &&
			Mskill &&
			!Mskill.busy &&
			!(skilltime + Status.skillCD >= Time.time) &&
			Mskill.SkillP.Length > snum &&
			(Mskill.SkillP[snum].skillType == 0 &&
			offset.magnitude < punchRadius ||
			Mskill.SkillP[snum].skillType != 0 &&
			!( offset.magnitude >= remoteRange ))
		)
		{
			// Reached for health under 80%, an idle MonsterSkill, cooldown over and slot snum
			// present. Type-0 skills need the target within punchRadius and other types within
			// remoteRange; && binds tighter than ||.
			agent.enabled = false;
			if( !(Math.Abs(angle) <= 15 ) && AbleToTakeAction() && targetp )
				angle = Mathf.Abs( RotateTowardsPosition( targetp.position, 200 ) );
				
			DecideSkill(snum);
		}
		else if(
			(
				Canremote &&
				offset.magnitude < remoteRange
			) ||
			(
				!Canremote &&
				!( offset.magnitude >= punchRadius )
			)
		)
		{
			// Basic attack: ranged monsters act inside remoteRange and melee ones inside
			// punchRadius. Navigation stops while the monster turns to face the target.
			agent.enabled = false;
			if( !(Math.Abs(angle) <= 15 ) && AbleToTakeAction() && targetp )
				angle = Mathf.Abs( RotateTowardsPosition( targetp.position, 200 ) );
			
			// Example: delayAttackTime 2.5 with Attackspeed 0.8 allows a new attack 2 s after
			// lastatktime.
			if(
				Canremote &&
				!(Time.time <= delayAttackTime * Status.Attackspeed + lastatktime)
				)
			{
				Status.SaveHatred(FindID(targetp),1);
				DecideShoot();
			}
			else if(
				!Canremote &&
				!(Time.time <= delayAttackTime * Status.Attackspeed + lastatktime)
				)
			{
				DecideCloseAttack();
				Status.SaveHatred(FindID(targetp),1);
			}
		}
		else
		{
			// Out of reach: the monster stays put while it is dead, stunned or frozen; otherwise
			// it steps toward the target.
			if(!AbleToTakeAction())
			{
				agent.enabled = false;
				
				IsRunAttacking --;
				return;
			}
			else if(!targetp)
			{
				agent.enabled = true;
				
				IsRunAttacking --;
				return;
			}
			
			if(CurrentAIStatus != E_AIStatus.FallBack)
				if(Canmove)
					Findway(targetp.position);
		}
		// Rotates the skill slot 1→2→3→1, so each pass checks a different skill.
		snum ++;
		if(snum > 3)	snum = 1;
		
		// A target whose tag no longer matches is forgotten and removed from hatred, and the AI
		// restarts from NotDecideYet.
		if( targetp && targetp.tag != Enemytag )
		{
			Status.removeHatred( FindID( targetp ) );
			targetp = null;
			agent.enabled = true;
			SwitchAIStatus( E_AIStatus.NotDecideYet );
			
			IsRunAttacking --;
			return;
		}

		if( targetm )
			Originalposition = targetm.position;
		
		// Leash check. Example: with findmRange 45 and a monster 50 units from home, the target is
		// dropped and a retreat is requested.
		if(!((transform.position - Originalposition).magnitude <= findmRange))
		{
			if( targetp )
			{
				Status.removeHatred( FindID( targetp ) );
				targetp = null;
			}
			DecideFallBack(false);
		}
		
		IsRunAttacking --;
	}
	
	private float LastSkillJ = -1;
	
	public virtual void DecideSkillJ()
	{
		if(Pauseat)	return;
		
		// Same 1-second throttle as the other Decide methods.
		if( !(Time.time <= LastSkillJ + AttckDecisionTimeInterval) )
		{
			LastSkillJ = Time.time;
			
			if( !ObjectAccessor.IsSingleCarbon() )
				MonsterServerRequest.RequestSkillJ( MNetView.MonsterID, GetCurrentDecisionID(), 5 );
			else
				OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.SkillJAIData( 5 ) );
		}
	}
	
	private bool _IsSkillJ;
	
	/// <summary>
	/// Acts only while still attacking, and _IsSkillJ blocks overlap. Skill 5 is used while more
	/// than one use remains; the last use fires skill 0 and zeroes the count. Only the skill-5 path
	/// stamps skilltime.
	/// </summary>
	public virtual IEnumerator AcceptSkillJ(string[] Data)
	{
		if( CurrentAIStatus != E_AIStatus.Attack )	yield break;
		if(_IsSkillJ)	yield break;
		_IsSkillJ = true;
		IsRunAttacking ++;
		
		SendMessage("SyncAnimation","battle");
		agent.enabled = false;
		
		// Without a MonsterSkill, zeroing juexin keeps UpdateAttack from choosing SkillJ again.
		if(!Mskill)
			juexin = 0;
		else if(!Mskill.busy)
		{
			if(juexin > 1)
			{
				StartCoroutine_Auto(Mskill.Skill(5));
				juexin --;
				skilltime = Time.time;
			}
			else
			{
				StartCoroutine_Auto(Mskill.Skill(0));
				juexin = 0;
			}
			// The huandon call follows the skill start by 0.4 s.
			yield return new WaitForSeconds(0.4f);
			Status.huandon(2,transform.position);
		}
		
		IsRunAttacking --;
		_IsSkillJ = false;
	}
	
	private float LastSkill = -1;
	
	private float LastSkill_pre;
	
	/// <summary>
	/// Also refuses while dead, stunned, frozen, without a target, or hit while Status.BTMode is
	/// false.
	/// </summary>
	public virtual void DecideSkill(int index)
	{
		if(Pauseat)	return;
		
		if(!AbleToTakeAction() || !targetp)	return;
		
		if( (!Status.BTMode && beattack) )	return;
		
		if( !(Time.time <= LastSkill + AttckDecisionTimeInterval) )
		{
			LastSkill = Time.time;
			
			if( !ObjectAccessor.IsSingleCarbon() )
				MonsterServerRequest.RequestSkill( MNetView.MonsterID, GetCurrentDecisionID(), 6, index );
			else
				OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.SkillAIData( 6, index ) );
		}
	}
	
	private bool _IsSkill;
	
	private int UsedSKillID;
	
	/// <summary>
	/// Data[1] is the skill slot. The routine waits a frame for the skill to report busy, polls
	/// every 0.1 s until it finishes, and then charges mana.
	/// </summary>
	public virtual IEnumerator AcceptSkill(string[] Data)
	{
		if( CurrentAIStatus != E_AIStatus.Attack )	yield break;
		if(_IsSkill)	yield break;
		_IsSkill = true;
		IsRunAttacking ++;
		
		if(!AbleToTakeAction() || !targetp || ( !Status.BTMode && beattack ))
		{
			IsRunAttacking --;
			_IsSkill = false;
			yield break;
		}
		
		UsedSKillID = UnityBuiltins.parseInt( Data[1] );
		
		StartCoroutine_Auto(Mskill.Skill(UsedSKillID));
		skilltime = Time.time;
		yield return null;
		while( Mskill.busy )
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		// Cost is a percentage of MaxMana. Example: MaxMana 200 and Cost 10 subtract 20.
		Status.addmana((int)(-Status.MaxMana*0.01f*Mskill.SkillP[UsedSKillID].Cost));
		
		IsRunAttacking --;
		_IsSkill = false;
	}
	
	private float LastShoot = -1;
	
	public virtual void DecideShoot()
	{
		if( !(Time.time <= LastShoot + AttckDecisionTimeInterval) && !Pauseat )
		{
			LastShoot = Time.time;
			if( !ObjectAccessor.IsSingleCarbon() )
				MonsterServerRequest.RequestShoot( MNetView.MonsterID, GetCurrentDecisionID(), 7 );
			else
				OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.ShootAIData( 7 ) );
		}
	}
	
	private bool _IsShoot;
	
	/// <summary>
	/// Timeline: ready pose for delayAttackTime-1 s, then attackb1, then 0.3 s before the
	/// projectile spawns, then 0.7 s before the cooldown is stamped. A hit during either wait
	/// cancels the shot.
	/// </summary>
	public virtual IEnumerator AcceptShoot(string[] Data)
	{
		if( CurrentAIStatus != E_AIStatus.Attack )	yield break;
		if(_IsShoot)	yield break;
		_IsShoot = true;
		IsRunAttacking ++;
		
		if(!AbleToTakeAction() || !targetp || ( !Status.BTMode && beattack ))
		{
			IsRunAttacking --;
			_IsShoot = false;
			yield break;
		}
		
		if(anim_["ready"] != null)
			SendMessage("SyncAnimation","ready");
		else
			SendMessage("SyncAnimation","battle");
		
		// The prefab is loaded from Resources once and its name is what PhotonNetwork.Instantiate
		// uses to spawn it for all clients.
		if(fxobject == null)
			fxobject= Resources.Load("BulletObject1",typeof(GameObject)) as GameObject;
	
		yield return new WaitForSeconds(delayAttackTime-1);
		
		if(beattack)
		{
			IsRunAttacking --;
			_IsShoot = false;
			yield break;
		}
		
		SendMessage("SyncAnimation","attackb1");
		
		yield return new WaitForSeconds(0.3f);
		
		SendMessage("PlayAudio",2);
		
		if(beattack)
		{
			IsRunAttacking --;
			_IsShoot = false;
			yield break;
		}
		
		GameObject cc = PhotonNetwork.Instantiate(fxobject.name, transform.position+transform.up*2+transform.forward*2, transform.rotation, 0) as GameObject;
		Bulletobject skillobject = cc.GetComponent(typeof(Bulletobject)) as Bulletobject;
		
		// The projectile aims at a point 40 units straight ahead of the spawn point, not at the
		// target, so it flies along the monster's facing.
		skillobject.targetp = transform.position+transform.up*2+transform.forward*40;
		skillobject.PlayerID = Status.PlayerID;
		skillobject.Damagetype = (int)Damagetype;
		skillobject.attackerLV = Status.Level;
		
		skillobject.mideffectID = mideffect;
		skillobject.endeffectID = endeffect;
		skillobject.damage = damageT;
		skillobject.Enemytag = Enemytag;
		
		yield return new WaitForSeconds(0.7f);
		
		if(Status.monsterType == MonsterType.strong)
			Status.addmana(2);
		
		lastatktime = Time.time;
		
		_IsShoot = false;
		IsRunAttacking --;
	}
	
	private float LastCloseAttack = -1;
	
	public virtual void DecideCloseAttack()
	{
		if( !(Time.time <= LastCloseAttack + AttckDecisionTimeInterval) && !Pauseat )
		{
			LastCloseAttack = Time.time;
			
			if( !ObjectAccessor.IsSingleCarbon() )
				MonsterServerRequest.RequestCloseAttack( MNetView.MonsterID, GetCurrentDecisionID(), 8 );
			else
				OnAcceptLocalDecision( GetCurrentDecisionID(), MonsterServerRequest.CloseAttackAIData( 8 ) );
		}
	}
	
	private bool _IsCloseAttack;
	
	/// <summary>
	/// Melee combo: n advances while below attackcombo and the last landed hit was under 3 s ago,
	/// and otherwise restarts at 1. Example with attackcombo 3: hits at 0, 2 and 4 s play attacka1,
	/// attacka2 and attacka3, and the next plays attacka1.
	/// </summary>
	public virtual IEnumerator AcceptCloseAttack(string[] Data)
	{
		if( CurrentAIStatus != E_AIStatus.Attack )	yield break;
		if(_IsCloseAttack)	yield break;
		_IsCloseAttack = true;
		IsRunAttacking ++;
		
		if(!AbleToTakeAction() || !targetp || ( !Status.BTMode && beattack ))
		{
			IsRunAttacking --;
			_IsCloseAttack = false;
			yield break;
		}
		
		if(n < attackcombo && !(Time.time - lastatktime >= 3.0f))
			n++;
		else
			n = 1;
		
		SendMessage("SyncAnimation","attacka"+n);
		
		if(attackEFID != 0)
			SendMessage("PlayEffect",attackEFID);
		
		SendMessage("PlayAudio",2);
		
		yield return new WaitForSeconds(0.3f);
		if(beattack)
		{
			IsRunAttacking --;
			_IsCloseAttack = false;
			yield break;
		}
		
		// Payload for ApplyDamage: [attacker ID, damage, damage, damage type, attacker level].
		int[] settingsArray = new int[5];
		settingsArray[0] = Status.PlayerID;
		settingsArray[1] = damageT;
		settingsArray[2] = damageT;
		settingsArray[3] = (int)Damagetype;
		settingsArray[4] = Status.Level;
		
		Vector3 pos = transform.TransformPoint(punchPosition);
		
		// Damage lands only if the target is within punchRadius of punchPosition. lastatktime
		// advances only on a landed hit, so misses keep the combo window from extending.
		if(targetp)
		if(!((pos - targetp.position).magnitude >= punchRadius))
		{
			targetp.SendMessage("ApplyDamage", settingsArray,
								SendMessageOptions.DontRequireReceiver);
			if(Status.getMonsterLevel() < 3)
				Status.huandon(1,transform.position);
			if(Status.monsterType == MonsterType.strong)
				Status.addmana(2);
			
			lastatktime = Time.time;
		}
		
		_IsCloseAttack = false;
		IsRunAttacking --;
	}
	
	private float LastFallBack = -1;
	
	public virtual void DecideFallBack(bool huixue)
	{
		if( !(Time.time <= LastFallBack + AttckDecisionTimeInterval) )
		{
			LastFallBack = Time.time;
			
			// The flag goes out as byte 1 or 0; UpdateFallBack passes true after reaching home
			// with no focused target.
			if(huixue)
				MonsterServerRequest.RequestFallBack( MNetView.MonsterID, GetCurrentDecisionID(), 10, (byte)1 );
			else
				MonsterServerRequest.RequestFallBack( MNetView.MonsterID, GetCurrentDecisionID(), 10, (byte)0 );
		}
	}
	
	public virtual void AcceptFallBack(string[] Data)
	{
		SwitchAIStatus(E_AIStatus.FallBack);
		juexin = 5;
		
		// Retreats run at twice the agent's original speed, ignoring Movespeed and selfspeed.
		SendMessage("SynMonsterspeed",2*Starspeed);
		Findway(Originalposition);
	}
	
	private bool RecoverOnFallback = true;
	
	private float _DisToOri;
	
	public virtual void UpdateFallBack()
	{
		// With targetm, the retreat chases that transform's current position and ends once within
		// DefinedFallBackCheckDistance.
		if( targetm )
		{
			Originalposition = targetm.position;
			_DisToOri = ( transform.position - Originalposition ).magnitude;
			
			// Findway is called every frame until arrival, so a movement message is sent each
			// frame.
			if( _DisToOri > DefinedFallBackCheckDistance )
				Findway(Originalposition);
			else
				SwitchAIStatus( E_AIStatus.NotDecideYet );
		}
		else
		{
			_DisToOri = ( transform.position - Originalposition ).magnitude;
			if( _DisToOri > DefinedFallBackCheckDistance )
				Findway(Originalposition);
			else
			{
				if(CurrentAIStatus == E_AIStatus.Attack)	return;
				SwitchAIStatus( E_AIStatus.NotDecideYet );
				// Without targetm, the monster re-enters Attack only if the frozen scan result was
				// focused; otherwise it requests another retreat with the flag set.
				if( SearchTargetStatus == E_SearchTargetStatus.TargetFocused )
					SwitchAIStatus( E_AIStatus.Attack );
				else
					DecideFallBack(true);
			}
		}
	}
	
	private PlayerStatus _tps;
	
	private MonsterStatus _tms;
	
	/// <summary>
	/// Prefers PlayerStatus.instanceID, then MonsterStatus.PlayerID, and returns 0 for a null
	/// target or one with neither component.
	/// </summary>
	public virtual int FindID( Transform target )
	{
		if(target == null)	return 0;
		
		int id = 0;
		
		_tps = target.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
		if(_tps == null)
		{
			_tms = target.GetComponent(typeof(MonsterStatus)) as MonsterStatus;
			if(_tms != null)
				id = _tms.PlayerID;
		}
		else
			id = _tps.instanceID;
		
		return id;
	}
	
	public virtual void stunself()
	{
		stun = true;
		agent.enabled = false;
		
		if(anim_["stun"])
		{
			// Layer 3 lets the stun clip play over lower-layer clips; huiself drops it back to -2.
			anim_["stun"].layer = 3;
			SendMessage("SyncAnimation","stun");
		}
	}
	
	public virtual void huiself()
	{
		stun = false;
		agent.enabled = true;
		
		if(anim_["stun"])
		{
			SendMessage("StopAnimation","stun");
			anim_["stun"].layer = -2;
		}
	}
	
	/// <summary>
	/// Freezing always stops navigation; ice also sets animation speed to 0 through synanispeed.
	/// </summary>
	public virtual void bingself(bool ice)
	{
		bing = true;
		agent.enabled = false;
		if(ice)
			SendMessage("synanispeed",0);
	}
	
	public virtual void huaself()
	{
		bing = false;
		agent.enabled = true;
		SendMessage("synanispeed",1);
	}
	
	/// <summary>
	/// Encodes position in hundredths and yaw in tenths, truncated toward zero by the cast.
	/// Example: (1.234, 0, -5.678) with yaw 90 gives [123, 0, -567, 900].
	/// </summary>
	public virtual void Findway( Vector3 targetPosition )
	{
		sendSyns[0] = (int)(targetPosition.x*100);
		sendSyns[1] = (int)(targetPosition.y*100);
		sendSyns[2] = (int)(targetPosition.z*100);
		sendSyns[3] = (int)(transform.eulerAngles.y*10);
		
		SendMessage("SynMonsterMovement",sendSyns);
	}
	
	/// <summary>
	/// Same encoding as Findway, but FloorToInt rounds negatives down: -5.678 becomes -568 here and
	/// -567 in Findway.
	/// </summary>
	public virtual string GetFindWayString( Vector3 targetPosition )
	{
		return
		string.Empty + Mathf.FloorToInt(targetPosition.x*100) + "," + Mathf.FloorToInt(targetPosition.y*100) + "," + Mathf.FloorToInt(targetPosition.z*100)
			+ "," + Mathf.FloorToInt(transform.eulerAngles.y*10);
	}
	
	private string[] buffer;
	
	public virtual int[] GetFindWayIntArray( string Buffer )
	{
		// Expects at least four comma-separated fields; fewer makes the indexing below throw.
		buffer = Buffer.Split(",".ToCharArray());
		
		sendSyns[0] = UnityBuiltins.parseInt(buffer[0]);
		sendSyns[1] = UnityBuiltins.parseInt(buffer[1]);
		sendSyns[2] = UnityBuiltins.parseInt(buffer[2]);
		sendSyns[3] = UnityBuiltins.parseInt(buffer[3]);
		
		return sendSyns;
	}
	
	/// <summary>
	/// info[0] is the hatred ID of the killed target.
	/// </summary>
	public virtual void Kills(int[] info)
	{
		Status.removeHatred(info[0]);
		
		targetp = null;
		OnTargetDead();
	}
	
	/// <summary>
	/// Any hit cancels a pause and restores an 18-unit attack range before the reaction coroutine
	/// starts.
	/// </summary>
	public virtual void Behit( Transform target )
	{
		Pauseat = false;
		attackRange = 18;
		StartCoroutine_Auto( Behita( target.tag ) );
	}
	
	private Vector3 _relative;
	
	private float _angle;
	
	private float _maxRotation;
	
	private float _clampedAngle;
	
	public virtual IEnumerator Behita( string targettag )
	{
		// On Map200, a level-1 monster below 40% health starts the scripted death sequence instead
		// of reacting.
		if(	Application.loadedLevelName == "Map200"
			&& Status.getMonsterLevel() == 1
			&& !(UnityBuiltins.parseInt(Status.Health) >= UnityBuiltins.parseInt(Status.Maxhealth) * 0.4f)	)
		{
			StartCoroutine_Auto(BossWasDie());
			yield break;
		}
		
		// A neutral monster turns hostile and from then on hunts whatever tag hit it.
		if(CompareTag("Neutral"))
			tag = "Enemy";
		
		Enemytag = targettag;
		
		// Only one reaction window at a time: 0.1 s for monster levels below 3 and 0.2 s
		// otherwise.
		if(!beattack)
		{
			beattack = true;
			if(Status.getMonsterLevel() < 3)
				yield return new WaitForSeconds(0.1f);
			else
				yield return new WaitForSeconds(0.2f);
			beattack = false;
		}
	}
	
	/// <summary>
	/// Turns by at most rotateSpeed * deltaTime but returns the full signed bearing before turning.
	/// Example: 200 degrees per second at 60 fps turns about 3.3 degrees toward a target 90 degrees
	/// right and returns 90.
	/// </summary>
	public virtual float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	{
		_relative = transform.InverseTransformPoint( targetPos );
		_angle = Mathf.Atan2( _relative.x,_relative.z ) * Mathf.Rad2Deg;
		_maxRotation = rotateSpeed * Time.deltaTime;
		_clampedAngle = Mathf.Clamp( _angle, -(_maxRotation), _maxRotation );
		transform.Rotate( 0, _clampedAngle, 0 );
		
		return _angle;
	}
	
	private GameObject[] gos;
	
	private GameObject closest;
	
	private float distance;
	
	private Transform FindClosestEnemy()
	{
		gos = GameObject.FindGameObjectsWithTag( Enemytag );
		distance = Mathf.Infinity;
		closest= null;
		foreach(GameObject go in gos)
		{
			Vector3 diff = go.transform.position - transform.position;
			// Squared distance keeps the ordering without a square root. With no tagged objects
			// the result is null.
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance)
			{
				closest = go;
				distance = curDistance;
			}
		}
		return closest != null ? closest.transform : null;
	}
	
	private TalkControl TC;
	
	/// <summary>
	/// Scripted ending: attacks paused, tag set to Neutral, a looping clip, a talk after 2 s if the
	/// main character is alive, then the explosion 11 s later.
	/// </summary>
	public virtual IEnumerator BossWasDie()
	{
		PauseAttack(true);
		Status.Unableattack = 100;
		
		// As Neutral, the monster hunts objects tagged "ground" on later scans.
		tag = "Neutral";
		AllManage.UICLStatic.ObjDontControl.enabled = true;
		
		anim_["baozhashuo"].wrapMode = WrapMode.Loop;
		SendMessage("SyncAnimation","baozhashuo");
		
		yield return new WaitForSeconds(2);
		
		PlayerStatus playerS = null;
		if(playerS == null && PlayerStatus.MainCharacter)
			playerS = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
		
		if((playerS != null ) && !playerS.dead)
		{
			if(!TC)
				TC = FindObjectOfType(typeof(TalkControl)) as TalkControl;
			
			TC.LevelID = 5;
			TC.step = 0;
			TC.ShowTalkAsStep(gameObject,"bossb");
		}
		
		yield return new WaitForSeconds(11);
		
		StartCoroutine_Auto(BossBoom());
	}
	
	public virtual IEnumerator BossBoom()
	{
		SendMessage("SyncAnimation","baozha");
		
		StartCoroutine_Auto(Mskill.Skill(4));
		
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine_Auto(Mskill.Skill(4));
		
		yield return new WaitForSeconds(2);
		
		// Sends "Miaosha" to every collider tagged Player within 200 units, then "Burn" to this
		// object.
		Collider[] colliders = Physics.OverlapSphere(transform.position, 200);
		foreach( Collider hit in colliders )
		{
			if(hit.CompareTag("Player"))
				hit.SendMessage("Miaosha",SendMessageOptions.DontRequireReceiver);
		}
		
		SendMessage("Burn");
	}
	
	/// <summary>
	/// Yellow is melee reach, red is attack range and blue is alert range.
	/// </summary>
	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(punchPosition),punchRadius);
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, attackRange);
		
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere (transform.position, alertRange);
	}
	
	public void Main()
	{
	}
}
