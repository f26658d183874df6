/*
 * Hides its object at Start unless conClose is set and restores the scale that CloseNow saved
 * before zeroing it; each enable enables a found MapTalkControl's TalkObjBox.
 */
using UnityEngine;

[System.Serializable]
public class ActiveItem : MonoBehaviour
{	
	public bool  conClose ;
	public Vector3  oldScale ;
	public int  isfrist ;
	public MapTalkControl mapTalk;
	public void  Start (){
		if (!conClose)
			gameObject.SetActiveRecursively(false);
		transform.localScale = oldScale;
	}
	
	public void  CloseNow (){
		oldScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}
	
	public void  OnEnable (){
		mapTalk = (MapTalkControl)FindObjectOfType(typeof(MapTalkControl));
		if (mapTalk)
			mapTalk.TalkObjBox.enabled = true;
	}
}
