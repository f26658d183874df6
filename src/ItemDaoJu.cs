/*
 * Represents one consumable item entry in the inventory list: AddDaoJuObj fills its labels and
 * keeps the id, name and info, and UseDaoju passes them with the icon name back to the inventory
 * control.
 */
using System;
using yuan;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ItemDaoJu : UnityEngine.MonoBehaviour
{
	public InventoryControl invcl;

	public UILabel Labelid;

	public UILabel Labelname;

	public UILabel Labelinfo;

	public UILabel Labelnum;

	public UISprite SpriteIcon;

	public string myid;

	public string myname;

	public string myinfo;

	public void Start()
	{
	}

	public void Update()
	{
	}

	public virtual void AddDaoJuObj(string id, string name, string info, string num, InventoryControl ivc)
	{
		invcl = ivc;
		myid = id;
		myname = name;
		myinfo = info;
		Labelname.text = name;
		Labelnum.text = num;
		// The icon sprite name is the first three characters of the id, so "12345" gives "123"; an
		// id shorter than three characters throws.
		SpriteIcon.spriteName = id.Substring(0, 3);
	}

	public virtual void UseDaoju()
	{
		invcl.SelectDaojuAsID(myid, myname, myinfo, SpriteIcon.spriteName);
	}

	public void Main()
	{
	}
}
