/*
 * Gives a soul pet two skills from the shared dungeon skill table and runs them as coroutines.
 * Type 0 plays a combo of animations, each hit spawning a networked skill object that carries the
 * skill's damage and buff data. Type 1 opens a 14-second ring that ticks every 3 seconds. Effects
 * and animations play locally through SendMessage and are mirrored with ServerRequest.syncAct.
 * Awake must run before ReadyPetSkill, and ReadyPetSkill before Skill.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoulPetSkill : MonoBehaviour {
	
	public GameSkill[] SkillP;
	/// <summary>
	/// True while Skill runs a skill; for rings it clears after half a second even though the ring
	/// keeps going.
	/// </summary>
	public bool busy;
	/// <summary>
	/// Owner id written into every damage and buff payload; set by SetPlayerID or AcceptSummon.
	/// </summary>
	int PlayerID;
	/// <summary>
	/// Aim point computed at the start of ActiveSkill and handed to each spawned skill object.
	/// </summary>
	Vector3 targetp;
	GameObject cc;
	PhotonView photonView;
	
	string Enemytag = "Enemy";
	SoulPetAI MAI;
	Animation anim_;
	
	int CanCombat = 1;
	int CanChange = 1;
	int CanRefes = 1;
	int CanSelf = 1;
	
	MonsterNetView MNetView;
	
	public virtual void Awake(){
		photonView = GetComponent<PhotonView>();
		MAI = GetComponent<SoulPetAI>();
		anim_ = GetComponentInChildren<Animation>();
	}
	
	public virtual void SetPlayerID(int id){
		PlayerID = id;
	}
	
	public virtual void ReadyPetSkill(int ProID){
		
		SkillP = new GameSkill[2];
		
		SkillP[0] = new GameSkill();
		SkillP[1] = new GameSkill();
		
		// Both slots come from fixed offsets into the table, so ProID 2 picks entries 48 and 53.
		SkillP[0] = DungeonControl.AllSkiss[ProID+46];
		SkillP[1] = DungeonControl.AllSkiss[ProID+51];
		
		
		// Only the first skill gets the pet's own attack clip, which needs anim_ from Awake.
		SkillP[0].animation = anim_["attacke1"].clip;
		
	}
	
	/// <summary>
	/// A null slot does nothing and leaves busy untouched; an sType other than 0 or 1 sets busy and
	/// clears it again at once.
	/// </summary>
	public virtual IEnumerator Skill(int i){			
			
		if(SkillP[i] != null){
			busy = true;
			int a = SkillP[i].sType;
			
			switch(a){
			case 0:
				
				yield return StartCoroutine(ActiveSkill(i));
				break;
			case 1:
				
				// The ring is not awaited, so busy drops after 0.5 seconds while the ring runs on.
				StartCoroutine(OpenRing(i));
				yield return new WaitForSeconds(0.5f);
				break;
			}
			busy = false;
		}
	}
	
	public virtual void AcceptSummon (string SData) {
		MNetView = gameObject.GetComponent(typeof(MonsterNetView)) as MonsterNetView;
		
		if(MNetView == null)
			MNetView = gameObject.AddComponent(typeof(MonsterNetView)) as MonsterNetView;
		
		if (MNetView != null && MNetView.MonsterID == 0)
    	{
			// Only an unset id is replaced, using the character code of the first character, so
			// SData must not be empty then.
			MNetView.MonsterID = (int)SData[0];
			MonsterHandler.GetInstance ().RegisterNewSkull (MNetView);
		}
		PlayerID = MNetView.MonsterID;
		
		// The pet takes its summoner's tag, then MonsterAI, when present, resets its enemy tag.
		GameObject Owner = ObjectFinder.FindTargetGameObject(MNetView.SummonerID);
		if(Owner != null)
		tag = Owner.tag;
		MonsterAI ai = GetComponent(typeof(MonsterAI)) as MonsterAI;
		
		if(ai!= null)
			ai.setenemytag ();
	}
	
	public virtual IEnumerator ActiveSkill(int i){
				
		// With a target, the aim point is 20 units beyond it along the pet's facing; without one
		// it is 40 units ahead. Both are raised 2 units.
		if(MAI.targetp)
		targetp = MAI.targetp.transform.position+transform.forward*20+transform.up*2;
			else
			targetp = transform.position+transform.up*2+transform.forward*40;
		
		yield return new WaitForSeconds(0.2f);

		
		if(SkillP[i].startID != 0)
		{
			SendMessage("PlayEffect", SkillP[i].startID);
			ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulPlayEffect, SkillP[i].startID.ToString());
		}
		
		combo = SkillP[i].batterNum;
		// Each hit waits the clip length minus 0.5 seconds, spawns, then waits 0.5, so batterNum 3
		// with a 1.5-second clip takes about 4.5 seconds after the first 0.2; a batterNum of zero
		// or less spawns nothing.
		while(combo > 0){
			if(SkillP[i].animation != null)
			{
				SendMessage("SyncAnimation", SkillP[i].animation.name);
				ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulSyncAnimation, SkillP[i].animation.name);
				yield return new WaitForSeconds(SkillP[i].animation.length-0.5f);
			}
			CallObject(i);
			yield return new WaitForSeconds(0.5f);
			combo--;
		}
	}
	
	/// <summary>
	/// Spawns the skill's effect prefab over the network at the spot chosen by skillType and copies
	/// the skill's settings onto its MonsterSkillobject; types 0 to 3 are parented so they move
	/// with the pet.
	/// </summary>
	public virtual void CallObject(int i){
		
		cc = (PhotonNetwork.Instantiate(SkillP[i].fxobject.name, ObjectPosition(SkillP[i].skillType), transform.rotation,0));
		
		MonsterSkillobject cskill = (MonsterSkillobject)cc.GetComponent(typeof(MonsterSkillobject));
		
		cskill.targetp = targetp;
		cskill.PlayerID = PlayerID;
		
		cskill.Damagetype = SkillP[i].damageType;
		cskill.attackerLV = MAI.Level;
		cskill.skilltype = SkillP[i].skillType;
		cskill.scope = SkillP[i].scope;
		
		cskill.mideffectID = SkillP[i].middleID;
		cskill.endeffectID = SkillP[i].endID;
		
		// damageValue is a percent of the pet's damage, truncated: 150 with MAI.damage 80 gives
		// 120.
		cskill.damage = (int)(SkillP[i].damageValue*MAI.damage*0.01f);
		cskill.buffID = SkillP[i].buffID;
		cskill.buffvalue = SkillP[i].buffValue;
		cskill.bufftime = SkillP[i].buffTime;
		
		cskill.selftag = "Player";
		
		if(SkillP[i].skillType <= 3)
			cc.transform.parent = transform;
	}
	
	public virtual void RPCCallObject(string[] strs){
		// strs holds the prefab name followed by the x, y and z of the spawn position as text.
		GameObject cc = (PhotonNetwork.Instantiate(strs[0], new Vector3(float.Parse(strs[1]),float.Parse(strs[2]),float.Parse(strs[3])), transform.rotation,0));
	}
	
	/// <summary>
	/// Maps a skillType to a spawn point around the pet; types not listed leave the zero vector,
	/// the world origin.
	/// </summary>
	Vector3 ObjectPosition(int i){
		
		Vector3 po = new Vector3();
		switch(i){
		case 0:
		case 1:
		case 5:
		case 7:
			
			po = transform.position+transform.up*2+transform.forward*2;
			break;
		case 2:
			
			po = transform.position+transform.up*2+transform.forward*5;
			break;
		case 3:
			
			po = transform.position+transform.up*2;
			break;
		case 4:
			
			if(MAI.targetp)
			po = MAI.targetp.transform.position+transform.up*2;
			else
			po = transform.position+transform.forward*10+transform.up*2;
			break;
		case 6:
			
			// Integer Random.Range excludes its upper bound, so the sideways offset runs from -5
			// to 4 units.
			po = transform.position+transform.forward*4+transform.right*Random.Range(-5,5);
			break;
		case 8:
			
			po = transform.position+transform.up*2+transform.forward*Random.Range(0,10)+transform.right*Random.Range(-10,10);
			break;
		}
		
		return po;
	}
	
	public virtual IEnumerator OpenRing(int i){
		
		if(SkillP[i].startID!=0)
		{
			SendMessage("PlayEffect",SkillP[i].startID);
			ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulPlayEffect, SkillP[i].startID.ToString());
		}
		
		
		// Ring loops run only while OpenR is true, so this flag sets the ring's 14-second
		// lifetime; a skillType above 2 starts no ring but still toggles the flag.
		SkillP[i].OpenR = true;
		if(SkillP[i].skillType <= 2)
			StartCoroutine(Ring(SkillP[i].skillType,i));
		yield return new WaitForSeconds(14);
		SkillP[i].OpenR = false;
	}
	
	/// <summary>
	/// Type 0 damages enemies in range, type 1 buffs them, and type 2 buffs the AI's current
	/// target, one tick every 3 seconds while OpenR holds.
	/// </summary>
	public virtual IEnumerator Ring(int tpye, int i)
	{
		
		if (tpye == 0) 
		{
			while (SkillP[i].OpenR && tpye == 0) 
			{
				// bb is one field shared by every Ring coroutine on this pet, so two rings cannot
				// tick at the same time.
				if (bb) 
				{
					bb = false;
					// Radius is (scope + 1) * 3 + 2, so scope 0 gives 5 and scope 2 gives 11; the
					// damage is buffValue taken as a percent of MAI.damage.
					allhit ((SkillP[i].scope + 1) * 3 + 2, (int)(SkillP[i].buffValue * MAI.damage * 0.01f), SkillP[i].damageType);
					
					if (SkillP[i].middleID != 0) {
						SendMessage("PlayEffect", SkillP[i].middleID);
						ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulPlayEffect, SkillP[i].middleID.ToString ());
					}

					yield return new WaitForSeconds (3);
					bb = true;
				}
				// Polling each frame lets the loop end soon after OpenR clears, though a tick
				// already waiting finishes its 3 seconds first.
				yield return null;
			}
		} 
		else if(tpye ==1) 
		{
			while (SkillP[i].OpenR && tpye == 1) 
			{
				if (bb) 
				{
					bb = false;
					allbuff ((SkillP[i].scope + 1) * 3 + 2, SkillP[i].buffID ,SkillP[i].buffValue, SkillP[i].buffTime, Enemytag);
					
					if (SkillP [i].middleID != 0) {
						SendMessage ("PlayEffect", SkillP [i].middleID);
						ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulPlayEffect, SkillP[i].middleID.ToString());
					}

					yield return new WaitForSeconds (3);
					bb = true;
				}
				yield return null;
			}
		}
		else 
		{
			while (SkillP[i].OpenR && tpye == 2) 
			{
				if (bb) 
				{
					bb = false;
					if (MAI.targetm)
						addbuff (MAI.targetm, SkillP[i].buffID, SkillP[i].buffValue,SkillP[i].buffTime);
					
					if (SkillP [i].middleID != 0) {
						SendMessage ("PlayEffect", SkillP [i].middleID);
						ServerRequest.syncAct (MAI.targetID, CommonDefine.ACT_SoulPlayEffect, SkillP[i].middleID.ToString());
					}

					yield return new WaitForSeconds (3);
					bb = true;
				}
				yield return null;
			}
		}
	}
	
	void addbuff(Transform target, int buffID, int buffValue, int bufftime)
	{
		// Buff payload: owner id, buff id, buffValue as a percent of MAI.damage, and duration.
		int[] integers = new int[] {PlayerID, buffID, (int)(buffValue * MAI.damage * 0.01f), bufftime};
		target.SendMessageUpwards("ApplyBuff", (int[])integers,SendMessageOptions.DontRequireReceiver);
	}
	void allhit(int radius, int buffValue, int damagetype)
	{
		
		// An enemy with several colliders in range receives the message once per collider.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, radius);
		// buffValue arrives already scaled by MAI.damage from the caller.
		int[] integers = new int[] {PlayerID, buffValue, buffValue, damagetype, MAI.Level};
		
		foreach(Collider h in hitColliders)
		{
			if(h.CompareTag(Enemytag))
				h.SendMessageUpwards("ApplyDamage", (int[])integers,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void allbuff(int radius, int buffID, int buffValue, int bufftime, string tag)
	{
		
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, radius);
		int[] integers = new int[] {PlayerID, buffID, (int)(buffValue * MAI.damage * 0.01f), bufftime};
		
		foreach(Collider h in hitColliders)
		{
			if(h.CompareTag(Enemytag))
				h.SendMessageUpwards("ApplyBuff", (int[])integers,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	/// <summary>
	/// Remaining hits of the current ActiveSkill combo, kept as a field rather than a local.
	/// </summary>
	int combo = 1;
	bool bb = true;

}
