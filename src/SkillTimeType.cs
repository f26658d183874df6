/*
 * Skill timing kinds 0 to 4, with Fast as the zero default.
 */
using System;

[Serializable]
public enum SkillTimeType
{
	Fast = 0,
	ReadyFast = 1,
	LoopcanBreak = 2,
	Continued = 3,
	Continuedshot = 4,
}
