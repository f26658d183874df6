/*
 * During Awake, stores this object in the all-panel manager's array at slot index, overwriting
 * whatever was there.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class SetToAllPCL : MonoBehaviour {
	public int index;

	public virtual void Awake() {
		AllManage.UIALLPCStatic.allPanelobject[index] = gameObject;
	}
}
