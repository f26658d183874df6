/*
 * Task kinds numbered 1 to 11, with no zero member.
 */
using System;

[Serializable]
public enum MainTaskType
{
	guaiwu = 1,
	duihua = 2,
	daoda = 3,
	wupin = 4,
	fuben = 5,
	jiaocheng = 6,
	PVPKiller = 7,
	PVPWin = 8,
	WaKuang = 9,
	Robot = 10,
	zhijiezhaobuju = 11,
}
