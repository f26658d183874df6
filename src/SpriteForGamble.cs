using System;
using UnityEngine;

/// <summary>One prize slot of the gamble panel; LootTable fills it (item code, icon, level).</summary>
[Serializable]
public class SpriteForGamble : MonoBehaviour
{
	public string itemID = string.Empty;
	public int MyLevel;
	public UILabel lblNum;
	public UISprite spriteBenefits;
}
