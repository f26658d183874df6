using System;
using UnityEngine;

/// <summary>isSetID turns true when the server has taken the chosen character (SendID answer).</summary>
[Serializable]
public class MainMenuManage : MonoBehaviour
{
	[NonSerialized] public static bool isSetID;
}
