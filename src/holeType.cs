/*
 * Hole kinds numbered 1 to 5, with no zero member.
 */
using System;

[Serializable]
public enum holeType
{
	Attack = 1,
	Focus = 2,
	Critical = 3,
	Defense = 4,
	mokang = 5,
}
