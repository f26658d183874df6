/*
 * Animation state codes 0 to 25 in declaration order; attackA and attackB come after the numbered
 * attack variants as 24 and 25.
 */
using System;

[Serializable]
public enum AniStates
{
	walk = 0,
	run = 1,
	run2 = 2,
	die = 3,
	jumpstart = 4,
	jump = 5,
	jumpend = 6,
	jumprun = 7,
	idle = 8,
	idle2 = 9,
	hit = 10,
	battle = 11,
	attacka0 = 12,
	attacka1 = 13,
	attacka2 = 14,
	attacka3 = 15,
	attacka4 = 16,
	attackb0 = 17,
	attackb1 = 18,
	attackb2 = 19,
	attackb3 = 20,
	stun = 21,
	down = 22,
	standup = 23,
	attackA = 24,
	attackB = 25,
}
