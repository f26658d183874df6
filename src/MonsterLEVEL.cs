/*
 * Monster ranks 0 to 5, RAID first and PET last.
 */
using System;

[Serializable]
public enum MonsterLEVEL
{
	RAID = 0,
	BIGBOSS = 1,
	BOSS = 2,
	Elite = 3,
	Monster = 4,
	PET = 5,
}
