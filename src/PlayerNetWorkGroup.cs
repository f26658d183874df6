/*
 * Cached in Awake, the PhotonView's interest group is set by SetGroup to the given id.
 */
using UnityEngine;

[System.Serializable]
public class PlayerNetWorkGroup : MonoBehaviour {
	
    PhotonView photonView;
    
	void Awake () {
        photonView = (PhotonView)GetComponent(typeof(PhotonView));
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetGroup(int id)
	{
		photonView.group = id;
	}
}
