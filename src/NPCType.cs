/*
 * NPC kinds 0 to 3, with monster as the zero default.
 */
using System;

[Serializable]
public enum NPCType
{
	monster = 0,
	npc1 = 1,
	npc2 = 2,
	npc3 = 3,
}
