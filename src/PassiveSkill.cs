/*
 * Runs a character's passive skills: it places each skill slot's level, value and localized text
 * into the slot, applies always-on effects once the player's data has loaded, and reacts to combat
 * events sent to the object (being hit, hitting, kills, monster deaths, own death) with heals,
 * mana, buffs and area damage. Slot IDs are built as profession times ten plus slot number, so
 * most checks on an ID also test the profession. The skill branch string decides which slots take
 * effect, both when levels are set and when effects fire. Behita and Hit share one two-second
 * cooldown.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class PassiveSkill : MonoBehaviour
{
	/// <summary>
	/// Eight or more slots are expected, since the handlers index slots up to 7 directly.
	/// </summary>
	public Skillpassive[] SkillP;
	private int selfteamID;
	/// <summary>
	/// Set by Ring just before it copies the value into its pulse array, so each aura keeps the
	/// buff ID chosen when it started.
	/// </summary>
	private int buffID;
	public PhotonView photonView;
	public PlayerStatus Status;
	private string Enemytag;
	public Transform PearlPrefeb;
	/// <summary>
	/// Three pearl objects, created only for profession 3; GhostPearl shows the first N of them.
	/// </summary>
	private Transform[] Pearlp;
	private SkillControl sklC;

	/// <summary>
	/// Branch code read from the inventory table: "0", "1", "2" or "3", compared as strings
	/// throughout.
	/// </summary>
	private string Branch;

	private bool aGet;

	private agentLocomotion agentmotion;

	/// <summary>
	/// Untranslated explain keys copied at Awake, so Leveattr can restore the raw key before
	/// localizing and each refresh starts from the key rather than from text already localized.
	/// </summary>
	private string[] useExplain;

	/// <summary>
	/// Scratch slot filled by Leveattr1 with the next-level preview; GetSkillexplainAsID replaces
	/// it with a new instance on each call.
	/// </summary>
	public Skillpassive useSkill;

	/// <summary>
	/// Time of the last triggered on-hit passive; Behita and Hit each need two seconds to pass
	/// since then.
	/// </summary>
	private float hittime;

	public virtual void Awake()
	{
		// Only the locally owned player sets up caches; on other copies useExplain and Enemytag
		// stay unset.
		if (!PlayerUtil.isMine(this.gameObject.GetComponent<PlayerStatus>().instanceID))
			return;

		this.agentmotion = (agentLocomotion)base.GetComponent(typeof(agentLocomotion));
		this.useExplain = (string[])new UnityScript.Lang.Array(this.SkillP.Length).ToBuiltin(typeof(string));
		for (int i = 0; i < this.SkillP.Length; i++)
		{
			this.useExplain[i] = this.SkillP[i].explain;
		}
		// Enemytag is the opposite side's tag and is used to filter targets in the area effects.
		if (base.gameObject.CompareTag("Enemy"))
		{
			this.Enemytag = "Player";
		}
		else if (base.gameObject.CompareTag("Player"))
		{
			this.Enemytag = "Enemy";
		}
		this.selfteamID = this.Status.TeamID;
		sklC = AllManage.SkillCLStatic;
	}

	public virtual IEnumerator Start()
	{
		PassiveSkill self_ = this;
		// Pearls are spawned 0.2 seconds apart, 3.5 units above and 0.6 behind the character,
		// parented so they follow it, then all hidden until MonsterDie reveals them.
		if (self_.Status.ProID == 3 && (bool)self_.PearlPrefeb)
		{
			self_.Pearlp = (Transform[])new UnityScript.Lang.Array(3).ToBuiltin(typeof(Transform));
			self_.Pearlp[0] = (Transform)UnityEngine.Object.Instantiate(self_.PearlPrefeb, self_.transform.position + self_.transform.up * 3.5f - self_.transform.forward * 0.6f, self_.transform.rotation);
			self_.Pearlp[0].transform.parent = self_.transform;
			yield return new WaitForSeconds(0.2f);
			self_.Pearlp[1] = (Transform)UnityEngine.Object.Instantiate(self_.PearlPrefeb, self_.transform.position + self_.transform.up * 3.5f - self_.transform.forward * 0.6f, self_.transform.rotation);
			self_.Pearlp[1].transform.parent = self_.transform;
			yield return new WaitForSeconds(0.2f);
			self_.Pearlp[2] = (Transform)UnityEngine.Object.Instantiate(self_.PearlPrefeb, self_.transform.position + self_.transform.up * 3.5f - self_.transform.forward * 0.6f, self_.transform.rotation);
			self_.Pearlp[2].transform.parent = self_.transform;
			for (int i = 0; i < self_.Pearlp.Length; i++)
			{
				self_.Pearlp[i].gameObject.SetActiveRecursively(false);
			}
		}
		if (PlayerUtil.isMine(self_.GetComponent<PlayerStatus>().instanceID))
		{
			// The one-second wait gives the inventory table time to hold the branch row before it
			// is read.
			yield return new WaitForSeconds(1.0f);
			self_.Branch = InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText;
			for (int j = 0; j < self_.SkillP.Length; j++)
			{
				self_.Leveattr(j);
				// A slot counts only when the stored branch owns it: slots 0-1 always count, "1"
				// owns slots 2-4, "2" owns slots 5-7 and "3" owns all.
				bool is_selected = j < 2 || self_.Branch == "3" || self_.Branch == "1" && (j >= 2 && j <= 4) || self_.Branch == "2" && (j >= 5 && j <= 7);
				// Type 1 slots start a repeating team aura; type 2 slots and ID 33 add their value
				// to stats once; ID 34 sends its value as an AddskillBuff message. Only the first
				// matching case runs for a slot.
				if (self_.SkillP[j].SkillType == 1 && self_.SkillP[j].level != 0 && is_selected)
				{
					self_.StartCoroutine(self_.Ring(self_.SkillP[j].ID, self_.SkillP[j].buffvalue, j));
				}
				else if (!(self_.SkillP[j].SkillType != 2 && self_.SkillP[j].ID != 33 || self_.SkillP[j].level == 0 || !is_selected))
				{
					self_.Changeself(self_.SkillP[j].ID, self_.SkillP[j].buffvalue);
				}
				else if (self_.SkillP[j].ID == 34 && self_.SkillP[j].level != 0 && is_selected)
				{
					self_.SendMessage("AddskillBuff", self_.SkillP[j].buffvalue, SendMessageOptions.DontRequireReceiver);
				}
				yield return new WaitForSeconds(0.2f);
			}
			// Refreshes every slot's ID, value and text each second, so level changes show up in
			// the explain text.
			self_.InvokeRepeating("resetattr", 0f, 1f);
		}
	}

	public virtual void resetattr()
	{
		PassiveSkill self_ = this;
		for (int i = 0; i < self_.SkillP.Length; i++)
		{
			self_.Leveattr(i);
		}
	}
	public virtual void initSkill()
	{
		if (!PlayerUtil.isMine(this.gameObject.GetComponent<PlayerStatus>().instanceID))
			return;

		AllManage.SkillCLStatic.getSkill1(this);
	}
	/// <summary>
	/// Fills slot i in place. With profession 2 and i = 3 the ID is 24; with level 23 the first
	/// digit 2 picks levelattribute[1] as buffvalue. At level 0 buffvalue is not touched and "#W"
	/// in the text becomes 0.
	/// </summary>
	private void Leveattr(int i)
	{
		this.SkillP[i].ID = this.Status.ProID * 10 + i + 1;
		if (this.SkillP[i].level > 0)
		{
			this.SkillP[i].buffvalue = this.SkillP[i].levelattribute[UnityBuiltins.parseInt(this.SkillP[i].level.ToString().Substring(0, 1)) - 1];
		}
		for (int j = 0; j < this.SkillP.Length; j++)
		{
			this.SkillP[i].explain = this.useExplain[i];
		}
		this.SkillP[i].aGet = true;
		this.SkillP[i].explain = AllManage.AllMge.Loc.Get(this.SkillP[i].explain);
		if (this.SkillP[i].level == 0)
		{
			this.SkillP[i].explain = this.SkillP[i].explain.Replace("#W", RuntimeServices.op_Addition(0, string.Empty));
		}
		else
		{
			this.SkillP[i].explain = this.SkillP[i].explain.Replace("#W", RuntimeServices.op_Addition(this.SkillP[i].buffvalue, string.Empty));
		}
	}

	/// <summary>
	/// Builds the next-level preview in useSkill. Level 0 becomes 10; level 23 becomes (2+1)*10+3 =
	/// 33, whose first digit 3 picks levelattribute[2]. A nonzero level needs at least two digits
	/// for the second-digit read.
	/// </summary>
	private Skillpassive Leveattr1(int i)
	{
		this.SkillP[i].ID = this.Status.ProID * 10 + i + 1;
		this.useSkill.level = this.SkillP[i].level;
		this.useSkill.ID = this.SkillP[i].ID;
		if (this.useSkill.level == 0)
		{
			this.useSkill.level = 10;
		}
		else
		{
			string substring = this.useSkill.level.ToString().Substring(0, 1);
			string substring2 = this.useSkill.level.ToString().Substring(1, 1);
			this.useSkill.level = (UnityBuiltins.parseInt(substring) + 1) * 10 + UnityBuiltins.parseInt(substring2);
		}
		string substring3 = this.useSkill.level.ToString().Substring(0, 1);
		this.useSkill.buffvalue = this.SkillP[i].levelattribute[UnityBuiltins.parseInt(substring3) - 1];
		this.useSkill.explain = this.useExplain[i];
		this.useSkill.aGet = true;
		this.useSkill.explain = AllManage.AllMge.Loc.Get(this.useSkill.explain);
		if (this.useSkill.level == 0)
		{
			this.useSkill.explain = this.useSkill.explain.Replace("#W", RuntimeServices.op_Addition(0, string.Empty));
		}
		else
		{
			this.useSkill.explain = this.useSkill.explain.Replace("#W", RuntimeServices.op_Addition(this.useSkill.buffvalue, string.Empty));
		}
		return this.useSkill;
	}

	/// <summary>
	/// Picks the aura's buff ID from the skill ID (11 to 28, 21 to 26, 26 to 27, 31 to 25), plays
	/// the effect locally and over the network, then every five seconds sends ApplyBuff to each
	/// object with this tag on the same team. The loop runs until the coroutine is stopped or the
	/// object goes away.
	/// </summary>
	public virtual IEnumerator Ring(int ID, int buffvalue, int i)
	{
		PassiveSkill self_ = this;
		if (ID == 11)
		{
			self_.buffID = 28;
		}
		else if (ID == 21)
		{
			self_.buffID = 26;
		}
		else if (ID == 26)
		{
			self_.buffID = 27;
		}
		else if (ID == 31)
		{
			self_.buffID = 25;
		}

		ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, self_.SkillP[i].effectID.ToString());
		self_.SendMessage("PlayEffect", self_.SkillP[i].effectID, SendMessageOptions.DontRequireReceiver);
		GameObject[] gos = null;
		int[] array = new int[4];
		array[0] = self_.Status.instanceID;
		array[1] = self_.buffID;
		array[2] = buffvalue;
		// Array layout is owner instance, buff ID, value, then 300.
		array[3] = 300;
		int[] setArray = array;
		while (true)
		{
			// When no ID matched and buffID is still 0, no buff is sent, but the loop keeps
			// waiting.
			if (setArray[1] != 0)
			{
				gos = GameObject.FindGameObjectsWithTag(self_.tag);
				foreach (GameObject ts in gos)
				{
					if (ts.GetComponent<PlayerStatus>() && ts.GetComponent<PlayerStatus>().TeamID == self_.selfteamID)
					{
						ts.SendMessage("ApplyBuff", setArray, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			yield return new WaitForSeconds(5f);
		}
	}

	/// <summary>
	/// Adds the value once to one stat. ID 12 adds five times the value; ID 35 adds a percentage of
	/// Intellect, e.g. value 20 with Intellect 150 adds 30, cut to an integer. IDs 15 and 33 both
	/// raise buffint[2].
	/// </summary>
	public virtual void Changeself(int ID, int buffvalue)
	{
		if (ID == 12)
		{
			this.Status.buffint[8] = this.Status.buffint[8] + buffvalue * 5;
		}
		else if (ID == 14)
		{
			this.Status.buffint[3] = this.Status.buffint[3] + buffvalue;
		}
		else if (ID == 16)
		{
			this.Status.Strength = this.Status.Strength + buffvalue;
		}
		else if (ID == 15)
		{
			this.Status.buffint[2] = this.Status.buffint[2] + buffvalue;
		}
		else if (ID == 18)
		{
			this.Status.buffint[1] = this.Status.buffint[1] + buffvalue;
		}
		else if (ID == 22)
		{
			this.Status.Agility = this.Status.Agility + buffvalue;
		}
		else if (ID == 23)
		{
			this.Status.buffint[4] = this.Status.buffint[4] + buffvalue;
		}
		else if (ID == 25)
		{
			this.Status.buffint[0] = this.Status.buffint[0] + buffvalue;
		}
		else if (ID == 33)
		{
			this.Status.buffint[2] = this.Status.buffint[2] + buffvalue;
		}
		else if (ID == 35)
		{
			this.Status.buffint[0] = (int)((float)this.Status.buffint[0] + (float)buffvalue * (float)this.Status.Intellect * 0.01f);
		}
	}

	/// <summary>
	/// Owned player only: queues a counterattack, enters battle mode and stamps its start time only
	/// on the first hit, sends DaDuan, runs the on-hit passives, and stops pathfinding unless
	/// automatic AI is on.
	/// </summary>
	public virtual void Behit()
	{
		if (PlayerUtil.isMine(this.gameObject.GetComponent<PlayerStatus>().instanceID))
		{
			StartCoroutine(this.fanji());
			if (!this.Status.battlemod)
			{
				this.Status.battlemod = true;
				this.Status.battletime = (int)Time.time;
			}
			this.SendMessage("DaDuan", SendMessageOptions.DontRequireReceiver);
			this.Behita();
			if (!PlayerAI.AutoAI)
			{
				Autoctrl.Wayfinding = false;
			}
		}
	}

	public virtual IEnumerator fanji()
	{
		PassiveSkill self_ = this;
		// No counterattack is queued while the locomotion component is disabled; after half a
		// second the AutoAI flag is checked again.
		if (self_.agentmotion.enabled)
		{
			yield return new WaitForSeconds(0.5f);
			if (!PlayerAI.AutoAI)
			{
				AllManage.pAIStatic.AutoAttackSimple();
			}
		}
	}

	public virtual void Behita()
	{
		PassiveSkill self_ = this;
		// Only the first passing case fires on a hit. ID 13 on slot 2 deals the slot value as
		// damage to enemies within 3 units; ID 33 sends buff 9 with values 40 and 3 to enemies
		// within 4 units; ID 37 on slot 6 heals by the slot value while at least one pearl is
		// held.
		if (self_.SkillP[2].ID == 13 && self_.SkillP[2].level != 0 && (self_.Branch == "1" || self_.Branch == "3") && ((float)Time.time > self_.hittime + 2f))
		{
			self_.hittime = (float)Time.time;
    		self_.allhit(3, self_.SkillP[2].buffvalue);
			ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, self_.SkillP[2].effectID.ToString());
			SendMessage("PlayEffect", self_.SkillP[2].effectID, SendMessageOptions.DontRequireReceiver);			
		}
		else if (self_.SkillP[2].ID == 33 && self_.SkillP[2].level != 0 && (self_.Branch == "2" || self_.Branch == "3") && ((float)Time.time > self_.hittime + 2f))
		{
			self_.hittime = (float)Time.time;
			int[] num = new int[4];
			num[0] = self_.Status.instanceID;
			num[1] = 9;
			num[2] = 40;
			num[3] = 3;
			int[] settings = num;
			Collider[] array = Physics.OverlapSphere(self_.transform.position, 4f);
			Collider[] array2 = array;
			foreach (Collider item in array2)
			{
				if (item.CompareTag(self_.Enemytag))
				{
					item.SendMessageUpwards("ApplyBuff", settings, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if (self_.SkillP[6].ID == 37 && self_.Status.Pearl > 0 && self_.SkillP[6].level != 0 && (self_.Branch == "1" || self_.Branch == "3") && ((float)Time.time > self_.hittime + 2f))
		{
			self_.hittime = (float)Time.time;
			self_.Status.AddHealth(self_.SkillP[6].buffvalue);
			ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, self_.SkillP[6].effectID.ToString());
            SendMessage("PlayEffect", self_.SkillP[6].effectID, SendMessageOptions.DontRequireReceiver);
		}
		// Profession 1 gains 2 mana on every hit, apart from the cooldown.
		if (self_.Status.ProID == 1)
		{
			self_.Status.AddMana(2);
		}
	}

	/// <summary>
	/// ID 17 on slot 6 raises buffint[0] by the slot value for five seconds, then takes the same
	/// amount off; ID 27 heals instead.
	/// </summary>
	public virtual IEnumerator Kills()
	{
		PassiveSkill self_ = this;
		if (self_.SkillP[6].ID == 17 && self_.SkillP[6].level != 0 && (self_.Branch == "2" || self_.Branch == "3"))
		{
			ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, self_.SkillP[6].effectID.ToString());
			self_.SendMessage("PlayEffect", self_.SkillP[6].effectID, SendMessageOptions.DontRequireReceiver);
			self_.Status.buffint[0] = self_.Status.buffint[0] + self_.SkillP[6].buffvalue;
			yield return new WaitForSeconds(5f);
			self_.Status.buffint[0] = self_.Status.buffint[0] - self_.SkillP[6].buffvalue;
		}
		else if (self_.SkillP[6].ID == 27 && self_.SkillP[6].level != 0 && (self_.Branch == "2" || self_.Branch == "3"))
		{
			self_.Status.AddHealth(self_.SkillP[6].buffvalue);
		}
	}

	public virtual void Hit(Transform target)
	{
		PassiveSkill self_ = this;
		// Only profession 2. The cooldown stamp is set even when neither slot qualifies. ID 28
		// queues bonus damage of ATK times value percent, e.g. ATK 200 and value 15 give 30.
		if (self_.Status.ProID == 2 && (float)Time.time > self_.hittime + 2f)
		{
			self_.hittime = (float)Time.time;
			if (self_.SkillP[3].ID == 24 && self_.SkillP[3].level != 0 && (self_.Branch == "1" || self_.Branch == "3"))
			{
				self_.Status.AddHealth(self_.SkillP[3].buffvalue);
			}
			else if (self_.SkillP[7].ID == 28 && self_.SkillP[7].level != 0 && (self_.Branch == "2" || self_.Branch == "3"))
			{
				self_.StartCoroutine(self_.givehit(target, (int)((float)self_.Status.ATK * (float)self_.SkillP[7].buffvalue * 0.01f)));
			}
		}
	}

	/// <summary>
	/// After 0.3 seconds sends ApplyDamage with owner instance, the amount twice, 1 and the parsed
	/// player level; the target is skipped if it was destroyed in the meantime.
	/// </summary>
	private IEnumerator givehit(Transform hit, int buffvalue)
	{
		yield return new WaitForSeconds(0.3f);
		int[] settingsArray = new int[5];
        settingsArray[0] = this.Status.instanceID;
        settingsArray[1] = buffvalue;
        settingsArray[2] = buffvalue;
        settingsArray[3] = 1;
        settingsArray[4] = UnityBuiltins.parseInt(this.Status.Level);
		int[] settings = settingsArray;
		if ((bool)hit)
		{
			hit.SendMessageUpwards("ApplyDamage", settings, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Damages every collider tagged as the enemy side inside the sphere; the message goes up the
	/// hierarchy so a child collider reaches its owner's handler.
	/// </summary>
	private void allhit(int radius, int buffvalue)
	{
		Collider[] array = Physics.OverlapSphere(this.transform.position, (float)radius);
		int[] num = new int[5];
		num[0] = this.Status.instanceID;
		num[1] = buffvalue;
		num[2] = buffvalue;
		num[3] = 1;
		num[4] = UnityBuiltins.parseInt(this.Status.Level);
		int[] settings = num;
		Collider[] array2 = array;
		foreach (Collider item in array2)
		{
			if (item.CompareTag(this.Enemytag))
			{
				item.SendMessageUpwards("ApplyDamage", settings, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void MonsterDie()
	{
		// A pearl is added while the count is at most the slot value, so the count can reach value
		// plus one. This slot is not filtered by branch.
		if (this.SkillP[1].ID == 32 && (float)this.Status.Pearl <= this.SkillP[1].buffvalue && this.SkillP[1].level != 0)
		{
			this.Status.Pearl = this.Status.Pearl + 1;
			this.GhostPearl(this.Status.Pearl);
			ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, this.SkillP[1].effectID.ToString());
			SendMessage("PlayEffect", this.SkillP[1].effectID, SendMessageOptions.DontRequireReceiver);
		}
		else if (this.SkillP[5].ID == 36 && this.SkillP[5].level != 0 && (this.Branch == "2" || this.Branch == "3"))
		{
			this.Status.AddMana(this.SkillP[5].buffvalue);
		}
	}

	/// <summary>
	/// Shows pearls with index below i and hides the rest; any count of 3 or more shows all three.
	/// </summary>
	public virtual void GhostPearl(int i)
	{
		for (int j = 0; j < this.Pearlp.Length; j++)
		{
			if (j < i)
			{
				this.Pearlp[j].gameObject.SetActiveRecursively(true);
			}
			else
			{
				this.Pearlp[j].gameObject.SetActiveRecursively(false);
			}
		}
	}

	public virtual void SelfDie()
	{
		// On death, slot 7 ID 38 sends buff 18 with the slot value and 2 to every collider within
		// 15 units that has this object's tag, this object included.
		if (this.SkillP[7].ID == 38 && this.SkillP[7].level != 0 && (this.Branch == "1" || this.Branch == "3"))
		{
			int[] num = new int[4];
			num[0] = this.Status.instanceID;
			num[1] = 18;
			num[2] = this.SkillP[7].buffvalue;
			num[3] = 2;
			int[] setArray = num;
			ServerRequest.syncAct(this.GetComponent<PlayerStatus>().instanceID, CommonDefine.ACT_PlayEffect, this.SkillP[7].effectID.ToString());
			SendMessage("PlayEffect", this.SkillP[7].effectID, SendMessageOptions.DontRequireReceiver);
			Collider[] array = Physics.OverlapSphere(this.transform.position, 15f);
			Collider[] array2 = array;
			foreach (Collider item in array2)
			{
				if (item.tag == this.tag)
				{
					item.SendMessage("ApplyBuff", setArray, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Levels come from str starting at index 15, one per slot. The branch then zeroes slots it
	/// does not own: "0" keeps slots 0-1, "1" keeps 0-4, "2" keeps 0-1 and 5-7, and "3" or any
	/// other value keeps all.
	/// </summary>
	public virtual void SetSkillLevel(string[] str)
	{
		int i = 0;
		for (i = 0; i < this.SkillP.Length; i++)
		{
			this.SkillP[i].level = UnityBuiltins.parseInt(str[i + 15]);
		}
		this.Branch = InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText;
		string branch = this.Branch;
		switch (branch)
		{
		case "0":
			this.SkillP[2].level = 0;
			this.SkillP[3].level = 0;
			this.SkillP[4].level = 0;
			this.SkillP[5].level = 0;
			this.SkillP[6].level = 0;
			this.SkillP[7].level = 0;
			break;
		case "1":
			this.SkillP[5].level = 0;
			this.SkillP[6].level = 0;
			this.SkillP[7].level = 0;
			break;
		case "2":
			this.SkillP[2].level = 0;
			this.SkillP[3].level = 0;
			this.SkillP[4].level = 0;
			break;
		}
	}

	public virtual Skillpassive GetSkillexplainAsID(int id)
	{
		PassiveSkill self_ = this;
		// Outside IDs start at 16, so ID 19 maps to slot 3.
		id -= 16;
		self_.Leveattr(id);
		self_.useSkill = new Skillpassive();
		// Unless the level's first digit is 3, the text holds the current level (or the info689
		// text at level 0) and then, after a yellow colour tag, the next-level preview; at first
		// digit 3 only the current text is returned.
		if (self_.SkillP[id].level.ToString().Substring(0, 1) != "3")
		{
			self_.useSkill = self_.Leveattr1(id);
			if (self_.SkillP[id].level.ToString().Substring(0, 1) == "0")
			{
				self_.useSkill.explain = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info839"), ": \n"), AllManage.AllMge.Loc.Get("info689")), "\n [ffff00]"), AllManage.AllMge.Loc.Get("info840")), ": \n"), self_.useSkill.explain);
			}
			else
			{
				self_.useSkill.explain = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info839"), ": \n"), self_.SkillP[id].explain), "\n [ffff00]"), AllManage.AllMge.Loc.Get("info840")), ": \n"), self_.useSkill.explain);
			}
		}
		else
		{
			self_.useSkill.explain = RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info839"), ": \n"), self_.SkillP[id].explain);
		}
		return self_.useSkill;
	}

	/// <summary>
	/// Returns the live slot object with the same 16 offset, so changes made by the caller reach
	/// this component's data.
	/// </summary>
	public virtual Skillpassive GetSkillInfoAsID(int id)
	{
		id -= 16;
		return this.SkillP[id];
	}

	public virtual void Main()
	{
	}
}
