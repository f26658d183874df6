using System;
using UnityEngine;

/// <summary>A temp team's button in the dungeon panel: the team's ID and its label ("map difficulty").</summary>
[Serializable]
public class BtnTeamForCreate : MonoBehaviour
{
	public string teamID = string.Empty;
	public UILabel lblName;
}
