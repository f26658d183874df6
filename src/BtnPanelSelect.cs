using System;
using UnityEngine;

/// <summary>A tab of the daily benefits panel: a click shows its panel.</summary>
[Serializable]
public class BtnPanelSelect : MonoBehaviour
{
	public GameObject panel;

	public virtual void OnClick()
	{
		if (DailyBenefitsPanelSelect.My) DailyBenefitsPanelSelect.My.SelectPanel(panel);
	}
}
