using System;
using UnityEngine;

/// <summary>The current map and the character's last position, kept for going back on line.</summary>
[Serializable]
public class GameReonline : MonoBehaviour
{
	[NonSerialized] public static string mapID = string.Empty;
	[NonSerialized] public static Vector3 playerPostion;
}
