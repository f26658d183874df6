/*
 * Bullet kinds numbered 1 to 5, with no zero member.
 */
using System;

[Serializable]
public enum bulletType
{
	arrow = 1,
	icearrow = 2,
	fireball = 3,
	Darkbarrow = 4,
	Poisonarrow = 5,
}
