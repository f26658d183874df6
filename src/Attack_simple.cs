/*
 * Runs a character's combo attacks, dodge roll and mount toggle from joystick or keyboard input.
 * Update picks a combo step and starts the DidPunch coroutine, which asks the server to use skill
 * 100 plus the step when this character is local. DidPunch then plays the animation and waits
 * fractions of the clip scaled by attack speed. It then either spawns a networked projectile or
 * sends ApplyDamage to the target, and through Allattack to nearby tagged objects. The busy flag
 * blocks new attacks until DidPunch ends, and ResponsePunch replays a step from a received
 * payload. FixedUpdate spends the lunge and roll distances that other methods set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Attack_simple : MonoBehaviour
{
	/// <summary>
	/// When true, DidPunch damages only the current target and skips the Allattack splash; only
	/// weapon 0 sets it.
	/// </summary>
	private bool Single;

	public MeleeWeaponTrail leftSwipe;

	public MeleeWeaponTrail rightSwipe;

	public ComboAttack[] CAttack0;

	public ComboAttack[] CAttack1;

	public ComboAttack[] CAttack2;

	/// <summary>
	/// Active combo set, one of CAttack0 to CAttack2; every step index passed to DidPunch must lie
	/// inside it.
	/// </summary>
	private ComboAttack[] CAttack;

	private int damage;

	private Damagestype Damagetype;

	/// <summary>
	/// Multiplies damage to give the third value of each ApplyDamage array.
	/// </summary>
	private int Hatred = 1;

	/// <summary>
	/// Recovery wait after a hit, divided by attack speed, before busy clears.
	/// </summary>
	private float punchHitTime = 0.4f;

	private Vector3 punchPosition;

	private int punchRadius = 4;

	private PlayerRobot Playrobot;

	private int hn;

	/// <summary>
	/// Whole seconds of the last attack start; a combo continues only before ht plus 2.
	/// </summary>
	private int ht = -1;

	/// <summary>
	/// Enforces a 0.2 s minimum gap between attack starts.
	/// </summary>
	private float hittime;

	private bool busy;

	private Vector3 move = Vector3.zero;

	private PhotonView photonView;

	private CharacterController controller;

	private ThirdPersonController playerController;

	private ActiveSkill actv;

	private PlayerStatus Status;

	private string Enemytag = "Enemy";

	private GameObject cc;

	private Transform cameraTransform;

	/// <summary>
	/// Height and center read in Awake so actroll can restore them after shrinking the controller.
	/// </summary>
	private float controllerhigh = 2f;

	private Vector3 controllery = Vector3.zero;

	private bool wipe;

	public Vector3 responseTargetp;

	/// <summary>
	/// A nonzero value stops DidPunch from retargeting to qiuai.objs.
	/// </summary>
	public int responseInstanceID;

	private PlayerStatus targetPS;

	private MonsterStatus targetMS;

	public Transform tagetp;

	/// <summary>
	/// Remaining lunge and roll distances spent in FixedUpdate; they start negative so nothing
	/// moves.
	/// </summary>
	private float qian = -0.1f;

	private float rolldis = -0.1f;

	public virtual void Awake()
	{
		Playrobot = (PlayerRobot)GetComponent(typeof(PlayerRobot));
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		playerController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		actv = (ActiveSkill)GetComponent(typeof(ActiveSkill));
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		Damagetype = Damagestype.PhysicalSharps;
		CAttack = CAttack0;
		controllerhigh = controller.height;
		controllery = controller.center;
	}

	public virtual void Start()
	{
		if (Status.ProID == 1)
		{
			Hatred = 2;
		}
		cameraTransform = Camera.main.transform;
	}

	/// <summary>
	/// Values other than 0 and 1, negatives included, select CAttack2. Hatred changes only in the
	/// ProID branches, so otherwise it keeps its earlier value.
	/// </summary>
	[RPC]
	public virtual void ChangeWeapon(int i)
	{
		float num = 0.8f;
		if (i == 0)
		{
			CAttack = CAttack0;
			Single = true;
			wipe = false;
			Damagetype = Damagestype.PhysicalBlunt;
			punchHitTime = 0.2f;
		}
		else if (i == 1)
		{
			CAttack = CAttack1;
			punchHitTime = 0.1f;
			Single = false;
			wipe = true;
			Damagetype = Damagestype.PhysicalSharps;
			if (Status.ProID == 1)
			{
				Hatred = 5;
			}
			else if (Status.ProID == 3)
			{
				punchHitTime = 0.4f;
				Damagetype = Damagestype.FireDamage;
				wipe = false;
			}
		}
		else
		{
			CAttack = CAttack2;
			punchHitTime = 0.3f;
			Single = false;
			wipe = true;
			Damagetype = Damagestype.PhysicalSharps;
			if (Status.ProID == 2)
			{
				Damagetype = Damagestype.PhysicalBlunt;
				Hatred = (int)num;
				wipe = false;
			}
			else if (Status.ProID == 3)
			{
				punchHitTime = 0.4f;
				Damagetype = Damagestype.PoisonDamage;
				wipe = false;
			}
		}
	}

	public virtual void Update()
	{
		if (UIControl.mapType != MapType.zhucheng && !Status.dead && Status.isMine && playerController.isControllable && !busy && !(hittime + 0.2f >= Time.time) && (bool)alljoy.attackButton)
		{
			Status.ridemod = false;
			busy = true;

			// A jump attack uses step 0. Otherwise the step advances within the window and wraps
			// to 1, so with four steps the sequence is 1, 2, 3, 1. Because ht is truncated, an
			// attack at 10.7 s leaves until 12.0 s, only 1.3 s.
			if (playerController.IsJumping())
			{
				hn = 0;
			}
			else if (hn < CAttack.Length - 1 && !(Time.time >= (float)(ht + 2)))
			{
				hn++;
			}
			else
			{
				hn = 1;
			}
			StartCoroutine(DidPunch(hn));
			hittime = Time.time;
			ht = (int)Time.time;
		}
		// rolldis 8 is consumed in FixedUpdate at 30 units per second. Skills stay blocked until
		// timeout clears actv.busy after 0.5 s.
		if (!Status.dead && Status.isMine && playerController.isControllable && (alljoy.rollButton || Input.GetKeyDown(KeyCode.U)))
		{
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_roll, string.Empty);
			StartCoroutine(actroll());
			Status.ridemod = false;
			actv.busy = true;
			rolldis = 8f;
			alljoy.rollButton = false;
			StartCoroutine(timeout());
		}
		if (!Status.dead && Status.isMine && playerController.isControllable && (alljoy.rideButton || Input.GetKeyDown(KeyCode.R)))
		{
			if (!Status.ridemod)
			{
				// The payload is the ride level minus one and the ride map, joined by a semicolon.
				ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_RideOn, (Status.rideLevel - 1).ToString() + ";" + Status.rideMap);
				photonView.RPC("rideOn", new object[] { Status.rideLevel - 1, Status.rideMap });
			}
			else
			{
				ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_RideOff, string.Empty);
				SendMessage("rideOff", SendMessageOptions.DontRequireReceiver);
			}
			alljoy.rideButton = false;
			SendMessage("InitlastAnimation", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual IEnumerator timeout()
	{
		yield return new WaitForSeconds(0.5f);
		actv.busy = false;
	}

	/// <summary>
	/// Shrinks the controller to height 1, centered at 0.5, for one second, then restores the
	/// values cached in Awake.
	/// </summary>
	public virtual IEnumerator actroll()
	{
		Status.rollmod = true;
		controller.center = new Vector3(0f, 0.5f, 0f);
		controller.height = 1f;
		SendMessage("PlayEffect", 162, SendMessageOptions.DontRequireReceiver);
		SendMessage("PlayAnimat", "roll", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1f);
		Status.rollmod = false;
		controller.center = controllery;
		controller.height = controllerhigh;
	}

	/// <summary>
	/// Same shrink and restore as actroll, but it sends no sync and sets no roll distance.
	/// </summary>
	public virtual IEnumerator ReturnRoll()
	{
		Status.rollmod = true;
		controller.center = new Vector3(0f, 0.5f, 0f);
		controller.height = 1f;
		SendMessage("PlayEffect", 162, SendMessageOptions.DontRequireReceiver);
		SendMessage("PlayAnimat", "roll", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1f);
		Status.rollmod = false;
		controller.center = controllery;
		controller.height = controllerhigh;
	}

	public virtual void ResponsePunch(object[] objs)
	{
		if (objs == null || objs.Length < 4)
		{
			return;
		}
		int h = (int)objs[1];
		// objs[1] carries the skill id that DidPunch sends as 100 plus the step, so 102 replays
		// step 2. Unboxing throws if an element is not the expected type.
		int index = h - 100;
		if (CAttack == null || index < 0 || index >= CAttack.Length)
		{
			return;
		}
		responseTargetp = (Vector3)objs[2];
		responseInstanceID = (int)objs[3];
		StartCoroutine(DidPunch(index));
	}

	/// <summary>
	/// Each early exit clears busy, because Update set it before starting this coroutine.
	/// </summary>
	public virtual IEnumerator DidPunch(int h)
	{
		if (PhotonNetwork.room == null)
		{
			busy = false;
			yield break;
		}
		if (PlayerUtil.isMine(Status.instanceID))
		{
			if ((bool)tagetp)
			{
				targetPS = (PlayerStatus)tagetp.gameObject.GetComponent(typeof(PlayerStatus));
				if ((bool)targetPS)
				{
					// The aim point lies 2.5 units up and 40 forward. The target id is a player
					// instanceID, a monster PlayerID, or 0 with no target.
					ServerRequest.requestUseSkill(1, 100 + h, base.transform.position + base.transform.up * 2.5f + base.transform.forward * 40f, targetPS.instanceID);
				}
				else
				{
					targetMS = (MonsterStatus)tagetp.gameObject.GetComponent(typeof(MonsterStatus));
					if ((bool)targetMS)
					{
						ServerRequest.requestUseSkill(1, 100 + h, base.transform.position + base.transform.up * 2.5f + base.transform.forward * 40f, targetMS.PlayerID);
					}
				}
			}
			else
			{
				ServerRequest.requestUseSkill(1, 100 + h, base.transform.position + base.transform.up * 2.5f + base.transform.forward * 40f, 0);
			}
		}
		SendMessage("DaDuan", SendMessageOptions.DontRequireReceiver);
		// An Enemy-tagged attacker hits Player-tagged objects instead.
		if (base.CompareTag("Enemy"))
		{
			Enemytag = "Player";
		}
		int temptype = 0;
		// Damage is MaxATK times HitPoint times ClientParms4 over 100, then cut by up to 20%. For
		// example, 100, 1.5 and 100 give 150, ending between 120 and 150.
		damage = (int)((float)UnityBuiltins.parseInt(Status.MaxATK) * CAttack[h].HitPoint * BtnGameManager.dicClientParms["ClientParms4"] * 0.01f);
		damage = (int)((float)damage - UnityEngine.Random.Range(0f, (float)damage * 0.2f));
		// The integer Random.Range excludes 10000, so Crit is out of 10000; Crit 500 crits on 501
		// of 10000 rolls. temptype 6 later shifts the damage type.
		if (UnityEngine.Random.Range(0, 10000) <= UnityBuiltins.parseInt(Status.Crit))
		{
			damage *= 2;
			temptype = 6;
			// Range(1,4) yields 1 to 3, so the sound plays one time in three.
			if (UnityEngine.Random.Range(1, 4) > 2)
			{
				SendMessage("PlaySelfAudio", 5, SendMessageOptions.DontRequireReceiver);
			}
		}
		SendMessage("PlayAnimat", CAttack[h].animation.name, SendMessageOptions.DontRequireReceiver);
		if (CAttack[h].EffectID != 0)
		{
			SendMessage("PlayEffect", CAttack[h].EffectID, SendMessageOptions.DontRequireReceiver);
		}
		// Step 0 hits a lower, wider sphere; other steps lunge through qianjing and slow movement
		// until recovery ends.
		if (h == 0)
		{
			punchPosition = new Vector3(0f, -1f, 1f);
			punchRadius = 5;
			SendMessage("PlaySelfAudio", 6, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			punchPosition = new Vector3(0f, 1f, 1.5f);
			punchRadius = 4;
			qianjing(h);
			playerController.Buffspeed = 0.01f;
		}
		// The two waits are 20% and then 30% of the clip over attack speed, so the hit lands at
		// half the scaled clip. A 1 s clip at speed 2 hits after 0.25 s.
		yield return new WaitForSeconds(CAttack[h].animation.length * 0.2f / (float)Status.Attackspeed);
		if (PhotonNetwork.room == null)
		{
			busy = false;
			yield break;
		}
		if (Status.ProID == 1 && Status.weaponType == PlayerWeaponType.weapon2 && h == 3)
		{
			// This radius stays 7 for the melee check later in this same call.
			punchRadius = 7;
			Allattack(base.transform.TransformPoint(punchPosition), temptype, h, null);
		}
		yield return new WaitForSeconds(CAttack[h].animation.length * 0.3f / (float)Status.Attackspeed);
		if (PhotonNetwork.room == null)
		{
			busy = false;
			yield break;
		}
		PlayAudio(h);
		if (Status.isMine && (bool)qiuai.objs && (qiuai.objs.CompareTag("Enemy") || qiuai.objs.CompareTag("Neutral")) && responseInstanceID == 0)
		{
			Enemytag = qiuai.objs.tag;
			tagetp = qiuai.objs;
		}
		else if (!Status.isMine && (bool)Playrobot && (bool)Playrobot.targetp)
		{
			tagetp = Playrobot.targetp;
		}
		// The owner aims the projectile directly. Remote copies resolve responseInstanceID through
		// the main character, then AOI objects, then monsters.
		if (CAttack[h].fxobject != null)
		{
			cc = PhotonNetwork.Instantiate(CAttack[h].fxobject.name, base.transform.position + base.transform.up * 2f + base.transform.forward * 3f, base.transform.rotation, 0);
			Physics.IgnoreCollision(cc.collider, base.collider);
			Bulletobject Bullet = (Bulletobject)cc.GetComponent(typeof(Bulletobject));
			if (PlayerUtil.isMine(Status.instanceID))
			{
				Bullet.target = tagetp;
				Bullet.targetp = base.transform.position + base.transform.up * 2.5f + base.transform.forward * 40f;
			}
			else
			{
				GameObject targetObject = null;
				if (responseInstanceID == PlayerUtil.myID)
				{
					targetObject = PlayerStatus.MainCharacter.gameObject;
				}
				else
				{
					targetObject = ObjectAccessor.getAOIObject(responseInstanceID);
				}
				if (targetObject == null)
				{
					targetObject = MonsterHandler.GetInstance().FindMonsterByMonsterID(responseInstanceID);
				}
				if (targetObject != null)
				{
					Bullet.target = targetObject.transform;
					Bullet.targetID = responseInstanceID;
				}
				Bullet.targetp = responseTargetp;
			}
			Bullet.PlayerID = Status.instanceID;
			// Adding temptype shifts the enum value by 6 on a crit.
			Bullet.Damagetype = (int)(Damagetype + temptype);
			Bullet.attackerLV = UnityBuiltins.parseInt(Status.Level);
			Bullet.damage = damage;
			Bullet.Enemytag = Enemytag;
			Bullet.fxtype = CAttack[h].fxtype;
			Bullet.Status = Status;
		}
		else
		{
			Vector3 pos = base.transform.TransformPoint(punchPosition);
			// The target must carry a hostile tag and lie within punchRadius of the punch point,
			// measured from one unit above its position.
			if ((bool)tagetp && (tagetp.tag == "Enemy" || tagetp.tag == "Neutral" || tagetp.tag == Enemytag) && Vector3.Distance(tagetp.position + new Vector3(0f, 1f, 0f), pos) < (float)punchRadius && (PlayerUtil.isMine(Status.instanceID) || !Status.isMine))
			{
				int[] setArray = new int[5]
				{
					Status.instanceID,
					damage,
					Hatred * damage,
					(int)(Damagetype + temptype),
					UnityBuiltins.parseInt(Status.Level)
				};
				if ((bool)tagetp && CAttack[h].fxtype != fxType.Non)
				{
					tagetp.SendMessage("ApplyBuff", FxArray(CAttack[h].fxtype), SendMessageOptions.DontRequireReceiver);
				}
				tagetp.SendMessage("ApplyDamage", setArray, SendMessageOptions.DontRequireReceiver);
				if (Status.ProID == 1)
				{
					Status.AddMana(2);
				}
			}
			if (!Single)
			{
				Allattack(pos, temptype, h, tagetp);
			}
		}
		// After recovery, speed is restored and busy cleared, allowing the next Update attack.
		yield return new WaitForSeconds(punchHitTime / (float)Status.Attackspeed);
		playerController.Buffspeed = 1f;
		Status.Hide = false;
		busy = false;
	}

	/// <summary>
	/// Every object tagged Enemytag except tichu within punchRadius, measured two units above it,
	/// takes 60% damage. Only the owner applies it, so 150 becomes 90.
	/// </summary>
	public virtual void Allattack(Vector3 pos, int temptype, int h, Transform tichu)
	{
		GameObject[] enemy = GameObject.FindGameObjectsWithTag(Enemytag);
		GameObject[] array = enemy;
		int[] setArray;
		foreach (GameObject enemyObject in array)
		{
			if (enemyObject.transform != tichu && !(Vector3.Distance(enemyObject.transform.position + new Vector3(0f, 2f, 0f), pos) >= (float)punchRadius) && PlayerUtil.isMine(Status.instanceID))
			{
				setArray = new int[5]
				{
					Status.instanceID,
					(int)((float)damage * 0.6f),
					(int)((float)Hatred * (float)damage * 0.6f),
					(int)(Damagetype + temptype),
					UnityBuiltins.parseInt(Status.Level)
				};
				if ((bool)enemyObject && CAttack[h].fxtype != fxType.Non)
				{
					enemyObject.SendMessage("ApplyBuff", FxArray(CAttack[h].fxtype), SendMessageOptions.DontRequireReceiver);
				}
				enemyObject.SendMessage("ApplyDamage", setArray, SendMessageOptions.DontRequireReceiver);
				if (Status.ProID == 1 && Status.weaponType == PlayerWeaponType.weapon2)
				{
					Status.AddMana(1);
				}
			}
		}
	}

	/// <summary>
	/// The lunge is the distance to the target minus 6, capped at the step's qianjin. A target 10
	/// away with qianjin 3 gives 3, and one 5 away gives -1, so no lunge. With no target, qian
	/// keeps its leftover value.
	/// </summary>
	private void qianjing(int i)
	{
		if ((bool)tagetp)
		{
			qian = Vector3.Distance(tagetp.position, base.transform.position) - 6f;
		}
		if (!(qian < (float)CAttack[i].qianjin))
		{
			qian = CAttack[i].qianjin;
		}
	}

	/// <summary>
	/// The lunge takes priority over the roll. Movement is scaled by Movespeed but the remaining
	/// distance is not, so the distance actually travelled is qian times Movespeed.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (qian > 0f)
		{
			move = base.transform.TransformDirection(0f, 0f, 1f) * 20f * Time.deltaTime * playerController.Movespeed;
			controller.Move(move);
			qian -= 20f * Time.deltaTime;
		}
		else if (rolldis > 0f)
		{
			// The 0.01 makes zero stick input produce camera-forward. Zeroing y after normalizing
			// shortens the step when the camera is pitched.
			Vector3 forward = cameraTransform.TransformDirection(alljoy.h, 0f, alljoy.v + 0.01f).normalized;
			forward.y = 0f;
			move = forward * 30f * Time.deltaTime * playerController.Movespeed;
			controller.Move(move);
			rolldis -= 30f * Time.deltaTime;
		}
	}

	/// <summary>
	/// Draws the sphere of the most recent punch point and radius.
	/// </summary>
	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(base.transform.TransformPoint(punchPosition), punchRadius);
	}

	public virtual void showswipe(bool b)
	{
		if ((bool)leftSwipe)
		{
			leftSwipe.Emit = b;
		}
		if ((bool)rightSwipe)
		{
			rightSwipe.Emit = b;
		}
	}

	public virtual void PlayAudio(int h)
	{
		if ((bool)CAttack[h].impact)
		{
			base.audio.PlayOneShot(CAttack[h].impact, 0.8f);
		}
	}

	/// <summary>
	/// Returns the attacker id followed by three values chosen by type; other types leave those
	/// three at zero.
	/// </summary>
	public virtual int[] FxArray(fxType Type)
	{
		int[] result = new int[4];
		result[0] = Status.instanceID;
		if (Type == fxType.Jitui)
		{
			result[1] = 4;
			result[2] = 3;
			result[3] = 1;
		}
		else if (Type == fxType.Jifei)
		{
			result[1] = 5;
			result[2] = 8;
			result[3] = 1;
		}
		else if (Type == fxType.Jidao)
		{
			result[1] = 6;
			result[2] = 8;
			result[3] = 3;
		}
		else if (Type == fxType.Slow)
		{
			result[1] = 10;
			result[2] = 50;
			result[3] = 2;
		}
		return result;
	}

	public virtual void resetSkill()
	{
		// -2 lets the 0.2 s gap in Update pass at once.
		hittime = -2f;
		busy = false;
	}

	/// <summary>
	/// Dismounts only while riding, syncing the server first.
	/// </summary>
	public virtual void BreakRide()
	{
		if (Status.ridemod)
		{
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_RideOff, string.Empty);
			SendMessage("rideOff", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void StopMove()
	{
		controller.Move(Vector3.zero);
	}

	public virtual bool GetBusy()
	{
		return busy;
	}
}
