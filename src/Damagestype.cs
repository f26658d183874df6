/*
 * Damage kinds 0 to 11; each crit member is its base kind plus 6, e.g. FireDamage 3 and FireCrit
 * 9.
 */
using System;

[Serializable]
public enum Damagestype
{
	PhysicalSharps = 0,
	PhysicalBlunt = 1,
	IceDamage = 2,
	FireDamage = 3,
	DarkFamage = 4,
	PoisonDamage = 5,
	PhysicalSharpsCrit = 6,
	PhysicalBluntCrit = 7,
	IceCrit = 8,
	FireCrit = 9,
	DarkCrit = 10,
	PoisonCrit = 11,
}
