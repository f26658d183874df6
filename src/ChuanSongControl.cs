using UnityEngine;

[System.Serializable]
public class ChuanSongControl : MonoBehaviour {
	public TriggerLoadLevel[] Mens;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}
