using System;
using UnityEngine;

/// <summary>The game's tooltip: ShowText shows a text ("" or null hides it).</summary>
[Serializable]
public class UITooltipSong : MonoBehaviour
{
	[NonSerialized] private static UITooltipSong instance;
	public UILabel text;

	public virtual void Awake()
	{
		instance = this;
	}

	public static void ShowText(string tooltipText)
	{
		if (!instance) return;
		bool show = !string.IsNullOrEmpty(tooltipText);
		instance.gameObject.SetActiveRecursively(show);
		if (instance.text) instance.text.text = show ? tooltipText : string.Empty;
	}
}
