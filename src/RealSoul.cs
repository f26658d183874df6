/*
 * Serializable data holding a name, level, quality, attribute, attribute level and skill level.
 */
using UnityEngine;

[System.Serializable]
public class RealSoul
{	
	public  string name ;
	public  int level ;
	public  int quality ;
	public  int attr ;
	public  int attrLevel;
	public  int skillLevel;
}
