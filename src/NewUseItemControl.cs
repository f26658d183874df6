using System;
using UnityEngine;

/// <summary>The quick-use item list; resetList keeps it in step with the bag (InventoryControl.yt).</summary>
[Serializable]
public class NewUseItemControl : MonoBehaviour
{
	public BagItem[] items;

	public virtual void Awake()
	{
		AllManage.newUseItemCLStatic = this;
	}

	/// <summary>Empties the slots whose item is no longer in the bag (after the bag was reloaded).</summary>
	public virtual void resetList()
	{
		if (items == null) return;
		string bag = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText + InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText
			+ InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText + InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		foreach (BagItem item in items)
			if (item && item.inv != null && bag.IndexOf(item.inv.itemID) < 0) item.invClear();
	}
}
