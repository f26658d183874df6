/*
 * Monster kinds 0 to 2, with Normal as the zero default.
 */
using System;

[Serializable]
public enum E_MonsterType
{
	Normal = 0,
	PVPBoss = 1,
	WorldBoss = 2,
}
