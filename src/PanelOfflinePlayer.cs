using System;
using UnityEngine;

/// <summary>The offline player (robot) panel; the tutorial waits until it exists.</summary>
[Serializable]
public class PanelOfflinePlayer : MonoBehaviour
{
	[NonSerialized] public static PanelOfflinePlayer panelOfflinePlayer;

	public virtual void Awake()
	{
		panelOfflinePlayer = this;
	}
}
