/*
 * Drives a tab-style navigation bar. Each SelectN lights the bar at IndexN, pushes the other bars'
 * tweens away and sends MessageN to the UI control object found in Awake. Index1 to Index5 default
 * to 0 to 4. On every enable after the first, while both parentNowTask and parentPVP are set on
 * the all-panel manager, the tab whose tween is DefaultBar is selected again.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class NavigationBarControl : MonoBehaviour {
	public GameObject MessageTaget;
	public Transform DefaultBar;
	public bool isFirst;
	private string useStr;
	public string Message1;
	public int Index1;
	public string Message2;
	public int Index2;
	public string Message3;
	public int Index3;
	public string Message4;
	public int Index4;
	public string Message5;
	public int Index5;
	public UISprite[] BarSprite;
	public string BarSpriteNameOn;
	public string BarSpriteNameOff;
	public Transform[] BarTweens;

	public NavigationBarControl() {
		this.Index2 = 1;
		this.Index3 = 2;
		this.Index4 = 3;
		this.Index5 = 4;
	}

	public virtual void Awake() {
		this.MessageTaget = AllManage.UICLStatic.gameObject;
	}

	public virtual void Start() {

	}

	public virtual void OnEnable() {
		// The first enable only sets the flag, so the default tab is not selected again at
		// startup.
		if (!this.isFirst) {
			this.isFirst = true;
		} else if (AllManage.UIALLPCStatic.parentNowTask && AllManage.UIALLPCStatic.parentPVP) {
			for (int index = 0; index < this.BarTweens.Length; index++) {
				if (this.BarTweens[index] == this.DefaultBar) {
					// The method name is built from the array position; for example, DefaultBar at
					// index 2 calls Select3.
					this.useStr = "Select" + (index + 1);
					this.SendMessage(this.useStr, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	// 工具欄第一個初始狀態，亮起，其餘為暗淡
	public virtual void Select1() {
		this.SetActiveAsID(this.Index1);
		this.MessageTaget.SendMessage(this.Message1, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Select2() {
		this.SetActiveAsID(this.Index2);
		this.MessageTaget.SendMessage(this.Message2, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Select3() {
		this.SetActiveAsID(this.Index3);
		this.MessageTaget.SendMessage(this.Message3, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Select4() {
		this.SetActiveAsID(this.Index4);
		this.MessageTaget.SendMessage(this.Message4, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Select5() {
		this.SetActiveAsID(this.Index5);
		this.MessageTaget.SendMessage(this.Message5, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// BarSprite must be at least as long as BarTweens, and select must be a valid index into it.
	/// </summary>
	public virtual void SetActiveAsID(int select) {
		int i = 0;
		while (i < this.BarTweens.Length) {
			if (i == select) {
				this.BarSprite[i].spriteName = this.BarSpriteNameOn;
				Vector3 position = this.BarTweens[i].localPosition;
				position.y = 0;
				this.BarTweens[i].localPosition = position;
			} else {
				// A sprite shared with the selected slot is not switched off, so it keeps the on
				// sprite.
				if (this.BarSprite[i] != this.BarSprite[select]) {
					this.BarSprite[i].spriteName = this.BarSpriteNameOff;
				}
				Vector3 position = this.BarTweens[i].localPosition;
				// Unselected tweens are pushed to y 3000, while the selected one returns to y 0.
				position.y = 3000;
				this.BarTweens[i].localPosition = position;
			}
			 i = i + 1;
		}
	}

	public virtual void UnUse() {
		// Shows the tip with the key tips081.
		AllManage.tsStatic.Show("tips081");
	}
}
