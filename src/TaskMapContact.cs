/*
 * Builds region lists of map IDs from the shared map-level table and hands them out by short
 * region key. Start reads rows 111, 121, 131 and 151 of ytMapLevel and splits their normalMap and
 * eliteMap columns into the string-array fields. It then picks HeroMap from the current map ID
 * held by AllManage.mtwStatic. GetMapContact copies those arrays into a caller-supplied
 * MapContact, so it only sees data after Start has run, and the two name getters turn an index
 * into a localized name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using yuan.YuanMemoryDB;

[Serializable()]
public class MapContact
{
	public string thisMapID;
	public string[] contactMap;
	public MapContact()
	{
	}
}

[Serializable()]
public class TaskMapContact : MonoBehaviour
{
	public string[] MapXinShou;
	public string[] MapJiGuang;
	public string[] MapOuNuo;
	public string[] MapHeiFeng;
	public string[] MapJiYe;
	public string[] MapJiYeChengMen;
	public string[] HeroMap;
	public string[] HeroMapJiGuang;
	public string[] HeroMapOuNuo;
	public string[] HeroMapJiYe;
	public string[] MapName;
	public string[] sevMapName;

	public TaskMapContact()
	{
	}

	public virtual void Start()
	{
		YuanTable ytMapLevel = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytMapLevel;
		YuanRow row111, row121, row131, row151;
		row111 = ytMapLevel.SelectRowEqual("MapID", "111");
		row121 = ytMapLevel.SelectRowEqual("MapID", "121");
		row131 = ytMapLevel.SelectRowEqual("MapID", "131");
		row151 = ytMapLevel.SelectRowEqual("MapID", "151");
		// One list is reused for every block; ToArray copies it before Clear, so each array field
		// stays independent.
		List<string> list = new List<string>();
		//AA-天空密境-Normal
		string[] tempList = row111["normalMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
        MapXinShou = list.ToArray();
		list.Clear();
		//竞光-竞光-Normal
		tempList = row121["normalMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		MapJiGuang = list.ToArray();
		list.Clear();
		//欧瑙山-欧瑙山-Normal
		tempList = row131["normalMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		MapOuNuo = list.ToArray();
		list.Clear();

		//机窑城镇-Normal-Normal
		tempList = row151["normalMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		MapJiYe = list.ToArray();
		list.Clear();

		//竞光-竞光-Elite
		tempList = row121["eliteMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		HeroMapJiGuang = list.ToArray();
		list.Clear();
		//欧瑙山-欧瑙山-Elite
		tempList = row131["eliteMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		HeroMapOuNuo = list.ToArray();
		list.Clear();
		//机窑地下-机窑地下-Elite
		tempList = row151["eliteMap"].YuanColumnText.Trim().Split(';');
		for (int i = 0; i < tempList.Length; i++)
		{
			if (tempList[i].Equals(string.Empty))
			{
				continue;
			}
			list.Add(tempList[i]);
		}
		HeroMapJiYe = list.ToArray();
		list.Clear();
		//设置选择的接任务地图
		string tempID = AllManage.mtwStatic.thisMapID;
		switch (tempID)
		{
			case "121":
				HeroMap = HeroMapJiGuang;
				break;

			case "131":
				HeroMap = HeroMapOuNuo;
				break;

			case "151":
				HeroMap = HeroMapJiYe;
				break;
		}
	}
	/// <summary>
	/// Writes into and returns the same instance passed in, and any key other than 11 to 15 or 71
	/// returns it untouched. MapHeiFeng and MapJiYeChengMen are not assigned in Start, so keys 14
	/// and 71 give whatever those fields already hold.
	/// </summary>
	public virtual MapContact GetMapContact(string id, MapContact mc)
	{
		string key;
		key = id;
		if (key == "11")
		{
			mc.thisMapID = "11";
			mc.contactMap = this.MapXinShou;
		}
		else
		{
			if (key == "12")
			{
				mc.thisMapID = "12";
				mc.contactMap = this.MapJiGuang;
			}
			else
			{
				if (key == "13")
				{
					mc.thisMapID = "13";
					mc.contactMap = this.MapOuNuo;
				}
				else
				{
					if (key == "14")
					{
						mc.thisMapID = "14";
						mc.contactMap = this.MapHeiFeng;
					}
					else
					{
						if (key == "15")
						{
                            mc.thisMapID = "15";
							mc.contactMap = this.MapJiYe;
						}
						else
						{
							if (key == "71")
							{
								mc.thisMapID = "71";
								mc.contactMap = this.MapJiYeChengMen;
							}
						}
					}
				}
			}
		}
		return mc;
	}
	public virtual string GetMapName(int id)
	{
		int i;
		// The loop returns only when i equals id, so it acts as a range check: with three names,
		// id 2 gives the localized third name and id 3 or -1 gives null.
		for (i = 0; i < MapName.Length; i++)
		{
			if (i == id)
			{
				return AllManage.AllMge.Loc.Get(this.MapName[i]);
			}
		}
		return null;
	}
	public virtual string GetMapName1(int id)
	{
		int i;
		for (i = 0; i < this.sevMapName.Length; i++)
		{
			if (i == id)
			{
				return AllManage.AllMge.Loc.Get(this.sevMapName[i]);
			}
		}
		return null;
	}
	static void Main()
	{
	}
}
