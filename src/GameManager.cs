using System;
using UnityEngine;

/// <summary>Where the character stood when the connection dropped (ReLian sets it); the next
/// spawn on that level for that character starts there.</summary>
[Serializable]
public class GameManager : MonoBehaviour
{
	[NonSerialized] public static string reLevel = string.Empty;
	[NonSerialized] public static string rePlayerName = string.Empty;
	[NonSerialized] public static Vector3 rePosition;
}
