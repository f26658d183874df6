using System;
using UnityEngine;

/// <summary>The state line of the duel panel (showLblState): a text shown or hidden.</summary>
[Serializable]
public class ShowLblState : MonoBehaviour
{
	[NonSerialized] public static ShowLblState showLblState;
	public UILabel lblState;

	public virtual void Awake()
	{
		showLblState = this;
	}

	public virtual void SetLabelTxt(string txt, bool show)
	{
		if (!lblState) return;
		lblState.text = txt;
		lblState.enabled = show;
	}
}
