using System;
using UnityEngine;

/// <summary>One warning box: a title, a text and an enter button whose target callers set.
/// With closeTime above zero it closes by itself after that many seconds.</summary>
[Serializable]
public class WarningAll : MonoBehaviour
{
	public UILabel lblTitle;
	public UILabel lblInfo;
	public UIButtonMessage btnEnter;
	public float closeTime;

	public virtual void Show(string title, string info)
	{
		gameObject.SetActiveRecursively(true);
		if (lblTitle) lblTitle.text = title;
		if (lblInfo) lblInfo.text = info;
		if (closeTime > 0)
		{
			CancelInvoke("Close");
			Invoke("Close", closeTime);
		}
	}

	public virtual void Close()
	{
		gameObject.SetActiveRecursively(false);
	}
}
