/*
 * Keeps one monster's or summoned pet's combat state, turns local hits into damage reports, and
 * runs the death sequence. SetMonsterStatus derives level, scale, health, attack, defense, resist
 * and mana from an attribute array, the player count and client tuning values. A local hit enters
 * ApplyDamage_, which rolls absorb, dodge and deflect, computes the reduced damage and sends it to
 * MonsterServerRequest as a comma string. OnAcceptDamage takes a health value plus a string in
 * that same layout, plays the other clients' effects, raises mana and hatred, and starts Die when
 * health reaches zero. Die, Burn, Changecolor and StartBTmode are coroutines that share the
 * material m_Mat, the dead flag and the tag. Awake must run first because it allocates the hatred
 * arrays and fetches the material and controller.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MonsterStatus : MonoBehaviour
{
	/// <summary>
	/// Its integer value, read through getMonsterLevel, enters the health, attack, defense and
	/// resist formulas. Values below 3 also unlock rage mode and the slow-time effect on death.
	/// </summary>
	public MonsterLEVEL monsterLevel;

	[SerializeField]
	public MonsterType monsterType;

	[SerializeField]
	public int monsterMapID;

	/// <summary>
	/// Network id of this monster, copied from MNetView.MonsterID in Start and AcceptSummon.
	/// FindWithID matches monsters against it, and hatred calls to InRoom are keyed by it.
	/// </summary>
	public int PlayerID;

	[SerializeField]
	public string Name = "Pet";

	[SerializeField]
	public int Level = 1;

	[SerializeField]
	public int ProID = 1;

	[SerializeField]
	public int ATK = 20;

	[SerializeField]
	public float Attackspeed = 1f;

	[SerializeField]
	public int Defense;

	[SerializeField]
	public int Resist;

	/// <summary>
	/// Health and Maxhealth are kept as decimal strings and parsed with parseInt wherever they are
	/// compared. OnAcceptDamage overwrites Health with the first element it receives.
	/// </summary>
	[SerializeField]
	public string Health = "0";

	[SerializeField]
	public string Maxhealth = "200";

	[SerializeField]
	public int Mana;

	[SerializeField]
	public int MaxMana;

	/// <summary>
	/// Seconds a summoned pet lives; zero means Start never schedules the timed removal.
	/// </summary>
	[SerializeField]
	public int Pettime;

	[SerializeField]
	public int skillCD = 10;

	[SerializeField]
	public Texture[] expTexture;

	[SerializeField]
	public AudioClip beginSound;

	[SerializeField]
	public AudioClip attackSound;

	[SerializeField]
	public AudioClip hitSound;

	[SerializeField]
	public AudioClip deadSound;

	[SerializeField]
	public AudioClip BossVoice;

	/// <summary>
	/// When above zero and no pickup is dropped, Die plays effect 121 plus this value and destroys
	/// the object at once instead of burning it.
	/// </summary>
	public int CanBreak;

	/// <summary>
	/// Set by Die and Die2. ApplyDamage_ ignores hits once it is true, and FindWithID skips objects
	/// that have it set.
	/// </summary>
	public bool dead;

	private Transform target;

	/// <summary>
	/// Attacker position in this monster's local space. A negative z means the attacker stands
	/// behind it, which enables the back-hit roll in ApplyDamage_.
	/// </summary>
	private Vector3 relativePlayerPosition = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Unit vector from the last attacker to this monster, returned by hitDirection when the
	/// attacker can no longer be found.
	/// </summary>
	private Vector3 targetDirection = new Vector3(0f, 0f, -1f);

	/// <summary>
	/// Parallel arrays of up to five attacker ids and their accumulated hatred; slot i of one
	/// belongs to slot i of the other.
	/// </summary>
	private int[] pnumbers;

	private int[] hatreds;

	/// <summary>
	/// Tag searched when resolving attacker ids. Awake sets it from this object's own tag, and hits
	/// later overwrite it with the attacker's tag.
	/// </summary>
	private string Enemytag = "Player";

	private int damageT;

	private Material m_Mat;

	private MonsterNetView MNetView;

	/// <summary>
	/// Start switches this to PVPBoss or WorldBoss, which reroutes damage handling in
	/// OnAcceptDamage.
	/// </summary>
	private E_MonsterType CurrentMonsterType = E_MonsterType.Normal;

	/// <summary>
	/// Absorb counter: Awake sets 100, and Canattack drops it to 0 after 1.5 seconds. Each hit
	/// first decrements it, so any hit that leaves it at zero or above is absorbed.
	/// </summary>
	public int Unableattack = 100;

	private int playernum;

	/// <summary>
	/// Health multiplier chosen per monsterLevel in SetMonsterStatus and then scaled by player
	/// count. Die also passes its final value to nearby players as the first experience value.
	/// </summary>
	private int addhealth = 100;

	private CharacterController Character;

	private int pnumber;

	private int damage;

	private int Hatred;

	private int Damagetype;

	private int attackerLV = 1;

	private BattlefieldCityItem BattleItem;

	/// <summary>
	/// Comma-separated hit report of eight fields: attacker id, hatred, damage type, back-hit flag,
	/// damage, a 0..99 roll, a 0..2 roll and the enemy tag. OnAcceptDamage parses the same layout.
	/// </summary>
	public string _DamageStr = string.Empty;

	/// <summary>
	/// Damage is computed in long, so damage times a factor of up to 10000 does not overflow int
	/// before the division.
	/// </summary>
	private long useDam1 = 0L;

	private long useDam2 = 0L;

	private long useDam = 0L;

	public string[] Acc_DamageStr;

	/// <summary>
	/// Copied from DungeonControl.level in Start and passed as the strength cost when the monster
	/// is killed.
	/// </summary>
	private float temppower = 1f;

	public bool showtask;

	public MainTask task;

	public MainTaskWork mtw;

	private MonsterSpawn MonsterSp;

	public GameObject MonsterPrd = null;

	/// <summary>
	/// Die destroys or burns the object only while this is false.
	/// </summary>
	private bool Canrespawn;

	private Color tcolor;

	private float tpower;

	/// <summary>
	/// Guards Changecolor, so overlapping hits do not start a second rim flash that would save the
	/// flashed color as the original.
	/// </summary>
	private bool cbusy;

	public bool BTMode;

	/// <summary>
	/// Cleared while rage mode runs and for 15 seconds after, so StartBTmode cannot restart before
	/// then.
	/// </summary>
	private bool cooldown = true;

	/// <summary>
	/// Selects the strength of the next rage mode, 0, 1 or 2, and cycles after each run.
	/// </summary>
	public int modetime;

	/// <summary>
	/// Scratch references reused by FindWithID and hitDirection.
	/// </summary>
	private MonsterStatus _tMS;

	private PlayerStatus _tPS;

	private Transform _target;

	/// <summary>
	/// Adds BattlefieldCityItem for the two named boss prefixes, sets Enemytag from the object's
	/// own tag, and allocates the five-slot hatred arrays that cleanHatreda in Start writes into.
	/// </summary>
	public virtual void Awake()
	{
		// The first five characters of the object name identify the monster kind throughout this
		// class.
		if (Application.loadedLevelName == "Map911" && base.gameObject.name.Substring(0, 5) == "57100")
		{
			base.gameObject.AddComponent(typeof(BattlefieldCityItem));
		}
		if (Application.loadedLevelName == "Map912" && base.gameObject.name.Substring(0, 5) == "58500")
		{
			base.gameObject.AddComponent(typeof(BattlefieldCityItem));
		}
		Unableattack = 100;
		// Neutral objects target players, like enemies do; objects with any other tag keep the
		// default Player.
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
			Enemytag = "Player";
		}
		pnumbers = new int[5];
		hatreds = new int[5];
		Character = (CharacterController)base.GetComponent(typeof(CharacterController));
		SkinnedMeshRenderer skinnedMeshRenderer = (SkinnedMeshRenderer)base.GetComponentInChildren(typeof(SkinnedMeshRenderer));
		// The material instance is cached for the rim, texture and dissolve effects.
		// renderer.material returns a per-object copy, so changes affect only this monster.
		m_Mat = skinnedMeshRenderer.renderer.material;
	}

	/// <summary>
	/// Sets up a summoned object: adds a MonsterNetView if needed, assigns the id parsed from SData
	/// only when none is set yet, and registers it with MonsterHandler. It then copies the
	/// summoner's tag, so the summon shares the summoner's side in every tag check, and lets
	/// MonsterAI refresh its enemy tag.
	/// </summary>
	public virtual void AcceptSummon(string SData)
	{
		MNetView = (MonsterNetView)base.gameObject.GetComponent(typeof(MonsterNetView));
		if (MNetView == null)
		{
			MNetView = (MonsterNetView)base.gameObject.AddComponent(typeof(MonsterNetView));
		}
		if (MNetView != null && MNetView.MonsterID == 0)
		{
			MNetView.MonsterID = UnityBuiltins.parseInt(SData);
			MonsterHandler.GetInstance().RegisterNewSkull(MNetView);
		}
		PlayerID = MNetView.MonsterID;
		GameObject gameObject = ObjectFinder.FindTargetGameObject(MNetView.SummonerID);
		if (gameObject != null)
		{
			base.tag = gameObject.tag;
		}
		MonsterAI monsterAI = (MonsterAI)base.GetComponent(typeof(MonsterAI));
		if (monsterAI != null)
		{
			monsterAI.setenemytag();
		}
	}

	public virtual System.Collections.IEnumerator Start()
	{
		MNetView = (MonsterNetView)GetComponent(typeof(MonsterNetView));
		// In maps of type zhucheng the monster is destroyed; Unity removes it at the end of the
		// frame.
		if (UIControl.mapType == MapType.zhucheng)
		{
			Destroy(gameObject);
		}
		PlayerID = MNetView.MonsterID;
		// Starts the 1.5 second absorb window handled by Canattack.
		StartCoroutine_Auto(Canattack());
		cleanHatreda();
		temppower = DungeonControl.level;
		yield return new WaitForSeconds(1f);
		// A pet with Pettime removes itself Pettime - 2 seconds after spawn (1 second plus Pettime
		// - 3); for example, Pettime 20 gives 18 seconds. Only the client that owns it, by the
		// Skillobject PlayerID, plays Die2 and asks the server to remove it.
		if (Pettime != 0)
		{
			yield return new WaitForSeconds(Pettime - 3);
			if (PlayerUtil.isMine(((Skillobject)GetComponent(typeof(Skillobject))).PlayerID))
			{
				StartCoroutine_Auto(Die2());
				MonsterServerRequest.SkullRemove(((MonsterNetView)GetComponent(typeof(MonsterNetView))).MonsterID);
			}
		}
		// Boss kinds are set only after the waits above, so until then hits are handled as a
		// normal monster's.
		if (Application.loadedLevelName == "Map411"
			&& (gameObject.name.Substring(0, 5) == "56700" || gameObject.name.Substring(0, 5) == "56800"))
		{
			CurrentMonsterType = E_MonsterType.PVPBoss;
			yield break;
		}
		else if (Application.loadedLevelName == "Map911" && gameObject.name.Substring(0, 5) == "57100")
		{
			CurrentMonsterType = E_MonsterType.WorldBoss;
		}
		else if (Application.loadedLevelName == "Map912" && gameObject.name.Substring(0, 5) == "58500")
		{
			CurrentMonsterType = E_MonsterType.WorldBoss;
		}
	}

	/// <summary>
	/// att holds monsterLevel, monsterType, texture id and a level offset, in that order. Level is
	/// DungeonControl.level + att[3] - 2, clamped to at least 1; for example, dungeon level 10 and
	/// offset 3 give 11.
	/// </summary>
	public virtual void SetMonsterStatus(int[] att, string name, int _PlayerNum, int RandLevel)
	{
		monsterLevel = (MonsterLEVEL)att[0];
		monsterType = (MonsterType)att[1];
		monsterMapID = att[2];
		Name = name;
		// Scale uses the current y for all three axes, so each multiplier also makes the object
		// uniformly scaled.
		float y = base.transform.localScale.y;
		Level = DungeonControl.level + att[3] - 2;
		if (Level < 1)
		{
			Level = 1;
		}
		playernum = _PlayerNum;
		float num = 1f;
		switch (monsterLevel)
		{
		// Value 0 has no named case here and gets the largest scale and health factor.
		case 0:
			base.transform.localScale = new Vector3(y * 2f, y * 2f, y * 2f);
			addhealth = 4000;
			break;
		case MonsterLEVEL.BIGBOSS:
			base.transform.localScale = new Vector3(y * 1.8f, y * 1.8f, y * 1.8f);
			addhealth = 2500;
			if (Application.loadedLevelName == "Map200")
			{
				addhealth = 1200;
			}
			break;
		case MonsterLEVEL.BOSS:
			base.transform.localScale = new Vector3(y * 1.6f, y * 1.6f, y * 1.6f);
			// For a BOSS at Level 10 the factor is 700 + 150 = 850; above 40 it is a flat 1800.
			if (Level <= 20)
			{
				addhealth = 700 + Level * 15;
			}
			else if (Level <= 30)
			{
				addhealth = 1200;
			}
			else if (Level <= 40)
			{
				addhealth = 1500;
			}
			else
			{
				addhealth = 1800;
			}
			if (Application.loadedLevelName == "Map200")
			{
				addhealth = 800;
			}
			break;
		case MonsterLEVEL.Elite:
			base.transform.localScale = new Vector3(y * 1.3f, y * 1.3f, y * 1.3f);
			addhealth = 200;
			break;
		case MonsterLEVEL.Monster:
			if (Level <= 20)
			{
				addhealth = 100;
			}
			else if (Level <= 30)
			{
				addhealth = 120;
			}
			else if (Level <= 40)
			{
				addhealth = 130;
			}
			else
			{
				addhealth = 150;
			}
			if (Application.loadedLevelName == "Map200")
			{
				addhealth = 80;
			}
			break;
		case MonsterLEVEL.PET:
			base.transform.localScale = new Vector3(y * 0.8f, y * 0.8f, y * 0.8f);
			addhealth = 60;
			break;
		}
		// Sets the attack multiplier num by level tier; levels above 80 match no branch and keep
		// 1.
		if (Level <= 12)
		{
			num = 1f;
		}
		else if (Level <= 25)
		{
			num = 1.4f;
		}
		else if (Level <= 40)
		{
			num = 1.8f;
		}
		else if (Level <= 60)
		{
			num = 2.2f;
		}
		else if (Level <= 80)
		{
			num = 2.5f;
		}
		if (Application.loadedLevelName == "Map200")
		{
			num = 1f;
		}
		// The health factor is scaled by player count times ClientParms3 percent; for example,
		// addhealth 100, 3 players and ClientParms3 100 give 300.
		addhealth = (int)((float)addhealth * ((float)_PlayerNum * BtnGameManager.dicClientParms["ClientParms3"] * 0.01f));
		// The attack multiplier gains 0.2 per player over a base of 0.6 and is scaled by
		// ClientParms1 percent; for example, 3 players and 100 multiply num by 1.2.
		num *= ((float)_PlayerNum * 0.2f + 0.6f) * BtnGameManager.dicClientParms["ClientParms1"] * 0.01f;
		// Map level 5 quadruples health and doubles attack.
		if (DungeonControl.NowMapLevel == 5)
		{
			addhealth *= 4;
			num *= 2f;
		}
		int num2 = 100;
		// Value 0 shares the strong stats. With L as the monsterLevel integer, each kind's health
		// is addhealth times a level formula over 100. For example, strong at Level 10, addhealth
		// 100 and L 4 gives 100 * (3480 - 2000 + 50) * 0.01 = 1530.
		switch (monsterType)
		{
		case 0:
		case MonsterType.strong:
			num2 = (int)(addhealth * (Level * 348 - Level * getMonsterLevel() * 50 + 50) * 0.01f);
			ATK = (int)(num * ((float)Level * 18f - (float)(getMonsterLevel() * Level) * 3f + (float)RandLevel * (float)Level * 0.1f + 4f) + 6f);
			// Defense and Resist fall as L rises; for example, strong defense with L 4 is 2400,
			// which ApplyDamage_ reads as parts of 10000.
			Defense = 1200 * (6 - getMonsterLevel());
			Resist = 300 * (6 - getMonsterLevel());
			MaxMana = 100;
			Mana = 30;
			skillCD = 6;
			ProID = 1;
			break;
		case MonsterType.rogue:
			num2 = (int)(addhealth * (Level * 308 - Level * getMonsterLevel() * 45 + 20) * 0.01f);
			ATK = (int)(num * ((float)Level * 24f + 2f - (float)(getMonsterLevel() * Level) * 4f + (float)RandLevel * (float)Level * 0.1f + 8f) + 12f);
			Defense = 200 * (6 - getMonsterLevel());
			Resist = 500 * (6 - getMonsterLevel());
			MaxMana = 100;
			Mana = 0;
			skillCD = 6;
			// Rogues start with no mana and regain 10 every 2 seconds, after a 1 second delay,
			// through Retriemana.
			InvokeRepeating("Retriemana", 1f, 2f);
			ProID = 2;
			break;
		case MonsterType.magic:
			num2 = (int)(addhealth * (Level * 282 - Level * getMonsterLevel() * 45 + 20) * 0.01f);
			ATK = (int)(num * ((float)Level * 23f + 2f - (float)(getMonsterLevel() * Level) * 4f + (float)RandLevel * (float)Level * 0.1f + 4f) + 8f);
			Defense = 200 * (6 - getMonsterLevel());
			Resist = 1200 * (6 - getMonsterLevel());
			// Mages start with full mana and regain 10 every 5 seconds; for example, Level 10 and
			// L 2 give a max mana of 2020 - 70 = 1950.
			MaxMana = Level * 202 - getMonsterLevel() * 35;
			Mana = MaxMana;
			skillCD = 8;
			InvokeRepeating("Retriemana", 1f, 5f);
			ProID = 3;
			break;
		}
		// Texture and rim power are applied before the name checks below, so even the kinds that
		// return early get them.
		ChangeTexture(monsterMapID);
		if (getMonsterLevel() < 3)
		{
			m_Mat.SetFloat("_RimPower", 1f);
		}

		// Objects with prefix 50200 keep their current health, which SkullMaxHp sets instead;
		// prefixes 56700 and 56800 get a fixed 200000.
		if (base.gameObject.name.Length > 5 && base.gameObject.name.Substring(0, 5) == "50200")
		{
			return;
		}
		else if (base.gameObject.name.Length > 5 && (base.gameObject.name.Substring(0, 5) == "56700" || base.gameObject.name.Substring(0, 5) == "56800"))
		{
			Maxhealth = "200000";
			Health = Maxhealth;
			return;
		}
		Maxhealth = num2.ToString();
		Health = Maxhealth;
	}

	/// <summary>
	/// Only objects with prefix 50200 accept a given maximum, and Health is reset to full with it.
	/// </summary>
	public virtual void SkullMaxHp(int hp)
	{
		if (base.gameObject.name.Length > 5 && base.gameObject.name.Substring(0, 5) == "50200")
		{
			Maxhealth = hp.ToString();
			Health = Maxhealth;
		}
	}

	/// <summary>
	/// Called repeatedly through InvokeRepeating set up in SetMonsterStatus; addmana clamps the
	/// gain.
	/// </summary>
	public virtual void Retriemana()
	{
		addmana(10);
	}

	public virtual int getMonsterLevel()
	{
		return (int)monsterLevel;
	}

	/// <summary>
	/// Ends the spawn absorb window by zeroing the counter; the next hit then takes it to -1 and is
	/// processed.
	/// </summary>
	public virtual System.Collections.IEnumerator Canattack()
	{
		yield return new WaitForSeconds(1.5f);
		Unableattack = 0;
	}

	/// <summary>
	/// Entry point for local hits. info holds attacker id, damage, hatred, damage type and attacker
	/// level.
	/// </summary>
	public virtual void ApplyDamage(int[] info)
	{
		ApplyDamage_(info);
	}

	public virtual void ApplyDamage_(int[] info)
	{
		// Dead monsters ignore hits entirely.
		if (dead)
		{
			return;
		}
		// During the absorb window the counter is still at or above zero after decrementing, so
		// the hit only shows a floating text.
		Unableattack--;
		if (Unableattack >= 0)
		{
			AllResources.FontpoolStatic.SpawnEffect(11, base.transform, "吸收!", Character.height * 0.5f);
			return;
		}
		
		pnumber = info[0];
		damage = info[1];
		Hatred = info[2];
		Damagetype = info[3];
		attackerLV = info[4];
		// Every processed hit has a 5 percent miss chance: types 0 and 6 dodge, all others
		// deflect, each with its own floating text.
		if (Damagetype == 0 || Damagetype == 6)
		{
			int num = UnityEngine.Random.Range(0, 100);
			if (num < 5)
			{
				AllResources.FontpoolStatic.SpawnEffect(10, base.transform, "闪避!", Character.height);
				return;
			}
		}
		if (Damagetype != 0 && Damagetype != 6)
		{
			int num = UnityEngine.Random.Range(0, 100);
			if (num < 5)
			{
				AllResources.FontpoolStatic.SpawnEffect(9, base.transform, "偏斜!", Character.height);
				return;
			}
		}
		// Only the attacker's own client sends the hit reaction messages here; OnAcceptDamage does
		// the same for the other clients.
		target = FindWithID(pnumber, Enemytag);
		if ((bool)target)
		{
			relativePlayerPosition = base.transform.InverseTransformPoint(target.position);
			targetDirection = base.transform.position - target.position;
			targetDirection = targetDirection.normalized;
			if (PlayerUtil.IsLocalObject(pnumber))
			{
				SendMessage("Behit", target, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("Hit", base.transform, SendMessageOptions.DontRequireReceiver);
			}
		}
		int t = 0;
		// Types 0, 1, 6 and 7 are reduced by Defense, and all other types by Resist; both are read
		// as parts of 10000.
		if (Damagetype == 0 || Damagetype == 6 || Damagetype == 1 || Damagetype == 7)
		{
			if (PlayerUtil.IsLocalObject(pnumber))
			{
				if (Damagetype == 0 || Damagetype == 6)
				{
					SendMessage("PlayEffect", 2);
				}
				else
				{
					SendMessage("PlayEffect", 3);
				}
			}
			// From behind, 30 percent of hits use a tenth of Defense and set t to 1, which
			// OnAcceptDamage turns into an ApplyBuff.
			if (relativePlayerPosition.z < 0 && UnityEngine.Random.Range(0, 100) < 30)
			{
				useDam1 = damage;
				useDam2 = Defense;
				// For example, damage 1000 and Defense 2400 give 1000 * 9760 / 10000 = 976 here,
				// against 760 in the normal branch.
				useDam = (long)(useDam1 * (10000 - useDam2 * 0.1f));
				damageT = (int)(useDam / 10000L);
				t = 1;
			}
			else
			{
				useDam1 = damage;
				useDam2 = Defense;
				// Integer form: 1000 * (10000 - 2400) / 10000 = 760.
				useDam = useDam1 * (10000 - useDam2);
				damageT = (int)(useDam / 10000L);
				t = 0;
			}
		}
		else
		{
			if (PlayerUtil.IsLocalObject(pnumber))
			{
				SendMessage("PlayEffect", 120);
			}
			useDam1 = damage;
			useDam2 = Resist;
			useDam = useDam1 * (10000 - useDam2);
			damageT = (int)(useDam / 10000L);
		}
		// Types above 5 are shown as critical, with a separate text and the hit sound.
		if (PlayerUtil.IsLocalObject(pnumber))
		{
			SendMessage("PlayEffect", 0);
			if (Damagetype > 5)
			{
				AllResources.FontpoolStatic.SpawnEffect(12, base.transform, "暴击!", Character.height);
				AllResources.FontpoolStatic.SpawnEffect(4, base.transform, "-" + damageT, Character.height);
				PlayAudio(3);
			}
			else
			{
				AllResources.FontpoolStatic.SpawnEffect(0, base.transform, "-" + (damageT), Character.height);
			}
			// Changecolor also decides whether rage mode starts, so a hit during a running flash
			// skips that check.
			if (!cbusy)
			{
				StartCoroutine_Auto(Changecolor());
			}
			hitanimation();
		}
		// PVP bosses report damage to the battlefield by team and send zeros for the damage and
		// roll fields. OnAcceptDamage never reads those fields for PVP bosses.
		if (Application.loadedLevelName == "Map411" && (gameObject.name.Substring(0, 5) == "56700" || gameObject.name.Substring(0, 5) == "56800"))
		{
			if (BattleItem == null)
			{
				BattleItem = (BattlefieldCityItem)GetComponent(typeof(BattlefieldCityItem));
			}
			InRoom.GetInRoomInstantiate().BattlefieldHitBoss(BattleItem.myTeam, damageT);
			_DamageStr = string.Empty;
			_DamageStr = _DamageStr + pnumber;
			_DamageStr += ",";
			_DamageStr = _DamageStr + Hatred;
			_DamageStr += ",";
			_DamageStr = _DamageStr + Damagetype;
			_DamageStr += ",";
			_DamageStr = _DamageStr + t;
			_DamageStr += ",";
			_DamageStr = _DamageStr + 0;
			_DamageStr += ",";
			_DamageStr = _DamageStr + 0;
			_DamageStr += ",";
			_DamageStr = _DamageStr + 0;
			_DamageStr += ",";
			_DamageStr += Enemytag;
			InRoom.GetInRoomInstantiate().MonsterHateList(PlayerID, pnumber, Hatred);
			MonsterServerRequest.MonsterDamaged(MNetView.MonsterID, damageT, _DamageStr);
			return;
		}
		// World bosses report to the activity and apply hatred and the back-hit buff locally
		// instead of sending a damage report.
		if (Application.loadedLevelName == "Map911" && gameObject.name.Substring(0, 5) == "57100")
		{
			InRoom.GetInRoomInstantiate().ActivityHitBoss(damageT);
			WorldBossAcceptDamage(pnumber, Hatred, Damagetype, t);
		}
		else if (Application.loadedLevelName == "Map912" && gameObject.name.Substring(0, 5) == "58500")
		{
			InRoom.GetInRoomInstantiate().ActivityHitBoss(damageT);
			WorldBossAcceptDamage(pnumber, Hatred, Damagetype, t);
		}
		else
		{
			_DamageStr = string.Empty;
			_DamageStr = _DamageStr + pnumber;
			_DamageStr += ",";
			_DamageStr = _DamageStr + Hatred;
			_DamageStr += ",";
			_DamageStr = _DamageStr + Damagetype;
			_DamageStr += ",";
			_DamageStr = _DamageStr + t;
			_DamageStr += ",";
			_DamageStr = _DamageStr + damageT;
			_DamageStr += ",";
			// The two rolls travel with the report so OnAcceptDamage can pass them to Die: a first
			// roll above 50 drops a pickup, and the second roll is passed to SpawnPickup.
			_DamageStr = _DamageStr + UnityEngine.Random.Range(0, 100);
			_DamageStr += ",";
			_DamageStr = _DamageStr + UnityEngine.Random.Range(0, 3);
			_DamageStr += ",";
			_DamageStr += Enemytag;
			MonsterServerRequest.MonsterDamaged(MNetView.MonsterID, damageT, _DamageStr);
		}
	}

	/// <summary>
	/// Applies a damage result: DamageData[0] becomes Health, and DamageData[1] is a report in the
	/// _DamageStr layout. An empty report only updates health, and world bosses ignore the call
	/// altogether.
	/// </summary>
	public virtual void OnAcceptDamage(string[] DamageData)
	{
		if (CurrentMonsterType == E_MonsterType.WorldBoss)
		{
			return;
		}
		Health = DamageData[0];
		if (DamageData[1] == string.Empty)
		{
			return;
		}
		Acc_DamageStr = DamageData[1].Split(",".ToCharArray());
		int result = UnityBuiltins.parseInt(Acc_DamageStr[0]);
		int result2 = UnityBuiltins.parseInt(Acc_DamageStr[1]);
		int result3 = UnityBuiltins.parseInt(Acc_DamageStr[2]);
		int result4 = UnityBuiltins.parseInt(Acc_DamageStr[3]);
		// The damage field is parsed as a float and truncated.
		int num = (int)UnityBuiltins.parseFloat(Acc_DamageStr[4]);
		int result5 = UnityBuiltins.parseInt(Acc_DamageStr[5]);
		int result6 = UnityBuiltins.parseInt(Acc_DamageStr[6]);
		string text = Acc_DamageStr[7];
		// PVP bosses only record hatred and the buff; they skip the effects, mana and death check
		// below.
		if (CurrentMonsterType == E_MonsterType.PVPBoss)
		{
			PVPBossAcceptDamage(result, result2, result3, result4);
			return;
		}
		// Uses the tag sent in the report, so attackers of either side are found; Enemytag then
		// follows the attacker's tag.
		target = FindWithID(result, text);
		if ((bool)target)
		{
			targetDirection = base.transform.position - target.position;
			targetDirection = targetDirection.normalized;
			SaveHatred(result, result2);
			// Effects and reactions play only on clients that did not make the hit, because the
			// attacker's client already showed them in ApplyDamage_.
			if (!PlayerUtil.IsLocalObject(result))
			{
				SendMessage("Behit", target, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("Hit", base.transform, SendMessageOptions.DontRequireReceiver);
			}
			Enemytag = target.tag;
		}
		switch (result3)
		{
			case 0:
			case 1:
			case 6:
			case 7:
				if (!PlayerUtil.IsLocalObject(result))
				{
					if (result3 == 0 || result3 == 6)
					{
						SendMessage("PlayEffect", 2);
					}
					else
					{
						SendMessage("PlayEffect", 3);
					}
				}
				// A back hit, flagged in field 3, applies a buff that carries the attacker id.
				if (result4 == 1)
				{
					int[] info = new int[4] { result, 10, 50, 4 };
					SendMessage("ApplyBuff", info, SendMessageOptions.DontRequireReceiver);
				}
				break;
			default:
				if (!PlayerUtil.IsLocalObject(result))
				{
					SendMessage("PlayEffect", 120);
				}
				break;
		}
		if (!PlayerUtil.IsLocalObject(result))
		{
			SendMessage("PlayEffect", 0);
			if (result3 > 5)
			{
				AllResources.FontpoolStatic.SpawnEffect(12, base.transform, "暴击!", Character.height);
				AllResources.FontpoolStatic.SpawnEffect(4, base.transform, "-" + num, Character.height);
			}
			else
			{
				AllResources.FontpoolStatic.SpawnEffect(0, base.transform, "-" + num, Character.height);
			}
			if (!cbusy)
			{
				StartCoroutine_Auto(Changecolor());
			}
			hitanimation();
			if (UnityEngine.Random.Range(0, 10) < 5)
			{
				SendMessage("PlayAudio", 3);
			}
		}
		// Strong monsters gain mana equal to the percent of max health lost plus 1, using integer
		// division; for example, 300 damage on 1500 max gives 21.
		if (monsterType == MonsterType.strong)
		{
			addmana(num * 100 / UnityBuiltins.parseInt(Maxhealth) + 1);
		}
		// The dead flag stops a second death when later reports arrive; Die sets it.
		if (!dead && UnityBuiltins.parseInt(Health) <= 0)
		{
			if ((bool)target)
			{
				// The killer receives this monster's id, its level, ProID + 3 and 5 - L.
				int[] array = new int[4] { PlayerID, Level, ProID + 3, 5 - getMonsterLevel() };
				target.SendMessage("Kills", array, SendMessageOptions.DontRequireReceiver);
                // Kpower is a one-shot static flag. The first kill that sees it set clears it and,
                // outside Map200, arena maps and Map721, charges strength using temppower.
                if (DungeonControl.Kpower 
                    && Application.loadedLevelName != "Map200"
                        )
				{
					DungeonControl.Kpower = false;
                    if (UIControl.mapType != MapType.jingjichang
                        && Application.loadedLevelName != "Map721")//非竞技场
                    {
						if (DungeonControl.NowMapLevel == 5)
						{
							// At map level 5, strength is charged only when the sixth character of
							// the level name is 1.
							if (Application.loadedLevelName.Length > 5 && Application.loadedLevelName.Substring(5, 1) == "1")
							{
								InRoom.GetInRoomInstantiate().Coststrength(yuan.YuanPhoton.CostPowerType.KillSabac, (int)temppower, 0, string.Empty);//减体力值
							}
						}
						else
						{
							InRoom.GetInRoomInstantiate().Coststrength(yuan.YuanPhoton.CostPowerType.KillNormalMonster, (int)temppower, 0, string.Empty);//减体力值		
						}
                    }
				}
			}
			// result5 and result6 are the two rolls carried in the report.
			StartCoroutine_Auto(Die(result5, result6));
			UIFindCamera.MonsterDie = true;
		}

	}

	/// <summary>
	/// Hit handling for world bosses: records hatred, follows the attacker's tag, plays type
	/// effects for clients that did not make the hit, and applies the back-hit buff. Unlike
	/// OnAcceptDamage, it has no health or death step.
	/// </summary>
	public virtual void WorldBossAcceptDamage(int _pnumber, int _Hatred, int _Damagetype, int IsRand30)
	{
		target = FindWithID(_pnumber, Enemytag);
		if ((bool)target)
		{
			targetDirection = base.transform.position - target.position;
			targetDirection = targetDirection.normalized;
			SaveHatred(_pnumber, _Hatred);
			Enemytag = target.tag;
		}
		switch (_Damagetype)
		{
			case 0:
			case 1:
			case 6:
			case 7:
				if (!PlayerUtil.IsLocalObject(_pnumber))
				{
					if (_Damagetype == 0 || _Damagetype == 6)
					{
						SendMessage("PlayEffect", 2);
					}
					else
					{
						SendMessage("PlayEffect", 3);
					}
				}
				if (IsRand30 == 1)
				{
					int[] info = new int[4] { _pnumber, 10, 50, 4 };
					SendMessage("ApplyBuff", info, SendMessageOptions.DontRequireReceiver);
				}
				break;
		}
	}

	/// <summary>
	/// Same steps as WorldBossAcceptDamage, called from OnAcceptDamage for PVP bosses after Health
	/// has been updated.
	/// </summary>
	public virtual void PVPBossAcceptDamage(int _pnumber, int _Hatred, int _Damagetype, int IsRand30)
	{
		target = FindWithID(_pnumber, Enemytag);
		if ((bool)target)
		{
			targetDirection = base.transform.position - target.position;
			targetDirection = targetDirection.normalized;
			SaveHatred(_pnumber, _Hatred);
			Enemytag = target.tag;
		}
		switch (_Damagetype)
		{
			case 0:
			case 1:
			case 6:
			case 7:
				if (!PlayerUtil.IsLocalObject(_pnumber))
				{
					if (_Damagetype == 0 || _Damagetype == 6)
					{
						SendMessage("PlayEffect", 2);
					}
					else
					{
						SendMessage("PlayEffect", 3);
					}
				}
				if (IsRand30 == 1)
				{
					int[] info = new int[4] { _pnumber, 10, 50, 4 };
					SendMessage("ApplyBuff", info, SendMessageOptions.DontRequireReceiver);
				}
				break;
		}
	}

	/// <summary>
	/// RewardData[0] is the pickup roll, and RewardData[1] is the reward value passed to Die.
	/// </summary>
	public virtual void OnAcceptDeath(int[] RewardData)
	{
		StartCoroutine_Auto(Die(RewardData[0], RewardData[1]));
	}

	/// <summary>
	/// Sends the four experience values to every Player-tagged collider within 30 units, so nearby
	/// players get credit whoever made the kill.
	/// </summary>
	public virtual void SendExp(int int1, int int2, int int3, int int4)
	{
		Collider[] array = Physics.OverlapSphere(base.transform.position, 30f);
		int[] array2 = new int[4] { int1, int2, int3, int4 };
		Collider[] array3 = array;
		foreach (Collider collider in array3)
		{
			if (collider.CompareTag("Player"))
			{
				collider.SendMessage("AddExperienceF", array2, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Links this monster to a task; Die reports the kill to mtw when it is set.
	/// </summary>
	public virtual void SetTask(GameValue g)
	{
		showtask = true;
		task = g.task;
		mtw = g.mtw;
	}

	public virtual void isShowTask()
	{
		showtask = true;
	}

	/// <summary>
	/// Enables MonsterAI, disables the NavMeshAgent and remembers the spawner, which Die notifies
	/// through TBC.
	/// </summary>
	public virtual void InitOnSpawn(MonsterSpawn _monsterSpawn)
	{
		((MonsterAI)GetComponent(typeof(MonsterAI))).enabled = true;
		((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).enabled = false;
		MonsterSp = _monsterSpawn;
	}

	public virtual void SetMonsterPrd(GameObject prd)
	{
		MonsterPrd = prd;
	}

	/// <summary>
	/// Death sequence: experience (except on Map200), task and spawner notifications, effects,
	/// sound and animation, an optional pickup, then removal. The tag becomes Ground, so FindWithID
	/// and other tag searches stop treating the object as a combatant.
	/// </summary>
	public virtual System.Collections.IEnumerator Die(int rtt, int RewardRand)
	{
		if (Application.loadedLevelName != "Map200")
			SendExp(addhealth, Level, getMonsterLevel(), playernum);
		BTMode = false;
		if ((bool)mtw)
		{
			mtw.TaskInfoValue(task, TaskValueType.monster);
		}
		if ((bool)MonsterSp)
		{
			MonsterSp.TBC(base.transform);
		}
		if (MonsterPrd != null)
		{
			MonsterPrd.SendMessage("MonsterDie", SendMessageOptions.DontRequireReceiver);
		}
		// dead is set after the notifications and before the effects.
		dead = true;
		Health = "0";
		SendMessage("PlayEffect", 107);
		SendMessage("PlayEffect", 121);
		SendMessage("PlayEffect", 1);
		PlayAudio(4);
		((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).enabled = false;
		if (qiuai.objs == base.transform)
		{
			qiuai.objs = null;
		}
		animation.Play("die", PlayMode.StopAll);
		// Slow time plays only for monsterLevel values below 3.
		if (getMonsterLevel() < 3)
		{
			AllResources.ar.Playtimeslow();
		}
		// rtt comes from a 0..99 roll, so values 51 to 99, about 49 percent, drop a pickup.
		if (rtt > 50)
		{
			AllResources.PickpoolStatic.SpawnPickup(RewardRand, base.transform);
		}
		if (PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter.tag == Enemytag)
		{
			PlayerStatus.MainCharacter.SendMessage("MonsterDie", SendMessageOptions.DontRequireReceiver);
		}
		// Pets also tell the server to remove them.
		if (GetComponent(typeof(PetNetInit)) != null)
		{
			MonsterServerRequest.SkullRemove(((MonsterNetView)GetComponent(typeof(MonsterNetView))).MonsterID);
		}
		base.tag = "Ground";

		if (!Canrespawn && (bool)base.gameObject)
		{
			// Breakable objects that dropped nothing vanish at once after effect 121 + CanBreak.
			// Everything else lies for 3 seconds, then dissolves in Burn.
			if (CanBreak > 0 && rtt <= 50)
			{
				SendMessage("PlayEffect", 121 + CanBreak);
				try
				{
					UnityEngine.Object.Destroy(base.gameObject);
				}
				catch (Exception)
				{
				}
			}
			else
			{
				yield return new WaitForSeconds(3f);
				StartCoroutine_Auto(Burn());
			}
		}
	}

	/// <summary>
	/// Quiet death for expired pets: no experience, rewards or notifications, only the death sound
	/// and animation, then destruction after 3 seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator Die2()
	{
		dead = true;
		base.tag = "Ground";
		PlayAudio(4);
		((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).enabled = false;
		if (qiuai.objs == base.transform)
		{
			qiuai.objs = null;
		}
		animation.Play("die", PlayMode.StopAll);
		yield return new WaitForSeconds(3f);
		try
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Swaps in a dissolve shader and raises _Amount from 0 to just past 1 over about one second of
	/// frames, then destroys the object.
	/// </summary>
	public virtual System.Collections.IEnumerator Burn()
	{
		m_Mat.shader = Shader.Find("Dissolve/Dissolve_TexturCoords");
		m_Mat.SetColor("_DissColor", new Color(1f, 0.2f, 0f, 1f));
		m_Mat.SetTexture("_DissolveSrc", AllManage.NoisemapStatic);
		float m_fTime = 0f;
		SendMessage("PlayEffect", 164);
		while (m_fTime <= 1f)
		{
			m_Mat.SetFloat("_Amount", m_fTime);
			m_fTime += Time.deltaTime;
			yield return null;
		}
		try
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Flashes the rim color for two frames and restores the saved values, then checks the
	/// conditions for entering rage mode.
	/// </summary>
	public virtual System.Collections.IEnumerator Changecolor()
	{
		if (cbusy)
		{
			yield break;
		}
		cbusy = true;
		if ((bool)m_Mat.HasProperty("_RimColor"))
		{
			tcolor = m_Mat.GetColor("_RimColor");
			tpower = m_Mat.GetFloat("_RimPower");
			m_Mat.SetColor("_RimColor", new Color(0.3f, 0.7f, 1f, 1f));
			m_Mat.SetFloat("_RimPower", 3f);
			yield return null;
			yield return null;
			m_Mat.SetColor("_RimColor", tcolor);
			m_Mat.SetFloat("_RimPower", tpower);
		}
		cbusy = false;
		// Rage mode needs Level 10 or more, monsterLevel below 3, the monster alive, health at or
		// under half of max, and cooldown set. For example, 700 of 1500 qualifies and 800 does
		// not.
		if (Level >= 10 && getMonsterLevel() < 3 && !dead && !((float)UnityBuiltins.parseInt(Health) > (float)UnityBuiltins.parseInt(Maxhealth) * 0.5f) && cooldown)
		{
			StartCoroutine_Auto(StartBTmode());
		}
	}

	/// <summary>
	/// Rage mode raises ATK by 20, 40 or 50 percent, depending on modetime, for 15 seconds and
	/// pulses the rim. It then restores ATK and starts a further 15 second cooldown; for example,
	/// ATK 200 in mode 1 becomes 280.
	/// </summary>
	public virtual System.Collections.IEnumerator StartBTmode()
	{
		Color tempcolor = default(Color);
		// This local hides the field of the same name, so the strength cost stored in the field is
		// untouched.
		float temppower = default(float);
		BTMode = true;
		cooldown = false;
		float m_fTime = 15f;
		float ttint = 0f;
		PlayAudio(5);
		if ((bool)m_Mat.HasProperty("_RimColor"))
		{
			tempcolor = m_Mat.GetColor("_RimColor");
			temppower = m_Mat.GetFloat("_RimPower");
		}
		// ATK is restored from this copy, so any ATK change made while the mode runs is discarded
		// at its end.
		int tempATK = ATK;
		switch (modetime)
		{
			case 0:
				AllManage.tsStatic.Show("info755");
				m_Mat.SetColor("_RimColor", new Color(0.3f, 0.7f, 1f, 1f));
				ATK = (int)((float)tempATK + (float)tempATK * 0.2f);
				break;
			case 1:
				AllManage.tsStatic.Show("info756");
				m_Mat.SetColor("_RimColor", new Color(1f, 0.4f, 0f, 1f));
				ATK = (int)((float)tempATK + (float)tempATK * 0.4f);
				break;
			case 2:
				AllManage.tsStatic.Show("info757");
				m_Mat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
				ATK = (int)((float)tempATK + (float)tempATK * 0.5f);
				break;
		}
		SendMessage("PlayEffect", 165);
		while (m_fTime >= 0f)
		{
			// ttint is the middle of the current whole second, so rim power swings between 0.5 and
			// 1.5 once per second.
			ttint = (float)UnityBuiltins.parseInt(Time.time) + 0.5f;
			m_Mat.SetFloat("_RimPower", Mathf.Abs(Time.time - ttint) * 2f + 0.5f);
			m_fTime -= Time.deltaTime;
			yield return null;
		}
		BTMode = false;
		if ((bool)m_Mat.HasProperty("_RimColor"))
		{
			m_Mat.SetColor("_RimColor", tempcolor);
			m_Mat.SetFloat("_RimPower", temppower);
		}
		ATK = tempATK;
		// Cycles 0, 1, 2, then back to 0.
		modetime++;
		if (modetime > 2)
		{
			modetime = 0;
		}
		yield return new WaitForSeconds(15f);
		cooldown = true;
	}

	/// <summary>
	/// Clamps mana to 0..MaxMana; for example, 95 + 10 with a max of 100 gives 100.
	/// </summary>
	public virtual void addmana(int P)
	{
		Mana += P;
		if (Mana >= MaxMana)
		{
			Mana = MaxMana;
		}
		else if (Mana < 0)
		{
			Mana = 0;
		}
	}

	/// <summary>
	/// Returns the first object with the given tag whose PlayerStatus instanceID, or failing that
	/// its MonsterStatus PlayerID, equals i and which is not dead. Returns null if there is none.
	/// </summary>
	public virtual Transform FindWithID(int i, string tag)
	{
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag(tag);
		for (int j = 0; j < array.Length; j++)
		{
			GameObject gameObject = array[j];
			int num = -2;
			_tPS = (PlayerStatus)gameObject.GetComponent(typeof(PlayerStatus));
			if (_tPS != null)
			{
				num = _tPS.instanceID;
				if (num == i && !_tPS.dead)
				{
					return gameObject.transform;
				}
			}
			else
			{
				_tMS = (MonsterStatus)gameObject.GetComponent(typeof(MonsterStatus));
				if (_tMS != null)
				{
					num = _tMS.PlayerID;
					if (num == i && !_tMS.dead)
					{
						return gameObject.transform;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Picks the attacker with the highest positive hatred, with the earliest slot winning ties.
	/// With no positive hatred it looks up id -999.
	/// </summary>
	public virtual Transform FindHatestEnemy(string Enemytag)
	{
		int num = 0;
		int num2 = -999;
		for (int i = 0; i < 5; i++)
		{
			if (hatreds[i] > num)
			{
				num = hatreds[i];
				num2 = pnumbers[i];
			}
		}
		return FindWithID(num2, Enemytag);
	}

	public virtual void saveHatred(int[] info)
	{
		SaveHatred(info[0], info[2]);
	}

	/// <summary>
	/// Reports to the room, then updates the local table: the first empty slot takes a new
	/// attacker, and a matching id accumulates. When all five slots hold other attackers, the hit
	/// is not stored locally.
	/// </summary>
	public virtual void SaveHatred(int pnumber, int Hatred)
	{
		InRoom.GetInRoomInstantiate().MonsterHateList(PlayerID, pnumber, Hatred);
		for (int i = 0; i < 5; i++)
		{
			if (hatreds[i] == 0)
			{
				pnumbers[i] = pnumber;
				hatreds[i] = Hatred;
				break;
			}
			if (pnumbers[i] == pnumber)
			{
				hatreds[i] = hatreds[i] + Hatred;
				break;
			}
		}
	}

	public virtual void hitanimation()
	{
		animation.Blend("hit", 0.6f, 0.01f);
	}

	public virtual void EnemyDead(int instanceID)
	{
		removeHatred(instanceID);
		MonsterAI monsterAI = (MonsterAI)GetComponent(typeof(MonsterAI));
		monsterAI.OnTargetDead();
	}

	public virtual void removeHatred(int pnumber)
	{
		removeHatreda(pnumber);
	}

	/// <summary>
	/// Removal is only reported to the room; the local arrays are not changed here.
	/// </summary>
	public virtual void removeHatreda(int pnumber)
	{
		InRoom.GetInRoomInstantiate().RemoveMosterHate(PlayerID, pnumber);
	}

	/// <summary>
	/// objs holds two parallel arrays of ids and hatred values as strings. Each is coerced to
	/// string[] with Boo's RuntimeServices when it arrives as another type, and the local arrays
	/// are rebuilt at that length.
	/// </summary>
	public virtual void ServerRemoveHatreda(object[] objs)
	{
		string[] array = null;
		string[] array2 = null;
		object obj = objs[0];
		if (!(obj is string[]))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string[]));
		}
		array = (string[])obj;
		object obj2 = objs[1];
		if (!(obj2 is string[]))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string[]));
		}
		array2 = (string[])obj2;
		pnumbers = new int[array.Length];
		hatreds = new int[array2.Length];
		for (int i = 0; i < array.Length; i++)
		{
			pnumbers[i] = UnityBuiltins.parseInt(array[i]);
			hatreds[i] = UnityBuiltins.parseInt(array2[i]);
		}
	}

	/// <summary>
	/// Resets the five slots to id -999 and hatred 0, the empty state SaveHatred looks for.
	/// </summary>
	public virtual void cleanHatreda()
	{
		InRoom.GetInRoomInstantiate().ClearMonsterHate(PlayerID);
		for (int i = 0; i < 5; i++)
		{
			pnumbers[i] = -999;
			hatreds[i] = 0;
		}
	}

	/// <summary>
	/// Direction from the attacker to this monster, or the last stored direction if the attacker is
	/// not found.
	/// </summary>
	public virtual Vector3 hitDirection(int AttackerID)
	{
		_target = FindWithID(AttackerID, Enemytag);
		if (_target != null)
		{
			return (base.transform.position - _target.position).normalized;
		}
		return targetDirection;
	}

	/// <summary>
	/// Spawns pooled effect i at this transform.
	/// </summary>
	[RPC]
	public virtual void PlayEffect(int i)
	{
		AllResources.EffectGamepoolStatic.SpawnEffect(i, base.transform);
	}

	/// <summary>
	/// Sound ids: 1 begin, 2 attack, 3 hit, 4 death, 5 boss voice; a missing clip is skipped.
	/// </summary>
	[RPC]
	public virtual void PlayAudio(int i)
	{
		switch (i)
		{
			case 1:
				if ((bool)beginSound)
				{
					base.audio.PlayOneShot(beginSound);
				}
				break;
			case 2:
				if ((bool)attackSound)
				{
					base.audio.PlayOneShot(attackSound);
				}
				break;
			case 3:
				if ((bool)hitSound)
				{
					base.audio.PlayOneShot(hitSound);
				}
				break;
			case 4:
				if ((bool)deadSound)
				{
					base.audio.PlayOneShot(deadSound);
				}
				break;
			case 5:
				if ((bool)BossVoice)
				{
					base.audio.PlayOneShot(BossVoice);
				}
				break;
		}
	}

	/// <summary>
	/// Texture ids 0 and 1 keep the default, and id 2 maps to expTexture[0]. Ids past the array are
	/// clamped to the last texture; for example, with 3 textures, 7 becomes 4, which is index 2.
	/// </summary>
	public virtual void ChangeTexture(int MapID)
	{
		if (MapID <= 1 || expTexture.Length == 0)
		{
			return;
		}
		if (MapID > expTexture.Length + 1)
		{
			MapID = expTexture.Length + 1;
		}
		Component[] componentsInChildren = base.transform.GetComponentsInChildren(typeof(SkinnedMeshRenderer));
		foreach (Component component in componentsInChildren)
		{
			component.renderer.material.mainTexture = expTexture[MapID - 2];
		}
	}

	[RPC]
	public virtual void huandon(int ID, Vector3 position)
	{
		newCamera.huandong(ID, position);
	}

	/// <summary>
	/// Dies with fresh rolls for the pickup chance and the reward value.
	/// </summary>
	public virtual void RPCDie()
	{
		UnityEngine.Debug.Log("某个PVPboss挂了");
		StartCoroutine_Auto(Die(UnityEngine.Random.Range(0, 100), UnityEngine.Random.Range(0, 3)));
	}

	/// <summary>
	/// Clicking marks this monster in qiuai.objs unless the player's selection flag is set, and
	/// always tells the main character about it.
	/// </summary>
	public virtual void OnClick()
	{
		if (!BtnGameManager.isPlayerSelectEnamy)
		{
			qiuai.objs = base.transform;
		}
		PlayerStatus.MainCharacter.SendMessage("SetNowMonster", this, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
