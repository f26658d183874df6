/*
 * Serializable record of a UseMoneyType with an object and a function name.
 */
using UnityEngine;

[System.Serializable]
public class UseMoneyReturnObject
{	
	public  yuan.YuanPhoton.UseMoneyType type ;
	public  GameObject obj ;
	public  string functionName ;
}
