/*
 * Runs one team's networked core object. On the master client, DotaStart waits for
 * PlayerStatus.MainCharacter and then starts a repeating wave timer. Each wave tells every active
 * spawner to call monsters and starts Settarget, which steers enemy-team BattlefieldCityItem units
 * toward the first living tower in their lane, or else toward this core. ApplyDamage lowers Health
 * and sends it to all clients through RPCs. When Health reaches zero, the Die RPC marks the core
 * dead, dissolves its mesh and runs the end-of-match countdown that leads to ReturnLevel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DOTMonsterControl : MonoBehaviour
{
	//攻击
	
	public MonsterSpawn[] MonsterSp;
	public MonsterSpawn MonsterSpBoss1;
    public MonsterSpawn MonsterSpBoss2;
	/// <summary>
	/// Wave counter, raised before each wave, so the first wave is 1; CallMonster receives both the
	/// new count and the previous one.
	/// </summary>
	public int attacktime;
	
	private PhotonView photonView;
	public DotTower[] Towers;
	

	//主状态信息
	public string myTeam;
	
	/// <summary>
	/// Cached from the PhotonView in Awake.
	/// </summary>
	public int viewID;
	//索敌信息

	float settime = 0.0f;
	BattlefieldCityItem[] gos;
	int pnumber;
	int damage;
	int Damagetype;
	
	
	/// <summary>
	/// 10 acts as a marker: Start replaces it only if it is still 10 after its delay, so a value
	/// already set through SynHealth is kept.
	/// </summary>
	public int Health = 10;
	public bool dead;


	//effect
	public MeshRenderer bodymesh;
	public AudioClip hitSound;
	public AudioClip deadSound;
	
	//======================================模式功能区
	public void  Awake (){
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		viewID = photonView.viewID;

	}
	
	
	public IEnumerator  Start (){
		// Tagged from the local player's point of view, so tag searches on each client see an
		// opposing core as "Enemy".
		if (UIControl.myTeamInfo != myTeam)
			tag = "Enemy";
		else
			tag = "Player";
		
		// Waits 5 seconds plus four frames before reading DungeonControl.level.
		yield return new WaitForSeconds(5);
		yield return 1;
		yield return 1;
		yield return 1;
		yield return 1;
		
		// At level 3, for example, Health becomes 3000.
		if (Health == 10)
          Health = DungeonControl.level * 1000;
		
    }

    public IEnumerator DotaStart()
    {
        if (PhotonNetwork.isMasterClient)
        {
            while (!PlayerStatus.MainCharacter)
                yield return null;

            yield return 1;

            // First wave 5 seconds after this call, then one every 45 seconds.
            InvokeRepeating("Callattack", 5, 45);

        }
    }
	
	public void  Callattack (){
		attacktime++;
        // AllBuffered also delivers the wave announcement to clients that join later.
        photonView.RPC("showtishi", PhotonTargets.AllBuffered, "第 " + attacktime + " 波攻击即将开始！");
        foreach(MonsterSpawn mss in MonsterSp)
        {
			
            // Spawners whose GameObject is inactive are skipped for this wave.
            if (mss.gameObject.active)
            {
                StartCoroutine(mss.CallMonster(attacktime, attacktime - 1));
            }
        }
		// Each wave starts one more Settarget loop.
		StartCoroutine(Settarget());
	}
	
	public void   OnTriggerEnter ( Collider other  ){
		
		if (other.CompareTag("Enemy")) {
			// With the 3-second gate, enemies entering at t=10, t=12 and t=13 trigger at 10 and 13
			// only.
			if (! (Time.time < (settime + 3)) ) {
				photonView.RPC("PlayEffect",PhotonTargets.AllBuffered,133);
				settime = Time.time;
				// The entering object is asked to target this core; objects without a Settargetp
				// receiver are ignored.
				other.SendMessage("Settargetp",transform,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Runs every frame. For each item not on this team, sSOne lets only the first living tower
	/// whose tw.posID equals the item's myPosLu become its target. If no such tower exists, the
	/// item targets this core.
	/// </summary>
	public IEnumerator  Settarget (){
		while (true) {
			gos = ( BattlefieldCityItem[])FindObjectsOfType(typeof(BattlefieldCityItem));
			foreach (BattlefieldCityItem b  in gos) {
				if (b.myTeam != myTeam) {
					bool sSOne = true;
					for (int i = 0; i < Towers.Length; i++) {
						if (Towers[i].tw.posID == b.myPosLu  && !Towers[i].dead &&  sSOne ) {
							sSOne = false;
							
							b.gameObject.SendMessage("Settargetm",Towers[i].gameObject.transform,SendMessageOptions.DontRequireReceiver);
						}
					}
					
					
					
					if (sSOne) {
						b.gameObject.SendMessage("Settargetm",transform,SendMessageOptions.DontRequireReceiver);
					}
				}
				
			}
			yield return 1;
		}
	}
	
	/// <summary>
	/// info[0] is the attacker number, info[1] the damage and info[3] the damage type; index 2 is
	/// not read here. A type above 5 shows a critical label plus the number, and any other type
	/// shows the number alone.
	/// </summary>
	public void  ApplyDamage ( int[] info  ){
		if (dead)
			return ;
		pnumber = info[0];
		damage = info[1];
		Damagetype = info[3];
		
		photonView.RPC("PlayEffect",PhotonTargets.All,3);
		Health -= damage;
		if (Damagetype > 5) {
			AllResources.FontpoolStatic.SpawnEffect(6,transform,"暴击!",2);
            AllResources.FontpoolStatic.SpawnEffect(4, transform, damage + "", 2.5f);
		} else {
			AllResources.FontpoolStatic.SpawnEffect(0,transform,damage + "",2.5f);
		}
		photonView.RPC("SynHealth",PhotonTargets.All,Health);
		
		photonView.RPC("hitanimation",PhotonTargets.All);
		
        photonView.RPC("PlayAudio", PhotonTargets.All, 1);	
		
		// dead is still false at this point, because it is only set when the Die RPC runs.
		if ( !dead &&  (Health <= 0)) {
            photonView.RPC("PlayAudio", PhotonTargets.All,2);
			photonView.RPC("Die",PhotonTargets.All);
		}
    }
	
	/// <summary>
	/// Runs on every client. The "Ground" tag takes the core out of searches for "Enemy" or
	/// "Player".
	/// </summary>
	[RPC]
	public void  Die (){
		dead = true;
		tag = "Ground";
		StartCoroutine(GameOver());
		StartCoroutine(Burn());
	}

	/// <summary>
	/// Swaps in a dissolve shader and ramps _Amount from 0 to just over 1, which takes about one
	/// second of frames, then deactivates the whole object. Only the master sends the effect RPC,
	/// so each client plays it once.
	/// </summary>
	public IEnumerator Burn()
	{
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
	
	/// <summary>
	/// If the core belongs to the local team, the countdown starts at once. Otherwise DoneWin is
	/// shown first, and the same countdown follows 4 seconds later. The countdown is given
	/// ReturnLevel by name as its callback on this object.
	/// </summary>
	public IEnumerator  GameOver (){
		
		if (UIControl.myTeamInfo == myTeam) {
			
			StartCoroutine(AllManage.timeDJStatic.Show(this.gameObject,"LaterDaojiReturn","ReturnLevel",6,"messages022","messages023","messages024",false));
		} else {
			
			
			AllManage.mtwStatic.DoneWin();
			yield return new WaitForSeconds(4);

			StartCoroutine(AllManage.timeDJStatic.Show(this.gameObject, "LaterDaojiReturn", "ReturnLevel", 6, "messages022", "messages023", "messages024", false));


			
			
		}
		
	}
	
	/// <summary>
	/// Passed by name to the countdown in GameOver.
	/// </summary>
	public  void   LaterDaojiReturn (){
	}
	
	
	/// <summary>
	/// Sets the level to return to, resets the master client and clears the teams. It then waits
	/// one frame before leaving the room, pausing the message queue and loading "Loading 1".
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
		// Overwrites the local value with the sender's, keeping all clients equal.
		Health = P;
	}
	
	[RPC]
	public void  hitanimation (){
		// Plays only if the animation has a "hit" clip.
		if (animation["hit"] != null) {
			animation.CrossFade("hit",0.1f);
		}
	}
	
	
	[RPC]
	public void  PlayEffect ( int  i  ){
		AllResources.EffectGamepoolStatic.SpawnEffect(i,transform);
	}
	[RPC]
	public void  showtishi ( string  Str  ){
        AllManage.tsStatic.ShowBlue(Str);
	}
	[RPC]
	public void  PlayAudio ( int  i  ){
		// 1 plays the hit sound and 2 the death sound, each only if assigned; other values do
		// nothing.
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
