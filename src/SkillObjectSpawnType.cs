/*
 * Spawn patterns 0 to 5; Sequence2 is 5, after MultipleNo.
 */
using System;

[Serializable]
public enum SkillObjectSpawnType
{
	None = 0,
	One = 1,
	Sequence3 = 2,
	Multiple3 = 3,
	MultipleNo = 4,
	Sequence2 = 5,
}
