using System;
using UnityEngine;

/// <summary>The notice box of the enhance and cooking panels (instance): a title and a text.</summary>
[Serializable]
public class EquipEnhance : MonoBehaviour
{
	[NonSerialized] public static EquipEnhance instance;
	public UILabel lblTitle;
	public UILabel lblInfo;

	public virtual void Awake()
	{
		instance = this;
	}

	public virtual void ShowMyItem(string title, string info)
	{
		gameObject.SetActiveRecursively(true);
		if (lblTitle) lblTitle.text = title;
		if (lblInfo) lblInfo.text = info;
	}
}
