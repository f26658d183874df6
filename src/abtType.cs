/*
 * Attribute kinds 1 to 9, plus zhili as 0 though declared last.
 */
using System;

[Serializable]
public enum abtType
{
	Critical = 1,
	Focus = 2,
	Defense = 3,
	Attack = 4,
	MagicDefense = 5,
	mana = 6,
	huifu = 7,
	liliang = 8,
	minjie = 9,
	zhili = 0,
}
