/*
 * Three arena kinds with values 0 to 2, juedou being zero.
 */
using System;

[Serializable]
public enum ArenaType
{
	juedou = 0,
	jingjichang = 1,
	zhanchang = 2,
}
