/*
 * Weapon kinds 0 to 4; Empty is 4, not zero.
 */
using System;

[Serializable]
public enum WeaponType
{
	jiandun = 0,
	shuangdao = 1,
	dajian = 2,
	hammer = 3,
	Empty = 4,
}
