/*
 * Two directions: from is 0 and to is 1.
 */
using System;

[Serializable]
public enum MoveType
{
	from = 0,
	to = 1,
}
