/*
 * Holds the serialized fields for one passive skill, including its per-level attribute values and
 * buff value, with no logic.
 */
using UnityEngine;
using yuan.YuanMemoryDB;
using System.Xml.Serialization;

[System.Serializable]

public class Skillpassive
{
	public int ID;
	public string explain;
	public string name;
	public int SkillType =1;
	public int effectID;
	public int level;
	public int[] levelattribute;
	public int buffvalue;
	public bool aGet =false;
	public Skillpassive(){}
}
