/*
 * Serializable record of NPC and monster data: name, ids, map, task flag, title and talk text,
 * plus monster parent, level, type and three skill numbers.
 */
using UnityEngine;

[System.Serializable]
public class GameNMInfo
{	
	public  string name ;
	public  NPCType npcType ;
	public  string NPCID ;
	public  string MapID ;
	public  int isTaskNPC ;

	public  string npcTitle ;
	public  string npcTalk ;

	public  string monsterParent;
	public  string monsterParentID;
	public  string monsterTitle;
	public  int monsterMapID;
	public  MonsterLEVEL monsterLevel;
	public  MonsterType monsterType;
	public  int monsterSkill1;
	public  int monsterSkill2;
	public  int monsterSkill3;
}
