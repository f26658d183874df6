/*
 * Button modes that CreatAndFriendTeam switches on: Captain 0, Esc 1.
 */
using System;

[Serializable]
public enum BtnEscTeam
{
	Captain = 0,
	Esc = 1,
}
