/*
 * Adds a PhotonView in Awake that observes comp under the ViewID set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class ChangePhotonView : MonoBehaviour {
	private PhotonView photonView;
	public Component comp;
	public int ViewID = 0;
	
	public virtual void Awake () {
		photonView = (PhotonView)this.gameObject.AddComponent(typeof(PhotonView));
		photonView.observed = comp;
		photonView.viewID = ViewID;
	}
	
	public virtual void Main () {
	}
}
