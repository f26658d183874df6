using System;
using UnityEngine;

/// <summary>The daily benefits panel's tabs (My); btnMakeGold is the alchemy tab.</summary>
[Serializable]
public class DailyBenefitsPanelSelect : MonoBehaviour
{
	[NonSerialized] public static DailyBenefitsPanelSelect My;
	public BtnPanelSelect btnMakeGold;
	public GameObject[] panels;

	public virtual void Awake()
	{
		My = this;
	}

	/// <summary>Shows the one panel and hides the others.</summary>
	public virtual void SelectPanel(GameObject panel)
	{
		foreach (GameObject p in panels)
			if (p) p.SetActiveRecursively(p == panel);
	}
}
