using System;
using UnityEngine;

/// <summary>
/// The hit counter of the local character: ThirdNetworkInit switches it on only for the player this
/// client owns, and ComboPoints shows its combos.
/// </summary>
[Serializable]
public class hitsss : MonoBehaviour
{
}
