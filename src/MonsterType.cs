/*
 * Four monster kinds numbered 0 to 3, pro being zero.
 */
using System;

[Serializable]
public enum MonsterType
{
	pro = 0,
	strong = 1,
	rogue = 2,
	magic = 3,
}
