/*
 * PvP states numbered 1 to 3, with no zero member.
 */
using System;

[Serializable]
public enum PVPType
{
	holdOn = 1,
	inTeam = 2,
	isReady = 3,
}
