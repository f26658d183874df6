/*
 * Two serializable kinds numbered 1 and 2, with no zero member.
 */
using System;

[Serializable]
public enum ActiveType
{
	level = 1,
	task = 2,
}
