/*
 * Five quality steps from 100 to 300, rising in declaration order.
 */
using System;

[Serializable]
public enum Quality
{
	Lowest = 100,
	Low = 200,
	Medium = 210,
	High = 250,
	Mataas = 300,
}
