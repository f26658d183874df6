/*
 * Keeps one summoned soul object, cc, per player. On the local player, Start registers this
 * transform with InventoryControl. CallObjectSoul replaces the current soul, tells the server
 * through syncAct and records the pet index in the Photon player properties. The Return and Init
 * methods spawn or remove a soul without announcing it. The RPC methods forward messages to cc
 * when it exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoulPet : MonoBehaviour {
	
	public Transform[] Soulobject;
	private PhotonView photonView;
	private InventoryControl SoulCon;
	public GameObject cc;	//temp object	
	
	public virtual void Start () {
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		if (PlayerUtil.isMine(((PlayerStatus)transform.GetComponent(typeof(PlayerStatus))).instanceID)) {
			SoulCon = (InventoryControl)Object.FindObjectOfType(typeof(InventoryControl));
			// SoulCon is set only here, for the local player's object, and CallObjectSoul reads
			// it.
			SoulCon.peson = transform;
		}
	}
	
	public virtual void CallObjectSoul(int i) {
		if (cc!=null) {
			PhotonNetwork.Destroy(cc);
			ServerRequest.syncAct(((PlayerStatus)transform.GetComponent(typeof(PlayerStatus))).instanceID,CommonDefine.ACT_ReMoveSoul,string.Empty);
		}
		// The index is 1-based: i=1 spawns Soulobject[0].
		cc = (GameObject)PhotonNetwork.Instantiate(Soulobject[i-1].name, transform.position, transform.rotation, 0);
		ServerRequest.syncAct(((PlayerStatus)transform.GetComponent(typeof(PlayerStatus))).instanceID,CommonDefine.ACT_CallObjectSoul,Soulobject[i-1].name);
		
		SoulPetAI SoulAI = (SoulPetAI)cc.GetComponent(typeof(SoulPetAI));
		SoulAI.Settargetm(transform);
		SoulAI.Soul = SoulCon.rs;
		
		ExitGames.Client.Photon.Hashtable _values = new ExitGames.Client.Photon.Hashtable();
		_values.Add("Pet", i);
		// Stores the 1-based index under "Pet" for other players to read.
		PhotonNetwork.SetPlayerCustomProperties(_values);
	}
	
	public virtual void reMoveSoul() {
		if (cc!=null) {
			PhotonNetwork.Destroy(cc);
			ServerRequest.syncAct(((PlayerStatus)transform.GetComponent(typeof(PlayerStatus))).instanceID,CommonDefine.ACT_ReMoveSoul,string.Empty);
		}
	}
	
	/// <summary>
	/// Unlike reMoveSoul, this sends no syncAct.
	/// </summary>
	public virtual void ReturnreMoveSoul() {
		if (cc!=null) { 
			PhotonNetwork.Destroy(cc);
		}
	}
	
	public virtual void ReturnCallObjectSoul(string name){
		// Does not destroy an existing cc before replacing it, and wires the pet by message rather
		// than through SoulPetAI.
		cc = (GameObject)PhotonNetwork.Instantiate(name, transform.position, transform.rotation, 0);
		cc.SendMessage("Settargetm", transform, SendMessageOptions.DontRequireReceiver);
		SendMessage("AddMyPet", cc, SendMessageOptions.DontRequireReceiver);
		
	}

	public virtual void InitCallObjectSoul(int i){
		cc = (GameObject)PhotonNetwork.Instantiate(Soulobject[i-1].name, transform.position, transform.rotation, 0);
		cc.SendMessage("Settargetm", transform, SendMessageOptions.DontRequireReceiver);
		SendMessage("AddMyPet", cc, SendMessageOptions.DontRequireReceiver);
		
	}

	public virtual void RPCPlayEffect(string str){
		// int.Parse throws on text that is not an integer.
		if (cc!=null) cc.SendMessage("PlayEffect",int.Parse(str),SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void RPCSyncAnimation(string str) {
		if (cc!=null) cc.SendMessage("SyncAnimation",str,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void RPCSoulShoot(string[] strs) {
		if (cc!=null) cc.SendMessage("RPCShoot",strs,SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void RPCSoulSkill(string[] strs){
		if (cc!=null) cc.SendMessage("RPCCallObject",strs,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main() {}
}
