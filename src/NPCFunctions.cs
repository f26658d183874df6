/*
 * NPC service kinds 0 to 11, with Non as the zero default.
 */
using System;

[Serializable]
public enum NPCFunctions
{
	Non = 0,
	WeaponShop = 1,
	Grocerystore = 2,
	GuildShop = 3,
	HonorStore = 4,
	Duel = 5,
	Arena = 6,
	Battlefield = 7,
	Skill = 8,
	RandomStore = 9,
	Arena4v4 = 10,
	PVPStore = 11,
}
