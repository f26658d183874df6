/*
 * A networked skill object that passes its settings to sibling components, applies buffs, damage
 * and effects to colliders it touches, and then destroys itself. The timeout coroutine broadcasts
 * the parameters and target over successive frames, plays the mid effect, waits Objlife seconds
 * and removes the object. Trigger contacts are sorted relative to selftag and handed to SkillFX,
 * with hittime throttling repeat contacts. Outgoing buff and damage messages pass the same guard:
 * PlayerID belongs to this client, or Status is not the local player's.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Skillobject : MonoBehaviour {
	
	public PhotonView photonView;
	public float subskillmove;
	public int skillID;
	public int skilltype;
	public Transform target;
	public Vector3 targetp;
	public int PlayerID;
	public int Damagetype;
	public int attackerLV = 1;
	public int mideffectID;
	public int endeffectID;
	public float Size = 1;
	public int damage;
	public int Hatred;
	public int buffID;
	public int buffvalue;
	public int bufftime;
	public float Objlife = 0.5f;
	public float rehitime= 2.0f;
	public int addbuffvalue;
	public string selftag = "Player";
	public int targetID;
	/// <summary>
	/// Reused payload for the "IDsy" message, ordered skillID, subskillmove, Size, skilltype;
	/// receivers read it by position.
	/// </summary>
	private object[] objsTimeout = new object[4];

	public PlayerStatus Status; 

	/// <summary>
	/// Time of the last applied hit, shared by OnTriggerEnter and OnTriggerStay so entering and
	/// staying count as one throttle.
	/// </summary>
	private float hittime;
	private int tempbuffID;
	private	int tempbuffvalue;
	
	public virtual IEnumerator timeout () {
		yield return null;
		objsTimeout[0] = skillID;
		objsTimeout[1] = subskillmove;
		objsTimeout[2] = Size;
		objsTimeout[3] = skilltype;
		// Parameters go out first, then the target instance ID, then the target point, each a
		// frame apart.
		SendMessage("IDsy", objsTimeout, SendMessageOptions.DontRequireReceiver);
		yield return null;
		
		if(target){
			int targetID = ObjectFinder.GetInstanceID(target.gameObject);
			SendMessage("findtarget", targetID);
		}
		SendMessage("findtargetp", targetp);
		yield return null;
		
		if((skillID == 302 ) || (skillID == 115 )) StartCoroutine(PetStatus()); //魔攻寵物跟屍潮死亡時間不同
		if (mideffectID != 0) PlayskillEffect(mideffectID);	
		// For skills 302 and 115, only the owning client destroys the object and sends SkullRemove
		// with the MonsterNetView ID; the other skills are destroyed on every client.
		yield return new WaitForSeconds(Objlife);
		if((skillID == 302 ) || (skillID == 115 )) {
			if(PlayerUtil.isMine(PlayerID)){
				StartCoroutine(DestroyOb(mideffectID));
				MonsterServerRequest.SkullRemove(((MonsterNetView)transform.GetComponent(typeof(MonsterNetView))).MonsterID);
			}
		} else {StartCoroutine(DestroyOb(mideffectID));}
	}
	
	/// <summary>
	/// Neutral counts as an enemy for the Player side and as a friend for the Enemy side; any other
	/// selftag or collider tag gives None.
	/// </summary>
	public virtual Tagettype Enemytaget(Collider col) {
		if (selftag=="Player" && (col.CompareTag("Enemy") || col.CompareTag("Neutral"))) return Tagettype.Enemy;
		if (selftag=="Player" && col.CompareTag("Player")) return Tagettype.Firend;
		if (selftag=="Enemy" && (col.CompareTag("Enemy") || col.CompareTag("Neutral"))) return Tagettype.Firend;
		if (selftag=="Enemy" && col.CompareTag("Player")) return Tagettype.Enemy;
		return Tagettype.None;
	}

	public virtual void OnTriggerEnter(Collider col) {

		if (skilltype!=7){
			if (Enemytaget(col)==Tagettype.Enemy || Enemytaget(col)==Tagettype.Firend) {
				hittime = Time.time;
				SkillFX(col);
				// This early return means the skill 214 blast below is reached only when skilltype
				// is 7.
				return;
			}
		}
		
		if (skillID== 214 && Enemytaget(col)==Tagettype.Enemy){
			bigBoom(PlayerID,damage,buffvalue);
			if (endeffectID != 0) PlayskillEffect(endeffectID);
			StartCoroutine(DestroyOb(mideffectID));
		}
	}
	
	public virtual IEnumerator OnTriggerStay(Collider col) {
		
		if (skilltype!=7){
			if (Enemytaget(col)==Tagettype.Enemy || Enemytaget(col)==Tagettype.Firend) {
			yield return null;
			// With rehitime 2, a hit at t=10 blocks stays until t is above 12; a contact at
			// exactly 12 is still skipped.
			if (hittime + rehitime >= Time.time) yield break; // ignore repeats
			hittime = Time.time;
			SkillFX(col);
			}
		}
	}
	
	public virtual void SkillFX(Collider col) {
		if (col == null) return;
		
		// Friendly targets get buff 37 as 18, and 35, 36 or 38 as 17.
		tempbuffID = buffID;
		tempbuffvalue = buffvalue;
		if (Enemytaget(col)==Tagettype.Firend && buffID == 37) tempbuffID = 18;
		else if (Enemytaget(col)==Tagettype.Firend && 
				(buffID == 35 ||  buffID == 36 || buffID == 38) ) 
			tempbuffID = 17;
		
		// Scaling tests the original buffID: 17 or 18 scale by Hatred percent (50 at Hatred 200
		// gives 100), and 11–16 or 35–38 by damage percent (20 at damage 300 gives 60).
		if (buffID == 17 ||  buffID == 18) {tempbuffvalue = (int)(buffvalue * Hatred * 0.01f);}
		
		else if ((buffID >= 11 && buffID <= 16) || (buffID >= 35 && buffID <= 38) ) tempbuffvalue = (int)(buffvalue * damage * 0.01f);

		// Enemies take buffs 1–16 and 34–38; friends take buffs 17 and above.
		if (Enemytaget(col)==Tagettype.Enemy && ((buffID > 0 && buffID <= 16) || (buffID <= 38 && buffID >= 34)) ||
			Enemytaget(col)==Tagettype.Firend && buffID >= 17) {
			
			
			if( PlayerUtil.isMine(PlayerID) || !Status.isMine)
			col.SendMessage("ApplyBuff", new int[] { PlayerID, tempbuffID, tempbuffvalue, bufftime }, SendMessageOptions.DontRequireReceiver);
		}
		
		//目標
		if (Enemytaget(col)==Tagettype.Enemy &&
			(skillID == 304 || skillID == 305) && (addbuffvalue != 0)
			) 
			if( PlayerUtil.isMine(PlayerID) || !Status.isMine)
			col.SendMessage("ApplyBuff", new int[] { PlayerID, 11, addbuffvalue, 6 }, SendMessageOptions.DontRequireReceiver);
		
		if (Enemytaget(col)==Tagettype.Enemy && damage > 0) 
			if( PlayerUtil.isMine(PlayerID) || !Status.isMine)
			col.SendMessage("ApplyDamage", new int[] { PlayerID, damage, Hatred, Damagetype, attackerLV }, SendMessageOptions.DontRequireReceiver );
		
		// Receives the scaled tempbuffvalue, not the raw buffvalue.
		if (skillID == 310 ||skillID == 312 || skillID == 314) allHatred(tempbuffvalue); //新法師技巧
		
		// Because && binds tighter than ||, the friendly branch also needs buffID of at least 34.
		if (endeffectID != 0 
			&& ((Enemytaget(col)==Tagettype.Enemy && ((buffID >= 0 && buffID <= 16) || (buffID <= 38 && buffID >= 34)))||
				(Enemytaget(col)==Tagettype.Firend && buffID >= 17) && (buffID >= 34)) 
			) 
		{
			
			if( PlayerUtil.isMine(PlayerID) || !Status.isMine)
			PlayskillEffect(endeffectID);
		}
		
		if (skillID == 104 || skillID == 105 || skillID == 110 || skillID == 115
				|| skillID == 202 || skillID == 208 || skillID == 211 || skillID == 305 || skillID == 314
			)
			huandong(1,transform.position ); //技巧晃動
		
		// Type 6 objects are removed after their first applied hit.
		if (skilltype == 6) StartCoroutine(DestroyOb(mideffectID)); //shoot and Dis
	}
	
	public virtual void ServerReturnDesMe()
	{
		StartCoroutine(DestroyOb(mideffectID));
	}
	
	public virtual void huandong(int ID, Vector3 position){
		newCamera.huandong(ID,position);
	}
	
	/// <summary>
	/// Unspawns the mid effect on this object and its children, waits two frames, then
	/// network-destroys it; any exception from the destroy is swallowed.
	/// </summary>
	public virtual IEnumerator DestroyOb(int mideffectID) {
		
		if(mideffectID != 0){ UnEffect(mideffectID); }
		
		yield return null;
		
		yield return null;
		if(skillID != 302 || skillID != 115) {
			try {
				PhotonNetwork.Destroy(gameObject);
			} catch (System.Exception) {
			}
		}
	}
	
	/// <summary>
	/// For example, damage 100 gives a pet maximum health of 600.
	/// </summary>
	public virtual int GetPetMaxHealth() { return damage * 2 + 400;}
	
	/// <summary>
	/// Sets the pet's attack to 80% of damage and its lifetime to Objlife minus 3, truncated (30
	/// gives 27). It then polls once per frame until FindWithID returns the owner before setting
	/// enemy tags and copying the buff into Petdebuff.
	/// </summary>
	public virtual IEnumerator PetStatus() {
  
		MonsterStatus Status = (MonsterStatus)transform.GetComponent(typeof(MonsterStatus));
		MonsterAI MAI = (MonsterAI)transform.GetComponent(typeof(MonsterAI));
		tag = selftag;
		Status.ATK = (int)(damage * 0.8f);
		Status.Maxhealth = GetPetMaxHealth().ToString();
		Status.Health = Status.Maxhealth;
		Status.Pettime = (int)(Objlife-3);

		while(!MAI.targetm){
			MAI.targetm = Status.FindWithID(PlayerID, selftag);
			yield return null;
		}
		MAI.setenemytag();
		if(skillID == 302 || skillID == 115)
		if (buffID != 0) {
				Petdebuff petff = (Petdebuff)transform.GetComponent(typeof(Petdebuff));
				petff.buffID = buffID;
				petff.buffvalue = buffvalue;
				petff.bufftime = bufftime;			
		}
	}
	
	/// <summary>
	/// The tag stays unchanged when no object has that instance ID.
	/// </summary>
	public virtual void Settag(int PlayerviewID)
	{
		GameObject Playerview = ObjectAccessor.GetObjectByInstanceID(PlayerviewID);
		if(Playerview) tag = Playerview.tag;
	}

	/// <summary>
	/// Hits colliders within 8 units, with damage falling linearly to zero at 6 units: damage 200
	/// at distance 3 deals 100. The damage value doubles as hatred, with damage type 3.
	/// </summary>
	public virtual void bigBoom(int PlayerID,int damage ,int buffvalue) {
		huandong(3, transform.position);
		tempbuffID = buffID;
		tempbuffvalue = buffvalue;
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 8);
		foreach (Collider up in hitColliders)
		{
			Vector3 pos = up.ClosestPointOnBounds(transform.position);
			float dis = Vector3.Distance(pos, transform.position);
			float dmgPercent = 1.0f - Mathf.Clamp01(dis/6);
			dmgPercent *= damage;
			if (Enemytaget(up)==Tagettype.Enemy){
				if( PlayerUtil.isMine(PlayerID) || !Status.isMine){
				up.SendMessage("ApplyBuff", new int[] { PlayerID, tempbuffID, tempbuffvalue, bufftime }, SendMessageOptions.DontRequireReceiver);
				// SendMessageUpwards lets a parent of the hit collider receive the damage.
				up.SendMessageUpwards("ApplyDamage", new int[] { PlayerID, (int)dmgPercent, (int)dmgPercent, 3, attackerLV },  SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	void allHatred(int buffvalue) //新法師技巧
	{
		// Each enemy collider within 25 units gets {PlayerID, 0, buffvalue} sent upwards.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 25);
		int[] saveHatreds = new int[3] { PlayerID, 0,buffvalue};
		foreach (Collider up in hitColliders)
		{
			if (Enemytaget(up)==Tagettype.Enemy) 
				up.SendMessageUpwards("saveHatred",saveHatreds,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void PlayskillEffect(int i){
		// No effect is spawned when the pool is absent.
		if(AllResources.EffectGamepoolStatic) AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
	}
	
	public virtual void UnEffect(int i){
		// Reaches this object and all its children.
		gameObject.BroadcastMessage("Unspawn", i,  SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main () {}
}
