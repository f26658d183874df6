/*
 * Serializable record of one buff: id, value, duration and two flags.
 */
using UnityEngine;

/// <summary>
/// buff信息整理
/// </summary>
[System.Serializable]
public class BuffStatus  {
 
	public int buffID;
	public int buffvalue;
	public float bufftime;

	public bool off;
	public bool breako=true;
	 
}
