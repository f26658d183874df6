/*
 * Serializable pairing of an InventoryItem with a SlotType.
 */
using UnityEngine;

[System.Serializable]
public class BagItemType
{	
	public  InventoryItem inv ;
	public  SlotType myType ;
}
