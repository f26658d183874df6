/*
 * Serializable pairing of a SlotType, an InventoryItem and an integer value.
 */
using UnityEngine;

[System.Serializable]
public class PersonEquipment
{	
	public  SlotType invType ;
	public  InventoryItem inv ;
	public  int iValue ;
}
