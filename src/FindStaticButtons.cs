/*
 * Waits two frames after starting, then points the attached button message's target at the shared
 * static button selected by id.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FindStaticButtons : MonoBehaviour {
	
	public int id;
	public GameObject button;
	public UIButtonMessage uibtn;
	
	public virtual IEnumerator Start (){
		yield return null;
		yield return null;
		uibtn.target=ShowStaticButtons.STbtn[id];
	}
	
	public virtual void Update (){
	}
	
	
}
