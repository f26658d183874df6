/*
 * Serializable group of UI widgets that shows one branch card.
 */
using UnityEngine;

[System.Serializable]
public class BranchClass{

	public UISprite kuang;
	public UISprite icon;
	public UISprite wuqi;
	public UILabel WeaPonName;
	public UILabel name;
	public UILabel info;
	public UILabel select;
}
