/*
 * Produced object kinds 0 to 2, with npc as the zero default.
 */
using System;

[Serializable]
public enum ProducedObjectType
{
	npc = 0,
	monster = 1,
	item = 2,
}
