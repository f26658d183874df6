/*
 * During Awake, points this object's UIButtonMessage at one of the AllManage UI managers, chosen
 * by the key str, which defaults to uicl.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class StartSetMessageTarget : MonoBehaviour {
	public UIButtonMessage btnM;
	public string str;

	public StartSetMessageTarget() {
		str = "uicl";
	}

	public virtual void Awake() {
		btnM = (UIButtonMessage)GetComponent(typeof(UIButtonMessage));
		if (btnM) {
			switch (str) {
				// An unrecognised key leaves the button's target unchanged.
				case "uicl": btnM.target = AllManage.UICLStatic.gameObject; break;
				case "yuanBM": btnM.target = AllManage.yuanBMStatic.gameObject; break;
				case "mtw": btnM.target = AllManage.mtwStatic.gameObject; break;
				case "dungcl": btnM.target = AllManage.dungclStatic.gameObject; break;
				case "uiall": btnM.target = AllManage.UIALLPCStatic.gameObject; break;
			}
		}
	}

}
