using System;
using UnityEngine;

/// <summary>A button that can be switched off; a disabled button's click is ignored by its owner.</summary>
[Serializable]
public class BtnDisable : MonoBehaviour
{
	public bool Disable;
}
