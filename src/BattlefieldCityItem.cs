/*
 * Keeps a networked battlefield unit's health in sync. It caches its PhotonView id and sets the
 * max health by map, then waits for the main character before choosing its tag by team. After that
 * it broadcasts its current health every second through a buffered RPC that stores the value in
 * health on every client.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BattlefieldCityItem : MonoBehaviour{

	public string myTeam = "5";
	public MonsterStatus Status;
	private MonsterAI MAI;
	public int myPosLu;
	public int viewID;
	public DOTMonsterControl dotamcl;
	
	public int health = 100;
	
	PhotonView photonView;
	public void  Awake ()  {
		photonView = ((PhotonView)(GetComponent(typeof(PhotonView))));
		// Other code uses viewID as a key suffix for saved values, for example "BattlefieldPoint"
		// plus viewID.
		viewID = photonView.viewID;
	}

	public IEnumerator  Start ()  {
		Status = ((MonsterStatus)(GetComponent(typeof(MonsterStatus))));
		if (Application.loadedLevelName == "Map911") {Status.Maxhealth = UIControl.ActivityBossHPMax.ToString();}
		else if (Application.loadedLevelName == "Map912") {Status.Maxhealth = UIControl.ActivityBossHPMax.ToString();}
		else {Status.Maxhealth = "200000";}
		MAI = ((MonsterAI)(GetComponent(typeof(MonsterAI))));
		// Team tagging compares UIControl.myTeamInfo with myTeam, so it waits until the main
		// character exists.
		while (!PlayerStatus.MainCharacter) {
			yield return null;
		}
		yield return null;
		if(UIControl.myTeamInfo != myTeam)
		{
			tag = "Enemy";
			if(MAI)
				MAI.Enemytag = "Player";
		}else{
			tag = "Player";
			if(MAI)
				MAI.Enemytag = "Enemy";
		}
		// The first broadcast comes after 2 seconds and then one follows every second; dotamcl's
		// health is used over Status.Health when it is assigned.
		InvokeRepeating("UpdateHp",2.0f,1.0f);
	}
	
	public void UpdateHp(){
		if(dotamcl != null)
			photonView.RPC("RPCSetHealthAsID",PhotonTargets.AllBuffered,dotamcl.Health);
		else
			photonView.RPC("RPCSetHealthAsID",PhotonTargets.AllBuffered,int.Parse(Status.Health)); // the [RPC] takes the health as a number
	}
	[RPC]
	public void  RPCSetHealthAsID ( int hp )  {
		health = hp;
	}

	public void  SetServerBossHP ( int hp )  {
		Status.Health = hp.ToString();
		if (Application.loadedLevelName == "Map911") {Status.Maxhealth = UIControl.ActivityBossHPMax.ToString();}
		else if (Application.loadedLevelName == "Map912") {Status.Maxhealth = UIControl.ActivityBossHPMax.ToString();}
		else {Status.Maxhealth = "200000";}
		// A health of 0 or below triggers death only while dead is false, so it fires once.
		if (int.Parse(Status.Health) <= 0 && ! Status.dead)
			Status.RPCDie();
	}
}
