/*
 * Map kinds 0 to 3, with zhucheng as the zero default.
 */
using System;

[Serializable]
public enum MapType
{
	zhucheng = 0,
	fuben = 1,
	jingjichang = 2,
	yewai = 3,
}
