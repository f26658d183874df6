using System;
using UnityEngine;

/// <summary>The story scenes' camera finder; MonsterDie is set when a monster of the story dies.</summary>
[Serializable]
public class UIFindCamera : MonoBehaviour
{
	[NonSerialized] public static bool MonsterDie;
}
