using UnityEngine;

/// <summary>
/// Serializable lets Unity save these fields and edit them in the inspector.
/// </summary>
[System.Serializable]
public class EquipmentSlot  {
	
	// The name of the slot
	public string slotName;	
	
	// The slot type
	public SlotType slotType;
}
