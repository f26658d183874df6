/*
 * Represents one ride entry in the ride list: AddRideObj derives its quality, icon and border from
 * the id, and SelectRide hands them to the inventory control, which can then toggle its selection
 * frame.
 */
using System;
using yuan;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ItemRide : UnityEngine.MonoBehaviour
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

	public UISprite kuang;

	public int level;

	public int pin;

	public UISprite biankuang;

	public string iconName;

	public string biankuangName;

	public void Start()
	{
	}

	public void Update()
	{
	}

	public virtual void AddRideObj(string id, string name, string info, string num, InventoryControl ivc)
	{
		invcl = ivc;
		myid = id;
		myname = name;
		myinfo = info;
		// pin is the fifth character of the id as a number; for the id "72013", pin is 3.
		pin = UnityBuiltins.parseInt(myid.Substring(4, 1));
		Labelname.text = name;
		// Keys is a shared list, so it is cleared before building this label's keys.
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages075");
		AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(pin, string.Empty));
		AllManage.AllMge.SetLabelLanguageAsID(Labelnum);
		// num is stored as the level, while Labelnum shows the quality text built just above.
		level = UnityBuiltins.parseInt(num);
		// Characters 2–3 of the id pick the icon, so "72013" gives "Ride_UI01" and a border of
		// "yanse3".
		SpriteIcon.spriteName = RuntimeServices.op_Addition("Ride_UI", id.Substring(2, 2));
		biankuang.spriteName = RuntimeServices.op_Addition("yanse", pin);
		// The names are cached so that SelectRide can pass them without reading the sprites again.
		iconName = SpriteIcon.spriteName;
		biankuangName = biankuang.spriteName;
	}

	public virtual void SelectRide()
	{
		invcl.SelectRideAsID(myid, myname, myinfo, iconName, biankuangName, this);
	}

	public virtual void YesSelect()
	{
		kuang.enabled = true;
	}

	public virtual void NoSelect()
	{
		kuang.enabled = false;
	}

	public void Main()
	{
	}
}
