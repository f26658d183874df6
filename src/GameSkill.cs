/*
 * Holds one skill's settings as public fields with no logic of its own, so every value here is set
 * and read outside this class.
 */
using UnityEngine;
using System;

/// <summary>
/// Serializable lets Unity save these fields and show them in the Inspector when a GameSkill is a
/// field of a serialized object.
/// </summary>
[Serializable]
public class GameSkill 
{
	
	//技能的名称
	public string sName;
	//技能的ID
	public int skillType;
	
	//技能起手的动做
	public int startID;
	
	//技能技能途中的动做
	public int middleID;
	
	//技能的结束动做
	public int endID;
	
	//技能伤害的使用范围
	public int scope;
	//技能的伤害值
	public int damageValue;
	//技能对人物的伤害类型
	public int damageType;
	
	//技能可以对人物产生的Buffer效果值
	public int buffID;
	public int buffValue;
	public int buffTime;

	//技能的类型
	public int sType;

	//技能介绍
	public string info;

	public int batterNum;
	
	public GameObject fxobject;
	public bool OpenR;
	public AnimationClip animation;
	public int CoolDown;
	public int Cost;
	public int skillTime;
	
}
