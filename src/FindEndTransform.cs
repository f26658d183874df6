/*
 * Stores this object's own transform in the public end field when the component starts.
 */
using UnityEngine;

[System.Serializable]
public class FindEndTransform : MonoBehaviour {
	
	public Transform end;
	
	public virtual void Start (){
		end = transform;
	}
	
}
