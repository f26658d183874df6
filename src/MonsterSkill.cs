/// <summary>
/// Gives a networked monster up to six skills and runs them. ReadyMosterSkill fills SkillP from
/// DungeonControl.AllSkiss and picks an animation clip for each slot from the clips the Animation
/// component holds. Skill(i) then branches on sType. Type 0 runs ActiveSkill, which plays the clip
/// and then spawns a networked effect object, or summons through MonsterSpawn, once per combo
/// count. Type 1 runs OpenRing, which sets OpenR for 15 seconds; meanwhile Ring pulses area effects
/// and Behit, Hit and Kills react to events. Awake must run before ReadyMosterSkill, because anim_,
/// Status and MAI are fetched there.
/// </summary>
[System.Serializable]
public class MonsterSkill : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Skill slots. Slots 0, 4 and 5 get fixed table entries, and slots 1 to 3 get the ids passed
	/// to ReadyMosterSkill. Each of slots 1 to 3 starts as a new GameSkill, so an unused id leaves
	/// an empty skill there rather than null.
	/// </summary>
	public GameSkill[] SkillP;
	public virtual void Main()
	{
	}

	/// <summary>
	/// True while a Skill coroutine is running. For ring skills it is cleared after 0.5 s, although
	/// the ring stays open longer.
	/// </summary>
	public bool busy;
	/// <summary>
	/// Counts active skills in slots 1 to 3 whose skillType is 2 or higher. Nothing here resets it,
	/// so a second ReadyMosterSkill call adds to the old count.
	/// </summary>
	public int Remoteskill;
	/// <summary>
	/// Read from MonsterStatus in Awake, then replaced by MonsterNetView.MonsterID in Start. It
	/// goes out as the first element of every damage and buff payload.
	/// </summary>
	private int PlayerID;
	private UnityEngine.Vector3 targetp;
	private UnityEngine.GameObject cc;
	private MonsterStatus Status;
	/// <summary>
	/// "Player" when this object is tagged Enemy, "Enemy" when it is tagged Player, and null for
	/// any other tag.
	/// </summary>
	private string Enemytag;
	private MonsterAI MAI;
	private UnityEngine.Animation anim_;
	/// <summary>
	/// Next numbered clip suffix for melee (attackc), charge (attackd), ranged (attacke) and self
	/// (attackf) clips. Each is set to 0 when the family's first clip is missing; a CanSelf of 0
	/// makes OpenRing skip its animation.
	/// </summary>
	private int CanCombat = 1;
	private int CanChange = 1;
	private int CanRefes = 1;
	private int CanSelf = 1;
	private int combo = 1;
	private UnityEngine.GameObject Monsterprefab;
	private UnityEngine.Vector3 Objectp;
	private UnityEngine.Vector3 move = UnityEngine.Vector3.zero;
	private UnityEngine.CharacterController controller;
	/// <summary>
	/// Forward distance still to dash; FixedUpdate moves the monster only while this is positive.
	/// The negative start value keeps the monster still until a charge skill sets it to 8.
	/// </summary>
	private float qianjin = -0.1f;
	/// <summary>
	/// One gate shared by all Ring loops and all slots, so at most one ring pulse starts per 3
	/// seconds for the whole monster.
	/// </summary>
	private bool bb = true;
	/// <summary>
	/// One timestamp shared by Behit and Hit across every slot, so once any reactive effect fires,
	/// the others are blocked for 2 seconds.
	/// </summary>
	private float hittime;
	public int WaveID;
	private MonsterSpawn msp;
	/// <summary>
	/// Faces this monster at the opposing tag and caches its components. MonsterStatus must be
	/// present, because its PlayerID is read right away.
	/// </summary>
	public virtual void Awake()
	{
		if (this.CompareTag("Enemy"))
		{
			Enemytag = "Player";
		}
		else
		{
			if (this.CompareTag("Player"))
			{
				Enemytag = "Enemy";
			}
		}
		Status = this.GetComponent<MonsterStatus>();
		controller = this.GetComponent<UnityEngine.CharacterController>();
		MAI = this.GetComponent<MonsterAI>();
		PlayerID = Status.PlayerID;
		anim_ = this.GetComponent<UnityEngine.Animation>();
	}

	public virtual void Start()
	{
		MonsterNetView monsterNetView = (MonsterNetView) this.GetComponent(typeof(MonsterNetView));
		PlayerID = monsterNetView.MonsterID;
	}

	/// <summary>
	/// info needs at least three entries, one per slot 1 to 3. The fixed slots try the clips
	/// attackf1, then attacka1, then battle, in that order.
	/// </summary>
	public virtual void ReadyMosterSkill(int[] info)
	{
		SkillP = (GameSkill[]) new UnityScript.Lang.Array(6).ToBuiltin(typeof(GameSkill));
		SkillP[0] = DungeonControl.AllSkiss[44];
		SkillP[4] = DungeonControl.AllSkiss[45];
		SkillP[5] = DungeonControl.AllSkiss[57];
		if (((bool) anim_["attackf1"]))
		{
			SkillP[0].animation = anim_["attackf1"].clip;
			SkillP[4].animation = anim_["attackf1"].clip;
			SkillP[5].animation = anim_["attackf1"].clip;
		}
		else
		{
			if (((bool) anim_["attacka1"]))
			{
				SkillP[0].animation = anim_["attacka1"].clip;
				SkillP[4].animation = anim_["attacka1"].clip;
				SkillP[5].animation = anim_["attacka1"].clip;
			}
			else
			{
				SkillP[0].animation = anim_["battle"].clip;
				SkillP[4].animation = anim_["battle"].clip;
				SkillP[5].animation = anim_["battle"].clip;
			}
		}
		// Example: info = {3, 0, 7} gives slot 1 AllSkiss[2], leaves slot 2 as an empty GameSkill
		// and gives slot 3 AllSkiss[6].
		for (int i = 1; i < 4; i++)
		{
			SkillP[i] = new GameSkill();
			if (info[i - 1] > 0)
			{
				// info holds 1-based skill ids, hence the -1. A zero or negative entry leaves the
				// slot as an empty GameSkill.
				SkillP[i] = DungeonControl.AllSkiss[info[i - 1] - 1];
				if (((bool) anim_["attackf1"]))
				{
					SkillP[i].animation = anim_["attackf1"].clip;
				}
				else
				{
					if (((bool) anim_["attacka1"]))
					{
						SkillP[i].animation = anim_["attacka1"].clip;
					}
					else
					{
						SkillP[i].animation = anim_["battle"].clip;
					}
				}
				// Active skills (sType 0) take a clip chosen by skillType. Any other sType keeps
				// the clip set above, and only clears CanSelf when attackf1 is missing.
				if (SkillP[i].sType == 0)
				{
					if ((SkillP[i].skillType >= 2))
					{
						Remoteskill++;
					}
					int t_s = SkillP[i].skillType;
					if (t_s == 0)
					{
						if (((bool) anim_["attackc1"]))
						{
							// Cycles through numbered clips across slots. With attackc1 and
							// attackc2 present, three melee slots get attackc1, attackc2 and then
							// attackc1 again: attackc3 is missing, so the counter resets to 1.
							if (((bool) anim_["attackc" + CanCombat]))
							{
								SkillP[i].animation = anim_["attackc" + CanCombat].clip;
								CanCombat++;
							}
							else
							{
								CanCombat = 1;
								SkillP[i].animation = anim_["attackc1"].clip;
							}
						}
						else
						{
							CanCombat = 0;
							if (((bool) anim_["attacka1"]))
							{
								SkillP[i].animation = anim_["attacka1"].clip;
							}
							else
							{
								if (((bool) anim_["attackb1"]))
								{
									SkillP[i].animation = anim_["attackb1"].clip;
								}
								else
								{
									SkillP[i].animation = anim_["battle"].clip;
								}
							}
						}
					}
					else
					{
						if (t_s == 1)
						{
							if (((bool) anim_["attackd1"]))
							{
								if (((bool) anim_["attackd" + CanChange]))
								{
									SkillP[i].animation = anim_["attackd" + CanChange].clip;
									CanChange++;
								}
								else
								{
									CanChange = 1;
									SkillP[i].animation = anim_["attackd1"].clip;
								}
							}
							else
							{
								CanChange = 0;
								if (((bool) anim_["attacka1"]))
								{
									SkillP[i].animation = anim_["attacka1"].clip;
								}
								else
								{
									if (((bool) anim_["attackb1"]))
									{
										SkillP[i].animation = anim_["attackb1"].clip;
									}
									else
									{
										SkillP[i].animation = anim_["battle"].clip;
									}
								}
							}
						}
						else
						{
							// Types 2, 4, 5 and 7 share the ranged clip family. They fall back to
							// attackb1 before attacka1, the reverse of the melee and charge order.
							if (((t_s == 2) || (t_s == 4)) || (t_s == 5) || (t_s == 7))
							{
								if (((bool) anim_["attacke1"]))
								{
									if (((bool) anim_["attacke" + CanRefes]))
									{
										SkillP[i].animation = anim_["attacke" + CanRefes].clip;
										CanRefes++;
									}
									else
									{
										CanRefes = 1;
										SkillP[i].animation = anim_["attacke" + CanRefes].clip;
									}
								}
								else
								{
									CanRefes = 0;
									if (((bool) anim_["attackb1"]))
									{
										SkillP[i].animation = anim_["attackb1"].clip;
									}
									else
									{
										if (((bool) anim_["attacka1"]))
										{
											SkillP[i].animation = anim_["attacka1"].clip;
										}
										else
										{
											SkillP[i].animation = anim_["battle"].clip;
										}
									}
								}
							}
							else
							{
								if ((t_s == 6))
								{
									// Summon skills load a prefab from Resources, using the
									// skill's buffID as the resource path.
									Monsterprefab = ((UnityEngine.GameObject) UnityEngine.Resources.Load(SkillP[i].buffID + string.Empty, typeof(UnityEngine.GameObject)));
								}
							}
						}
					}
				}
				else
				{
					if (!((bool) anim_["attackf1"]))
					{
						CanSelf = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Ignores an index past the array end and a null slot. When AllManage.tsStatic is set, it
	/// shows a warning and starts BtnRollingClick, but the skill still runs.
	/// </summary>
	public virtual System.Collections.IEnumerator Skill(int i)
	{
		if (((bool) AllManage.tsStatic))
		{
			BtnGameManagerBack.my.warnings.warningAllTime1.Show(string.Empty, AllManage.AllMge.Loc.Get("info1188"));
			StartCoroutine_Auto(BtnRollingClick());
		}
		if (((i < SkillP.Length) && (SkillP[i] != null)))
		{
			busy = true;
			int t_at = SkillP[i].sType;
			if ((t_at == 0))
			{
				yield return StartCoroutine_Auto(ActiveSkill(i));
				busy = false;
			}
			else
			{
				// OpenRing is started and not awaited, so busy drops after 0.5 s while the ring
				// runs its full 15 s.
				if ((t_at == 1))
				{
					StartCoroutine_Auto(OpenRing(i));
					yield return new UnityEngine.WaitForSeconds(0.5f);
					busy = false;
				}
			}
			busy = false;
		}
	}

	/// <summary>
	/// On Map200, or on Map212 when CanMapManaged("2121") is false, shows StorageSpr for 3 seconds
	/// if it exists. On other maps it hides the sprite.
	/// </summary>
	public virtual System.Collections.IEnumerator BtnRollingClick()
	{
		if (((UnityEngine.Application.loadedLevelName == "Map200") || ((UnityEngine.Application.loadedLevelName == "Map212") && (!AllManage.InvclStatic.CanMapManaged("2121"))))) 
		{
			if (((bool) AllManage.UICLStatic.StorageSpr))
			{
				AllManage.UICLStatic.StorageSpr.enabled = true;
				yield return new UnityEngine.WaitForSeconds(3);
				AllManage.UICLStatic.StorageSpr.enabled = false;
			}
		}
		else
		{
			AllManage.UICLStatic.StorageSpr.enabled = false;
		}
		yield break;
	}

	/// <summary>
	/// Aims 20 units past the target along this monster's forward and 2 up. With no target it aims
	/// 40 ahead and 2 up. A wind-up effect plays 0.5 s before the skill's own start effect.
	/// </summary>
	public virtual System.Collections.IEnumerator ActiveSkill(int i)
	{
		if (((bool) MAI.targetp))
		{
			targetp = MAI.targetp.transform.position + (this.transform.forward * 20) + (this.transform.up * 2);
		}
		else
		{
			targetp = this.transform.position + (this.transform.up * 2) + (this.transform.forward * 40);
		}
		Objectp = ObjectPosition(SkillP[i].skillType);
		this.SendMessage("PlayEffect", 89);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		if ((SkillP[i].startID != 0))
		{
			this.SendMessage("PlayEffect", SkillP[i].startID);
		}
		if ((SkillP[i].skillType == 1))
		{
			// A charge skill sets a dash that FixedUpdate carries out: at 30 units per second, 8
			// units takes about 0.27 s.
			qianjin = 8;
		}
		else
		{
			if ((SkillP[i].skillType == 3))
			{
				// The navigation agent is switched off for the whole combo of a type 3 skill and
				// switched back on after the loop.
				MAI.agent.enabled = false;
			}
		}
		combo = SkillP[i].batterNum;
		if ((!MAI.AbleToTakeAction()))
		{
			yield break;
		}
		// Each repetition waits for the clip length minus 0.3 s, spawns, and then waits 0.5 s.
		// Example: batterNum 2 with a 1.3 s clip takes 2 × (1.0 + 0.5) = 3 s after the opening 0.5
		// s. An interruption stops further repetitions.
		while (((combo > 0) && MAI.AbleToTakeAction()))
		{
			if ((SkillP[i].animation != null))
			{
				this.SendMessage("SyncAnimation", SkillP[i].animation.name);
				yield return new UnityEngine.WaitForSeconds((SkillP[i].animation.length - 0.3f));
			}
			if ((SkillP[i].skillType == 6))
			{
				CallPet(i);
			}
			else
			{
				CallObject(i);
			}
			// Recomputed after each spawn so that the random placement types (6, 8, 9) land
			// somewhere new on every repetition.
			Objectp = ObjectPosition(SkillP[i].skillType);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			combo--;
		}
		if ((SkillP[i].skillType == 3))
		{
			MAI.agent.enabled = true;
		}
		yield break;
	}

	/// <summary>
	/// Spawns the skill's effect prefab by name over Photon at Objectp and copies the skill data
	/// and attacker stats onto its MonsterSkillobject.
	/// </summary>
	public virtual void CallObject(int i)
	{
		cc = ((UnityEngine.GameObject) PhotonNetwork.Instantiate(((UnityEngine.Object) SkillP[i].fxobject).name, Objectp, this.transform.rotation, 0));
		MonsterSkillobject monsterSkillobject = (MonsterSkillobject) cc.GetComponent(typeof(MonsterSkillobject));
		monsterSkillobject.targetp = targetp;
		monsterSkillobject.PlayerID = Status.PlayerID;
		monsterSkillobject.Damagetype = SkillP[i].damageType;
		monsterSkillobject.attackerLV = Status.Level;
		monsterSkillobject.skilltype = SkillP[i].skillType;
		monsterSkillobject.skilltime = SkillP[i].skillTime;
		monsterSkillobject.scope = SkillP[i].scope;
		monsterSkillobject.mideffectID = SkillP[i].middleID;
		monsterSkillobject.endeffectID = SkillP[i].endID;
		// damageValue is a percentage of ATK: 150 with ATK 200 gives 300.
		monsterSkillobject.damage = ((int) ((SkillP[i].damageValue * Status.ATK) * 0.01f));
		monsterSkillobject.buffID = SkillP[i].buffID;
		monsterSkillobject.buffvalue = SkillP[i].buffValue;
		monsterSkillobject.bufftime = SkillP[i].buffTime;
		monsterSkillobject.selftag = this.tag;
		// Types 0, 1 and 3 are parented to the monster so the effect moves with it; other types
		// stay where they spawned.
		if (((SkillP[i].skillType <= 1) || (SkillP[i].skillType == 3)))
		{
			cc.transform.parent = this.transform;
		}
	}

	/// <summary>
	/// Does nothing until SetSpawnObject has supplied a spawner. The strength passed uses a 0.1
	/// factor, so 150 with ATK 200 gives 3000.
	/// </summary>
	public virtual void CallPet(int i)
	{
		if (((bool) msp))
		{
			msp.CallMonsterSkillMonster(WaveID, ((int) ((SkillP[i].damageValue * Status.ATK) * 0.1f)), SkillP[i].buffID + string.Empty);
		}
	}

	/// <summary>
	/// Spawn point per skillType, built from this transform. A type not listed keeps the default
	/// Vector3, the world origin.
	/// </summary>
	private UnityEngine.Vector3 ObjectPosition(int i)
	{
		UnityEngine.Vector3 t_p = new UnityEngine.Vector3();
		int t_pt = i;
		if (((t_pt == 0) || (t_pt == 1)) || (t_pt == 5) || (t_pt == 7))
		{
			t_p = (this.transform.position + (this.transform.up * 2)) + (this.transform.forward * 2);
		}
		else
		{
			if (t_pt == 2)
			{
				t_p = this.transform.position + (this.transform.forward * 6);
			}
			else
			{
				if (t_pt == 3)
				{
					t_p = this.transform.position + (this.transform.up * 2);
				}
				else
				{
					if (t_pt == 4)
					{
						if (((bool) MAI.targetp))
						{
							t_p = MAI.targetp.transform.position + (this.transform.up * 2);
						}
						else
						{
							t_p = ((this.transform.position + (this.transform.forward * 10)) + (this.transform.up * 2));
						}
					}
					else
					{
						if (t_pt == 6)
						{
							// Integer Random.Range excludes its maximum, so the sideways offset is
							// -5 to 4.
							t_p = (this.transform.position + (this.transform.forward * 4)) + (this.transform.right * UnityEngine.Random.Range(-5, 5));
						}
						else
						{
							if (t_pt == 8)
							{
								t_p = ((((this.transform.position + (this.transform.up * 2))) + (this.transform.forward * UnityEngine.Random.Range(0, 10))) + (this.transform.right * UnityEngine.Random.Range(-10, 10)));
							}
							else
							{
								if (t_pt == 9)
								{
									// Picks one of eight world directions 45 degrees apart and
									// places the point 10 units from the monster along it, 2 units
									// up.
									UnityEngine.Quaternion tt_r = UnityEngine.Quaternion.Euler(0, 45 * UnityEngine.Random.Range(0, 8), 0);
									t_p = ((this.transform.position + (this.transform.up * 2)) - ((tt_r * UnityEngine.Vector3.forward) * 10));
								}
							}
						}
					}
				}
			}
		}
		return t_p;
	}

	public virtual void FixedUpdate()
	{
		if ((qianjin > 0))
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so both the movement and
			// the countdown run at 30 units per second.
			move = this.transform.forward * 30 * UnityEngine.Time.deltaTime;
			controller.Move(move);
			qianjin -= 30 * UnityEngine.Time.deltaTime;
		}
	}

	/// <summary>
	/// Plays attackf plus CanSelf when that counter is nonzero. After 0.2 s it plays the start
	/// effect, then holds OpenR for 15 s. Types 0 to 2 also start Ring; higher types act through
	/// Behit, Hit and Kills while OpenR is set.
	/// </summary>
	public virtual System.Collections.IEnumerator OpenRing(int i)
	{
		if ((CanSelf > 0))
		{
			this.SendMessage("SyncAnimation", "attackf" + CanSelf);
		}
		yield return new UnityEngine.WaitForSeconds(0.2f);
		if ((SkillP[i].startID != 0))
		{
			this.SendMessage("PlayEffect", SkillP[i].startID);
		}
		if ((SkillP[i].skillType <= 2))
		{
			StartCoroutine_Auto(Ring(SkillP[i].skillType, i));
		}
		SkillP[i].OpenR = true;
		yield return new UnityEngine.WaitForSeconds(15);
		SkillP[i].OpenR = false;
		yield break;
	}

	/// <summary>
	/// Only the loop matching tpye runs: 0 damages enemies, 1 buffs enemy-tagged colliders, 2 buffs
	/// colliders with this object's own tag. The radius is (scope + 1) × 3 + 2, so scope 1 gives 8.
	/// A loop ends when OpenR clears or the monster dies.
	/// </summary>
	public virtual System.Collections.IEnumerator Ring(int tpye, int i)
	{
		while ((SkillP[i].OpenR && ((tpye == 0) && (!Status.dead))))
		{
			if (bb)
			{
				bb = false;
				allhit(((((SkillP[i].scope + 1) * 3)) + 2), SkillP[i].buffValue, SkillP[i].damageType);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
				yield return new UnityEngine.WaitForSeconds(3);
				bb = true;
			}
			yield return null;
		}
		while ((SkillP[i].OpenR && ((tpye == 1) && (!Status.dead))))
		{
			if (bb)
			{
				bb = false;
				allbuff(((((SkillP[i].scope + 1) * 3)) + 2), SkillP[i].buffID, SkillP[i].buffValue, SkillP[i].buffTime, Enemytag);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
				yield return new UnityEngine.WaitForSeconds(3);
				bb = true;
			}
			yield return null;
		}
		while ((SkillP[i].OpenR && ((tpye == 2) && (!Status.dead))))
		{
			if (bb)
			{
				bb = false;
				allbuff(((((SkillP[i].scope + 1) * 3)) + 2), SkillP[i].buffID, SkillP[i].buffValue, SkillP[i].buffTime, this.tag);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
				yield return new UnityEngine.WaitForSeconds(3);
				bb = true;
			}
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// For an open ring, type 3 hits back at the attacker and type 4 buffs the attacker if it
	/// carries the enemy tag. Because hittime is shared, at most one slot fires in a 2 s window.
	/// </summary>
	public virtual void Behit(UnityEngine.Transform target)
	{
		if (Status.dead)
		{
			return;
		}
		for (int i = 0; (i < SkillP.Length); i++)
		{
			if (((SkillP[i].OpenR && (SkillP[i].skillType == 3)) && (!(UnityEngine.Time.time <= (hittime + 2)))))
			{
				hittime = UnityEngine.Time.time;
				givehit(target, SkillP[i].buffValue, SkillP[i].damageType);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
			}
			else
			{
				if (((SkillP[i].skillType == 4) && (SkillP[i].OpenR && (!(UnityEngine.Time.time <= (hittime + 2))))))
				{
					hittime = UnityEngine.Time.time;
					givebuff(target, SkillP[i].buffID, SkillP[i].buffValue, SkillP[i].buffTime, Enemytag);
					if ((SkillP[i].middleID != 0))
					{
						this.SendMessage("PlayEffect", SkillP[i].middleID);
					}
				}
			}
		}
	}

	/// <summary>
	/// For an open type 5 ring, applies the buff to the target being struck, if it carries the
	/// enemy tag. The 2 s window is the same one Behit uses.
	/// </summary>
	public virtual void Hit(UnityEngine.Transform target)
	{
		if (Status.dead)
		{
			return;
		}
		for (int i = 0; (i < SkillP.Length); i++)
		{
			if (((SkillP[i].OpenR && (SkillP[i].skillType == 5)) && (!(UnityEngine.Time.time <= (hittime + 2)))))
			{
				hittime = UnityEngine.Time.time;
				givebuff(target, SkillP[i].buffID, SkillP[i].buffValue, SkillP[i].buffTime, Enemytag);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
			}
		}
	}

	/// <summary>
	/// For an open type 6 ring, buffs the monster itself on each kill. No cooldown applies here.
	/// </summary>
	public virtual void Kills()
	{
		if (Status.dead)
		{
			return;
		}
		for (int i = 0; (i < SkillP.Length); i++)
		{
			if (((SkillP[i].OpenR && (SkillP[i].skillType == 6))))
			{
				givebuff(this.transform, SkillP[i].buffID, SkillP[i].buffValue, SkillP[i].buffTime, this.tag);
				if ((SkillP[i].middleID != 0))
				{
					this.SendMessage("PlayEffect", SkillP[i].middleID);
				}
			}
		}
	}

	/// <summary>
	/// The damage payload is PlayerID, the same damage twice, damagetype and level; buffValue 50
	/// with ATK 200 gives 100. Only colliders tagged with Enemytag receive it, and a missing
	/// receiver raises no error.
	/// </summary>
	private void allhit(int radius, int buffValue, int damagetype)
	{
		UnityEngine.Collider[] hitColliders = UnityEngine.Physics.OverlapSphere(this.transform.position, radius);
		int[] info = new int[]{PlayerID, ((int) ((buffValue * Status.ATK) * 0.01f)), ((int) ((buffValue * Status.ATK) * 0.01f)), damagetype, Status.Level};
		UnityEngine.Collider up;
		int index = 0;
		UnityEngine.Collider[] colliders = hitColliders;
		System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerator) ((System.Array) colliders).GetEnumerator());
		while (enumerator.MoveNext())
		{
			up = ((UnityEngine.Collider) enumerator.Current);
			if (up.CompareTag(Enemytag))
			{
				up.SendMessageUpwards("ApplyDamage", info, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			index++;
		}
	}

	/// <summary>
	/// Sends a four-element buff payload (PlayerID, buffID, buffValue, bufftime) to every collider
	/// in range that carries the given tag.
	/// </summary>
	private void allbuff(int radius, int buffID, int buffValue, int bufftime, string tag)
	{
		UnityEngine.Collider[] hitColliders = UnityEngine.Physics.OverlapSphere(this.transform.position, radius);
		int[] info = new int[]{PlayerID, buffID, buffValue, bufftime};
		UnityEngine.Collider up;
		int index = 0;
		UnityEngine.Collider[] colliders = hitColliders;
		System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerator) ((System.Array) colliders).GetEnumerator());
		while (enumerator.MoveNext())
		{
			up = ((UnityEngine.Collider) enumerator.Current);
			if (up.CompareTag(tag))
			{
				up.SendMessageUpwards("ApplyBuff", info, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			index++;
		}
	}

	/// <summary>
	/// Unlike givebuff, this sends damage without checking the target's tag.
	/// </summary>
	private void givehit(UnityEngine.Transform hit, int buffValue, int damagetype)
	{
		int[] info = new int[]{PlayerID, ((int) ((buffValue * Status.ATK) * 0.01f)), ((int) ((buffValue * Status.ATK) * 0.01f)), damagetype, Status.Level};
		hit.SendMessageUpwards("ApplyDamage", info, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}

	private void givebuff(UnityEngine.Transform hit, int buffID, int buffValue, int bufftime, string tag)
	{
		int[] info = new int[]{PlayerID, buffID, buffValue, bufftime};
		if ((hit.CompareTag(tag)))
		{
			hit.SendMessageUpwards("ApplyBuff", info, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Stores the wave id that CallPet passes to the spawner.
	/// </summary>
	public virtual void SetWaveSpawned(int id)
	{
		WaveID = id;
	}

	/// <summary>
	/// Until this is called, CallPet does nothing.
	/// </summary>
	public virtual void SetSpawnObject(MonsterSpawn sp)
	{
		msp = sp;
	}
}
