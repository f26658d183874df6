/*
 * Two trap kinds numbered 1 and 2, with no zero member.
 */
using System;

[Serializable]
public enum TrapType
{
	dici = 1,
	qiangci = 2,
}
