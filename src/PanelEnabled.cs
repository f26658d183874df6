/*
 * Keeps a UIPanel's enabled state in step with this object: disabling the object turns the panel
 * off at once, while enabling turns the panel back on only after six frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;

[Serializable]
public class PanelEnabled : MonoBehaviour {
	public UIPanel panel;

	public virtual void OnDisable() {
		// Falls back to the UIPanel on this object when none was assigned.
		if (!panel) {
            panel = (UIPanel)GetComponent(typeof(UIPanel));
        }
		if (panel) {
			panel.enabled = false;
		}
	}

	public virtual void OnEnable() {
		if (!panel) {
            panel = (UIPanel)GetComponent(typeof(UIPanel));
        }
		StartCoroutine(close(true));
	}

	public virtual IEnumerator close(bool disable) {
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		if (panel) {
			panel.enabled = disable;
		}
	}
}
