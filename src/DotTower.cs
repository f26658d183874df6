/*
 * Runs a networked tower. Start sets the tower's tag, enemy tag, bullet effects and damage type
 * from tw.team, scales damage and health by dungeon level, then loops until dead. Each pass fires
 * through Shoot when CanSeeTarget finds the closest enemy-tagged object in range, and otherwise
 * idles for half a second. Shoot spawns a Bulletobject through PhotonNetwork, aimed at the target.
 * ApplyDamage sends Health to all clients; on reaching zero it broadcasts Die, which dissolves the
 * tower, and changes the killer's PVP values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DotTower : MonoBehaviour
{
	/// <summary>
	/// tw.team drives tagging and bullet choice; DOTMonsterControl matches tw.posID against a
	/// unit's lane to pick this tower as a target.
	/// </summary>
	public TowerClass tw;
	
	//攻击信息
	
	public bulletType remoteType;
	/// <summary>
	/// Replaced in Start according to the team.
	/// </summary>
	public string Enemytag = "Player";
	
	PhotonView photonView;
	
	int mideffect;
	int endeffect;
	
	public Damagestype DamagetypeAttack;
	
	
	/// <summary>
	/// Compared with the straight-line distance to the target in CanSeeTarget.
	/// </summary>
	public int attackRange = 16;	//攻击范围
	/// <summary>
	/// Shoot waits this minus 1 second before firing and 0.7 seconds after, so the default cycle is
	/// 1.5 + 0.7 = 2.2 seconds.
	/// </summary>
	public float delayAttackTime = 2.5f;//攻击延迟
	
	GameObject fxobject;//投掷物的预制体
	
	
	/// <summary>
	/// Used only until Start replaces it with the level-scaled value.
	/// </summary>
	int damageT = 10;
	
	float lastatktime;
	public Transform targetp;

	//索敌信息
	float settime = 0.0f;
	BattlefieldCityItem battlefieldCI;
	int pnumber;
	int damage;
	int Damagetype;
	//生命值
	public int Health = 10;
	public bool dead;
	//奖励
	PlayerStatus usePS;
	PlayerStatus[] pss;
	public AudioClip hitSound;
	public AudioClip deadSound;
	//======================================模式功能区
	
	public IEnumerator Start() {
		
		
		// Tagged from the local player's view: a tower on the local team hunts "Enemy" objects,
		// and an opposing tower hunts "Player" objects.
		if (UIControl.myTeamInfo != tw.team) {
			tag = "Enemy";
			Enemytag = "Player";
		} else {
			tag = "Player";
			Enemytag = "Enemy";
		}
		
		photonView = GetComponent<PhotonView>();
		
		//射击种类
		switch (tw.team) {
		// Team "0" fires ice arrows and team "1" fireballs; any other team keeps the bullet type
		// set in the inspector.
		case "0":
			remoteType = bulletType.icearrow;//远程种类
			break;
		case "1":
			remoteType = bulletType.fireball;
			break;
		default:
			break;
		}
		
		// Maps the bullet type to its mid-flight effect, impact effect and damage type; an
		// unmatched type leaves the effect IDs at 0.
		switch (remoteType) {
		case bulletType.arrow:
			mideffect = 55;
			endeffect = 3;
			DamagetypeAttack = Damagestype.PhysicalBlunt;
			break;
		case bulletType.icearrow:
			mideffect = 45;
			endeffect = 58;
			DamagetypeAttack = Damagestype.IceDamage;
			break;
		case bulletType.fireball:
			mideffect = 73;
			endeffect = 59;
			DamagetypeAttack = Damagestype.FireDamage;
			break;
		case bulletType.Darkbarrow:
			mideffect = 74;
			endeffect = 76;
			DamagetypeAttack = Damagestype.DarkFamage;
			break;
		case bulletType.Poisonarrow:
			mideffect = 56;
			endeffect = 75;
			DamagetypeAttack = Damagestype.PoisonDamage;
			break;
		default:
			break;
			
		}
		
		// Four frames pass before DungeonControl values are read.
		yield return 1;
		yield return 1;
		yield return 1;
		yield return 1;
		
		
		// Level 2 on map level 3 gives 2 * 3 * 100 = 600 damage per shot and 2000 health.
		damageT = DungeonControl.level * DungeonControl.NowMapLevel *100;
		
		Health = DungeonControl.level * 1000;
		
		// Each pass waits for a full Shoot or Idle, so a tower that dies ends the loop after the
		// current pass.
		while (!dead) {
			if (CanSeeTarget ()) {
				
				yield return StartCoroutine("Shoot");
				
			} else {
				yield return StartCoroutine(Idle());
			}
		}
		
	}
	
	public IEnumerator  Idle (){
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// Loads the bullet prefab once and keeps it in fxobject for later shots.
	/// </summary>
	public IEnumerator  Shoot (){
		
		//射击预制体给他赋值
		if (fxobject == null) {
			fxobject =  ( GameObject)Resources.Load("BulletObject1", typeof(GameObject)); 
		}
		
		//火球飞出去的时间
		yield return new WaitForSeconds(delayAttackTime - 1);
		
		// Checked after the wait, since the target may have gone during it.
		if (targetp) {
			photonView.RPC("PlayAudio",PhotonTargets.All,2);
			
			// Spawned 9 units above the tower through PhotonNetwork, so every client gets the
			// bullet. It is aimed at a point 2 units above where the target stands at the moment
			// of firing.
			GameObject cc = PhotonNetwork.Instantiate(fxobject.name,transform.position + transform.up*9 ,transform.rotation,0);
			Bulletobject skillobject = (Bulletobject) cc.GetComponent(typeof(Bulletobject));
			skillobject.targetp =targetp.transform.position + transform.up * 2;
			skillobject.PlayerID =  UnityScript.Lang.UnityBuiltins.parseInt(photonView.viewID);
			skillobject.Damagetype = (int) DamagetypeAttack;//伤害类型
			skillobject.attackerLV = 1;
			skillobject.mideffectID =mideffect;
			skillobject.endeffectID =endeffect;
			skillobject.damage = damageT;
			skillobject.Enemytag = Enemytag;
			
		}
		
		
		
		//等待火球消失
		yield return new WaitForSeconds( 0.7f);
		
		
		//攻击发送回去
		lastatktime = Time.time;
		
	}
	
	
	/// <summary>
	/// Also stores the closest enemy in targetp as a side effect. Returns false if there is no
	/// enemy or it is beyond attackRange. It returns true only if a line between points 3 units
	/// above each position hits some collider.
	/// </summary>
	public bool  CanSeeTarget (){
		
		targetp = FindClosestEnemy();
		if (!targetp)
			return false;
		
		if (! ((Vector3.Distance(transform.position,targetp.position) <= attackRange)) ){
			return false;
		}
		
		
		RaycastHit hit = new RaycastHit();
		
		if (!Physics.Linecast(  new Vector3(transform.position.x,transform.position.y + 3,transform.position.z),new Vector3(targetp.position.x,targetp.position.y+3,targetp.position.z),out hit))
			return false;
		
		return true;
		
		
	}
	
	/// <summary>
	/// An opposing BattlefieldCityItem entering the trigger is told to target this tower, at most
	/// once per second.
	/// </summary>
	public void  OnTriggerEnter ( Collider other  ){
		
		
		battlefieldCI = ( BattlefieldCityItem)other.gameObject.GetComponent(typeof(BattlefieldCityItem));
		if ( battlefieldCI &&  battlefieldCI.myTeam != tw.team) {
			if (! (Time.time < (settime + 1)) ) {
				settime = Time.time;
				other.SendMessage("Settargetp",transform,SendMessageOptions.DontRequireReceiver);
			}
		}
		
		
		
	}
	
	
	/// <summary>
	/// Compares squared distances, which keeps the same order as real distances without square
	/// roots. Returns null when nothing carries the tag.
	/// </summary>
	Transform FindClosestEnemy (){
		// Find all game objects tagged with Enemytag
		GameObject[] gos; gos = GameObject.FindGameObjectsWithTag(Enemytag);
		GameObject closest =  null;
		float distance = float.PositiveInfinity;
		
		foreach (GameObject go  in gos) {
			Vector3 diff = ( go.transform.position - transform.position);
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance) {
				closest = go;
				distance = curDistance;
			}
		}
		
		if (!closest)
			return null;
		
		return closest.transform;
	}
	
	
//==================================//伤害处理区
	
	public void  ApplyDamage ( int[] info  ){
		// Uses the same info layout as the core: [0] attacker, [1] damage, [3] damage type. The
		// guard stops a dead tower from taking damage again.
		if (dead)
			return ;
		pnumber = info[0];
		damage = info[1];
		Damagetype = info[3];
		
		photonView.RPC("PlayEffect",PhotonTargets.All,133);
		Health -= damage;
		if (Damagetype > 5) {
			AllResources.FontpoolStatic.SpawnEffect(6,transform,"暴击!",2);
            AllResources.FontpoolStatic.SpawnEffect(4, transform, damage + "", 2.5f);
        } else {
            AllResources.FontpoolStatic.SpawnEffect(0, transform, damage + "", 2.5f);
		}
		photonView.RPC("SynHealth",PhotonTargets.All,Health);
		
		if ( !dead &&  (Health <= 0)) {
			photonView.RPC("PlayEffect",PhotonTargets.All,29);
			
			photonView.RPC("Die",PhotonTargets.All);
			
			
			// The attacker number is matched against PlayerStatus.PlayerID; if found, that
			// player's PVP points change by -20 and a DESTORY entry of 20 is added.
			usePS = FindPlayerAsID(info[0]);
			if (usePS) {
				usePS.AddPVPPoint(-20);
				usePS.AddPVP8Info(PVP8InfoType.DESTORY, 20);
			}
		}
		
	}
	
	/// <summary>
	/// Scans all PlayerStatus objects and returns the first whose PlayerID matches, or null if none
	/// does.
	/// </summary>
	public PlayerStatus  FindPlayerAsID ( int  id  ){
		pss = ( PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
		for (int i = 0; i < pss.Length; i++) {
			if (pss[i].PlayerID == id) {
				return pss[i];
			}
		}
		return null;
	}

    [RPC]
    public void Die()
    {
        // Unlike the core's Die, this only dissolves the tower and starts no end-of-match flow.
        dead = true;
        tag = "Ground";
        StartCoroutine(Burn());
    }

	public IEnumerator Burn()
	{
		// The renderer is taken from the first MeshRenderer in the tower or its children.
		MeshRenderer bodymesh =(MeshRenderer)GetComponentInChildren(typeof(MeshRenderer));
		Material m_Mat = bodymesh.renderer.material;
		m_Mat.shader = Shader.Find("Dissolve/Dissolve_TexturCoords");
		m_Mat.SetColor("_DissColor", new Color(1, 0.2f, 0, 1));
		m_Mat.SetTexture("_DissolveSrc", AllManage.NoisemapStatic);
		float m_fTime = 0;
		if (PhotonNetwork.isMasterClient)
			photonView.RPC("PlayEffect", PhotonTargets.All, 164);
		
		while (m_fTime <= 1f)
		{
			m_Mat.SetFloat("_Amount", m_fTime);
			m_fTime += Time.deltaTime;
			yield return null;
		}
		gameObject.SetActiveRecursively(false);
	}
	
	
	public void  GameOver (){
		
		// Shows a confirmation dialog that calls ReturnLevel on this object by name.
		AllManage.qrStatic.ShowQueRen(this.gameObject,"ReturnLevel","messages001");
		
		
	}
	
	
	/// <summary>
	/// Same exit sequence as the core: one frame passes before leaving the room and loading
	/// "Loading 1".
	/// </summary>
	public IEnumerator  ReturnLevel (){
		
		Loading.Level =DungeonControl.ReLevel;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		AllManage.UICLStatic.RemoveAllTeam();
		alljoy.DontJump=true;
		
		yield return 1;
		
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning=false;
		
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}
	
	
//=========================================同步功能区
	
	[RPC]
	public void  SynHealth ( int  P  ){
		// Overwrites local health with the sender's value.
		Health = P;
	}
	
	[RPC]
	public void  hitanimation (){
		// Plays only if a "hit" clip exists.
		if (animation["hit"] != null) {
			animation.CrossFade("hit",0.1f);
		}
	}
	
	
	[RPC]
	public void  PlayEffect ( int  i  ){
		// Spawns pooled effect i at the tower on each client that receives the RPC.
		AllResources.EffectGamepoolStatic.SpawnEffect(i,transform);
	}
	[RPC]
	public void  showtishi ( string  Str  ){
		// Shows the message with the plain Show call, where the core uses ShowBlue.
		AllManage.tsStatic.Show(Str);
	}
	[RPC]
	public void  PlayAudio ( int  i  ){
		// 1 plays the hit sound and 2 the death sound, each only if assigned.
		switch( i){
		case 1:
			if (hitSound)
				audio.PlayOneShot(hitSound);
		        break;
		case 2:
			if (deadSound)
				audio.PlayOneShot(deadSound);
		        break;
		default:
			break;
		}
	}

	
}
