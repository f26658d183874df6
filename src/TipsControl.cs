using System;
using UnityEngine;

/// <summary>The character's tip animations: the level-up notice, and the flag that a skill tip was
/// clicked (ShowClickSkill reads and clears it).</summary>
[Serializable]
public class TipsControl : MonoBehaviour
{
	public bool isClickTips;
	public GameObject objUpgrade;
	public UILabel lblUpgrade;

	public virtual void Awake()
	{
		AllManage.tipclStatic = this;
	}

	public virtual void ShowUpgrade(string level)
	{
		if (objUpgrade) objUpgrade.SetActiveRecursively(true);
		if (lblUpgrade) lblUpgrade.text = level;
	}
}
