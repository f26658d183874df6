using System;
using UnityEngine;

/// <summary>
/// The store beside the bag: its slots (BagItem.serverIndex 0-11 the store's list, 12 on the
/// random items), filled from the server's lists, and the store type being browsed.
/// </summary>
[Serializable]
public class InventoryCangku : MonoBehaviour
{
	public Transform transCangku;
	public int nowSelectStoreType;
	public BagItem[] storeItems;

	public virtual void Awake()
	{
		AllManage.invCangKuStatic = this;
	}

	/// <summary>The store's list of item IDs ("" for an empty slot).</summary>
	public virtual void returnGetStoreList3(string[] strs)
	{
		Fill(strs, 0, 12);
	}

	/// <summary>The random items' list.</summary>
	public virtual void returnGetStoreList9(string[] strs)
	{
		Fill(strs, 12, int.MaxValue);
	}

	/// <summary>The list also answers a buy, whose item the server put in the saved bag: the bag reloads.</summary>
	private void Fill(string[] strs, int first, int end)
	{
		if (AllManage.InvclStatic) AllManage.InvclStatic.ReInitItem1();
		if (storeItems == null) return;
		foreach (BagItem item in storeItems)
		{
			if (!item || item.serverIndex < first || item.serverIndex >= end) continue;
			int k = item.serverIndex - first;
			if (k < strs.Length && strs[k] != string.Empty) item.GetInvAsID(strs[k]);
			else item.invClear();
		}
	}
}
