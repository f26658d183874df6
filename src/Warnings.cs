using System;
using UnityEngine;

/// <summary>The warning boxes: with an enter button, with enter and close, and one that closes by time.</summary>
[Serializable]
public class Warnings : MonoBehaviour
{
	public WarningAll warningAllEnter;
	public WarningAll warningAllEnterClose;
	public WarningAll warningAllTime1;

	public virtual void Awake()
	{
		PanelStatic.StaticWarnings = this;
	}
}
