/*
 * Professions 1 to 3, with NON as 0 though declared last.
 */
using System;

[Serializable]
public enum ProfessionType
{
	Soldier = 1,
	Robber = 2,
	Master = 3,
	NON = 0,
}
