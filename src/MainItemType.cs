/*
 * Item categories 0 to 3, with equipment as the zero default.
 */
using System;

[Serializable]
public enum MainItemType
{
	equipment = 0,
	garbage = 1,
	taskItem = 2,
	consumable = 3,
}
