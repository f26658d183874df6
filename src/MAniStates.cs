/*
 * Animation codes 0 to 28 with their own numbering, so a name here differs in value from
 * AniStates; for example die is 2 here and 3 there.
 */
using System;

[Serializable]
public enum MAniStates
{
	walk = 0,
	run = 1,
	die = 2,
	idle = 3,
	hit = 4,
	battle = 5,
	stun = 6,
	down = 7,
	standup = 8,
	attacka1 = 9,
	attacka2 = 10,
	attacka3 = 11,
	attacka4 = 12,
	attackb1 = 13,
	attackb2 = 14,
	attackb3 = 15,
	attackc1 = 16,
	attackc2 = 17,
	attackc3 = 18,
	attackd1 = 19,
	attackd2 = 20,
	attackd3 = 21,
	attacke1 = 22,
	attacke2 = 23,
	attackf1 = 24,
	attackf2 = 25,
	spawn = 26,
	ready = 27,
	talk = 28,
}
