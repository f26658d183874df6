/*
 * Target kinds 0 to 2, with None as the zero default.
 */
using System;

[Serializable]
public enum Tagettype
{
	None = 0,
	Enemy = 1,
	Firend = 2,
}
