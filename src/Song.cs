/*
 * Base MonoBehaviour whose virtual Awake and coroutine Start do nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Song : MonoBehaviour
{	
	public virtual void  Awake () {
	}
	
	public virtual IEnumerator Start () {
		yield break;
	}
}
