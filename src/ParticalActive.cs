/*
 * Clicking the object stops the assigned particle emitter if it is emitting; nothing here turns it
 * back on.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class ParticalActive : MonoBehaviour {
	public ParticleEmitter part;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void OnClick() {
		if (part && part.emit) {
			part.emit = false;
		}
	}
}
