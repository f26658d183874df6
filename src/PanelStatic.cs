using System;
using UnityEngine;

/// <summary>The UI managers every panel reaches; each sets its own entry in its Awake.</summary>
[Serializable]
public class PanelStatic : MonoBehaviour
{
	[NonSerialized] public static BtnGameManager StaticBtnGameManager;
	[NonSerialized] public static BtnGameManagerBack StaticBtnGameManagerBack;
	[NonSerialized] public static SendManager StaticSendManager;
	[NonSerialized] public static Warnings StaticWarnings;
}
