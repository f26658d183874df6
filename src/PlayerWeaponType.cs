/*
 * Weapon slot states 0 to 2, with empty as the zero default.
 */
using System;

[Serializable]
public enum PlayerWeaponType
{
	empty = 0,
	weapon1 = 1,
	weapon2 = 2,
}
