/*
 * AI decision states; FallBack is 10, leaving 5 to 9 unnamed.
 */
using System;

[Serializable]
public enum E_AIStatus
{
	NotDecideYet = 0,
	WaitingDecision = 1,
	Idle = 2,
	Battle = 3,
	Attack = 4,
	FallBack = 10,
}
