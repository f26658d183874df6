/*
 * Effect kinds 0 to 4, with Non as the zero default.
 */
using System;

[Serializable]
public enum fxType
{
	Non = 0,
	Jitui = 1,
	Jifei = 2,
	Jidao = 3,
	Slow = 4,
}
