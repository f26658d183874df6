/*
 * Monster levels 1 to 6; each boss value is its base plus 3.
 */
using System;

[Serializable]
public enum MonsterLevel
{
	pet = 1,
	normal = 2,
	elite = 3,
	petBoss = 4,
	normalBoss = 5,
	eliteBoss = 6,
}
