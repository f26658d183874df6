/*
 * Consumable categories numbered 1 to 13; no member has value zero.
 */
using System;

[Serializable]
public enum ConsumablesType
{
	Gem = 1,
	Fish = 2,
	Cooking = 3,
	Ore = 4,
	Stone = 5,
	Material1 = 6,
	Material2 = 7,
	Material3 = 8,
	Key = 9,
	Flag = 10,
	Food = 11,
	Box = 12,
	WaK = 13,
}
