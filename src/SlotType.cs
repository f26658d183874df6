/*
 * Slot kinds 1 to 27 covering gear, item groups and containers; no member is zero, so a default
 * value names no slot.
 */
using System;

[Serializable]
public enum SlotType
{
	Helmet = 1,
	Breastplate = 2,
	Spaulders = 3,
	Gauntlets = 4,
	Leggings = 5,
	Rear = 6,
	Belt = 7,
	Collar = 8,
	Ring = 9,
	Weapon1 = 10,
	Weapon2 = 11,
	Consumables = 12,
	Formula = 13,
	Packs = 14,
	Hand = 15,
	Chest = 16,
	Wrist = 17,
	Expendable = 18,
	Empty = 19,
	Bag = 20,
	Cangku = 21,
	Shangdian = 22,
	BagSoul = 23,
	BagDigest = 24,
	Soul = 25,
	Digest = 26,
	Ride = 27,
}
