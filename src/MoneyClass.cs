/*
 * Serializable record of two amounts with a UseMoneyType, an object and a return function name.
 */
using UnityEngine;
using yuan.YuanPhoton;

[System.Serializable]
public class MoneyClass
{	
	public  int mon ;
	public  int blo ;
	public  UseMoneyType type;
	public  GameObject @object ;
	public  string returnFunction;
}
