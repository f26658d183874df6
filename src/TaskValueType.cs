/*
 * Task value kinds 0 to 5, with info as the zero default.
 */
using System;

[Serializable]
public enum TaskValueType
{
	info = 0,
	monster = 1,
	item = 2,
	done = 3,
	killer = 4,
	win = 5,
}
