/*
 * Skill movement kinds 0 to 5, with Non as the zero default.
 */
using System;

[Serializable]
public enum SkillMoveType
{
	Non = 0,
	Ding = 1,
	Forwardshot = 2,
	Forwardmidle = 3,
	Forwardlong = 4,
	Target = 5,
}
