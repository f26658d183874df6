/*
 * Serializable record of a CostPowerType with an object and a function name.
 */
using UnityEngine;

[System.Serializable]
public class CostPowerReturnObject
{	
	public  yuan.YuanPhoton.CostPowerType type ;
	public  GameObject obj ;
	public  string functionName ;
}
