/*
 * Spawn point kinds 1 to 3, with no zero member.
 */
using System;

[Serializable]
public enum SpawnPointType
{
	boss1 = 1,
	boss2 = 2,
	Enemy = 3,
}
