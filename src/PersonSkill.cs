/*
 * Holds serializable skill data arrays, with a cost of one point by default.
 */
using System;
using UnityEngine;

/// <summary>
/// 角色技能
/// </summary>
[Serializable]
public class PersonSkill
{
	public int[] level;

	public int lvzhixian;

	public int costPoint;

	public int[] gold;

	public int[] blood;

	public PersonSkill()
	{
		costPoint = 1;
	}
}
