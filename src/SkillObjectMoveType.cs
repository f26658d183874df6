/*
 * Skill object movement kinds 0 to 11, with Self as the zero default.
 */
using System;

[Serializable]
public enum SkillObjectMoveType
{
	Self = 0,
	Combat = 1,
	LinkForward = 2,
	Refers = 3,
	Ownrange = 4,
	Targetrange = 5,
	Bullet = 6,
	Pet = 7,
	ForwardSlow = 8,
	Stay = 9,
	Randon = 10,
	Targetflow = 11,
}
