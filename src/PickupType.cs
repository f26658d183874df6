/*
 * Pickup kinds 0 to 2, with Health as the zero default.
 */
using System;

[Serializable]
public enum PickupType
{
	Health = 0,
	Money = 1,
	BloodStone = 2,
}
