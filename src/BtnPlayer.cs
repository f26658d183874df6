using System;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>A character button of the selection screen: Check holds one of the account's
/// characters (yuanRow); Null is an empty slot.</summary>
[Serializable]
public class BtnPlayer : MonoBehaviour
{
	public enum BtnType { Null, Check }

	public BtnType btnType;
	public YuanRow yuanRow;
}
