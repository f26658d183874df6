/*
 * Serializable text and sprite names for one branch card.
 */
using UnityEngine;

[System.Serializable]
public class BranchStr{

	public string name;
	public string info;
	public string icon;
	public string wuqi;
	public string WeaPonName;
}
