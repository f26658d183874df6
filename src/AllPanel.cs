using System;
using UnityEngine;

/// <summary>One panel of UIAllPanelControl: its name, its root objects (ap[0] is the shown root)
/// and the UIControl method sent when it opens ("" for none).</summary>
[Serializable]
public class AllPanel
{
	public string name = string.Empty;
	public GameObject[] ap = new GameObject[1];
	public string uiclFunction = string.Empty;
}
