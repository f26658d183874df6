using System;
using UnityEngine;

/// <summary>The chat bars; system text is added to listBar[0] and listBar[4] ("AddText").</summary>
[Serializable]
public class SendManager : MonoBehaviour
{
	public GameObject[] listBar;

	public virtual void Awake()
	{
		PanelStatic.StaticSendManager = this;
	}
}
