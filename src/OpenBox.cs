using System;
using System.Collections;
using UnityEngine;

/// <summary>The opened-box panel: what a box (type 2) or a dig (type 1) gave: gold, blood stone, up
/// to four items and one other reward text ("2,..." or "3,...").</summary>
[Serializable]
public class OpenBox : MonoBehaviour
{
	public int openType;
	public UILabel lblGold;
	public UILabel lblBlood;
	public UILabel lblOther;
	public BagItem[] items;

	public virtual IEnumerator open(int type, int gold, int blood, InventoryItem item1, InventoryItem item2, InventoryItem item3, InventoryItem item4)
	{
		return open(type, gold, blood, item1, item2, item3, item4, string.Empty);
	}

	public virtual IEnumerator open(int type, int gold, int blood, InventoryItem item1, InventoryItem item2, InventoryItem item3, InventoryItem item4, string other)
	{
		openType = type;
		gameObject.SetActiveRecursively(true);
		yield return null;
		if (lblGold) lblGold.text = gold.ToString();
		if (lblBlood) lblBlood.text = blood.ToString();
		if (lblOther) lblOther.text = other;
		InventoryItem[] got = { item1, item2, item3, item4 };
		if (items != null)
			for (int i = 0; i < items.Length && i < got.Length; i++)
			{
				if (!items[i]) continue;
				if (got[i] != null) items[i].SetInv(got[i]);
				else items[i].invClear();
			}
	}
}
