/*
 * Keeps a player's consumable items as delimited strings in the first row of the yt table and
 * mirrors them into UI objects and server updates. Opening an item maps its four-character prefix
 * to a TablePacks row through GameItem, rolls any percentage chances and routes each granted ID
 * through AddItemSwitch. Stackable entries in DaoJuItemStr are a four-character ID plus a
 * two-digit count at positions 5–6, and each edit rewrites the string, stores it in
 * yt.Rows[0]["Item"], then calls ClearDaoJuObj before SetDaoJuItem to rebuild the grid objects
 * held in ObjArray. Use requests run through RunOpenLoading, and returnUseItemAsID applies effects
 * by three-digit prefix. Updateyt refreshes labels, timers and card countdowns and pushes yt to
 * the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Boo.Lang;
using UnityScript.Lang;
using UnityEngine;

using yuan;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

public partial class InventoryControl : Song
{
	// Methods
	public virtual void LookLiBaoItemAsID(string id)
	{
		// attribName receives the ItemValue of the matching GameItem row and is then used as the
		// id to look up in TablePacks.
		string attribName = null;
		string sosost = null;
		string needCash = null;
		string needBlood = null;
		string needSoul = null;
		int i;
		// Rows are matched on the first four characters only, and when several rows match, the
		// last one wins. id needs at least four characters, or Substring throws.
		foreach(YuanRow rows in GameItem.Rows)
		{
			if(rows["ItemID"].YuanColumnText.Substring(0, 4) == id.Substring(0, 4))
			{
				attribName = rows["ItemValue"].YuanColumnText;
			}
		}
		// The last TablePacks row whose id equals attribName supplies the contents list and the
		// costs.
		foreach(YuanRow rows_1 in TablePacks.Rows)
		{
			if(rows_1["id"].YuanColumnText == attribName)
			{
				sosost = rows_1["Info"].YuanColumnText;
				needBlood = rows_1["BloodStrone"].YuanColumnText;
				needCash = rows_1["Cash"].YuanColumnText;
				needSoul = rows_1["Soul"].YuanColumnText;
			}
		}
		// The PlayerStatus component is fetched once and cached in ps for later calls.
		if(ps == null && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		
		// Charging and the Soul deduction share one try block that swallows any exception, so the
		// contents below are still granted. The Soul value is negated before the call, so a Soul
		// of 5 is passed as -5.
		try
		{
			AllManage.AllMge.UseNewMoney(UseMoneyType.OpenPacks, 0, 0, id, gameObject, string.Empty);
			ps.UseSoul(UnityBuiltins.parseInt(needSoul) * -1);
		}
		catch(Exception)
		{
		}

		string[] ZhuangBeiID = null;
		string[] array = null;

		ZhuangBeiID = sosost.Split(Fstr.ToCharArray());
		AllManage.tsStatic.RefreshBaffleOn();
		i = 0;
		while(i < ZhuangBeiID.Length)
		{
			// A piece such as "7001G30" splits into "7001" and "30" and is granted only when
			// Random.Range(0, 100) returns below 30, which is 30 of its 100 possible values.
			// IndexOf must be above zero, so a piece that starts with G goes to the else branch.
			if(ZhuangBeiID[i] != null && (ZhuangBeiID[i].IndexOf("G") > 0))
			{
				array = ZhuangBeiID[i].Split("G"[0]);
				if(array.Length > 1 && String.Empty != array[1] && UnityEngine.Random.Range(0, 100) < UnityBuiltins.parseInt(array[1]))
				{
					AddItemSwitch(array[0]);
				}
			}
			else
			{
				// Empty pieces, such as those left by a trailing separator, are skipped.
				if(ZhuangBeiID[i] != string.Empty)
				{
					AddItemSwitch(ZhuangBeiID[i]);
				}
			}
			i = i + 1;
		}

		// One unit of the opened item is consumed only after every grant has been issued.
		useBagItem(id, 1);
	}

	/// <summary>
	/// Routes on the first two characters: 88 goes to the stack string, 72 to the ride path, 70 and
	/// 71 to coroutines, and anything else to the bag. itemID needs at least two characters.
	/// </summary>
	public virtual void AddItemSwitch(string itemID)
	{
		if(itemID.Substring(0, 2) == "88")
		{
			AddNewDaojuItemAsID(itemID);
		}
		else if(itemID.Substring(0, 2) == "72")
		{
			AddNewRideItemAsID(itemID);
		}
		else if(itemID.Substring(0, 2) == "70")
		{
			StartCoroutine(AddBagDigestItemAsID(itemID));
		}
		else if(itemID.Substring(0, 2) == "71")
		{
			StartCoroutine(AddBagSoulItemAsID(itemID));
		}
		else
		{
			AddBagItemAsID(itemID);
		}
	}

	public virtual void AddNewDaojuItemAsID(string id)
	{
		AllManage.UICLStatic.CategoryTipsAsID(id);

		int i = 0;
		int num = 0;
		bool aBool = false;

		// UseDaojuIDs is a shared field that JianDaojusID later edits without splitting again, so
		// it is refreshed here from DaoJuItemStr.
		UseDaojuIDs = DaoJuItemStr.Split(Fstr.ToCharArray());
		i = 0;
		while(i < UseDaojuIDs.Length)
		{
			// The stored count and the incoming count both sit at positions 5–6. For example, a
			// stored "8801,05" plus an incoming "8801,03" gives 8. Every matching entry is
			// updated, because the loop has no break.
			if(UseDaojuIDs[i].Length > 4 && UseDaojuIDs[i].Substring(0, 4) == id.Substring(0, 4))
			{
				num = UnityBuiltins.parseInt(UseDaojuIDs[i].Substring(5, 2)) + UnityBuiltins.parseInt(id.Substring(5, 2));
				num = Mathf.Min(num, 99);
				// The count is re-padded to two digits, so 8 is stored as ",08". A sum of zero or
				// less empties the entry, and the rebuild loop then drops it. A sum above 99 is
				// held at 99, so the two-character parse at position 5 still reads it correctly.
				if(num > 9)
				{
					UseDaojuIDs[i] = UseDaojuIDs[i].Substring(0, 4) + "," + num;
				}
				else if(num > 0)
				{
					UseDaojuIDs[i] = UseDaojuIDs[i].Substring(0, 4) + "," + "0" + num;
				}
				else
				{
					UseDaojuIDs[i] = string.Empty;
				}
				aBool = true;
			}
			i++;
		}

		// With no existing stack, the array is copied into one a slot longer and the incoming id
		// is appended with a trailing ";".
		if(!aBool)
		{
			string[] TempUseDaojuIDs = null;

			TempUseDaojuIDs = UseDaojuIDs;
			UseDaojuIDs = new UnityScript.Lang.Array(UseDaojuIDs.Length + 1).ToBuiltin(typeof(string)) as string[];
			i = 0;
			while(i < TempUseDaojuIDs.Length)
			{
				UseDaojuIDs[i] = TempUseDaojuIDs[i];
				i++;
			}
			UseDaojuIDs[UseDaojuIDs.Length - 1] = id + ";";
		}
		DaoJuItemStr = string.Empty;
		i = 0;
		// Entries of two characters or fewer, including those emptied above, are dropped, and each
		// kept entry is written back with a ";" after it.
		while(i < UseDaojuIDs.Length)
		{
			if(UseDaojuIDs[i].Length > 2)
			{
				DaoJuItemStr = DaoJuItemStr + UseDaojuIDs[i] + ";";
			}
			i++;
		}
		yt.Rows[0]["Item"].YuanColumnText = DaoJuItemStr;

		// The old grid objects are destroyed before new ones are created, so the grid never holds
		// both sets.
		ClearDaoJuObj();
		SetDaoJuItem();
	}

	/// <summary>
	/// Starts one coroutine per non-empty piece, and each coroutine adds its own grid object.
	/// </summary>
	public virtual void SetDaoJuItem()
	{
		int i = 0;

		UseDaojuIDs = DaoJuItemStr.Split(Fstr.ToCharArray());
		i = 0;
		while(i < UseDaojuIDs.Length)
		{
			if(UseDaojuIDs[i] != string.Empty)
			{
				StartCoroutine(SetRealDaoJuItemAsID(UseDaojuIDs[i]));
			}
			i++;
		}
	}

	/// <summary>
	/// Exits at once when there is no grid. Otherwise every GameItem row whose ItemID equals the
	/// entry's first four characters gets an instantiated DaojuPre under the grid, filled with that
	/// row's name and info and the two-digit count at positions 5–6.
	/// </summary>
	public virtual IEnumerator SetRealDaoJuItemAsID(string id)
	{
		if(DaojuGrid == null)
		{
			yield break;
		}
		foreach(YuanRow rows in GameItem.Rows)
		{
			if(id.Length > 4 && rows["ItemID"].YuanColumnText == id.Substring(0, 4))
			{
				ItemDaoJu DaoJuPre = null;

				GameObject Obj = (GameObject)GameObject.Instantiate(DaojuPre);
				Obj.transform.parent = DaojuGrid.transform;
				// These temporaries only set the local z position to 0 after parenting, and x and
				// y are left as they are.
				int num3, num2 = num3 = 0;
				Vector3 vector2 = Obj.transform.localPosition;
				float num1 = num2;
				Vector3 vector3 = vector2; vector3.z = num1;
				Obj.transform.localPosition = vector3;
				DaoJuPre = (ItemDaoJu)Obj.GetComponent(typeof(ItemDaoJu));
				DaoJuPre.AddDaoJuObj(rows["ItemID"].YuanColumnText, rows["Name"].YuanColumnText, rows["ItemInfo"].YuanColumnText, id.Substring(5, 2), this);

				AddNewDaoJuInArray(Obj);
			}
		}
		// Waiting one frame before setting repositionNow lets every object created above be
		// parented before the grid lays them out.
		yield return null;
		DaojuGrid.repositionNow = true;
	}

	/// <summary>
	/// Destroys every object tracked in ObjArray, then replaces the array with an empty one, so a
	/// later SetDaoJuItem starts from zero.
	/// </summary>
	public virtual void ClearDaoJuObj()
	{
		int i = 0;
		while(i < ObjArray.Length)
		{
			UnityEngine.Object.Destroy(ObjArray[i]);
			i++;
		}
		ObjArray = new UnityScript.Lang.Array().ToBuiltin(typeof(GameObject)) as GameObject[];
	}

	/// <summary>
	/// Grows ObjArray by one slot per call by copying into a new array, then appends obj and scales
	/// it to 0.9.
	/// </summary>
	public virtual void AddNewDaoJuInArray(GameObject obj)
	{
		GameObject[] TempObjArray = null;

		TempObjArray = ObjArray;
		ObjArray = new UnityScript.Lang.Array(ObjArray.Length + 1).ToBuiltin(typeof(GameObject)) as GameObject[];
		int i = 0;
		while(i < ObjArray.Length - 1)
		{
			ObjArray[i] = TempObjArray[i];
			i++;
		}
		ObjArray[ObjArray.Length - 1] = obj;
		obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
	}

	public virtual void SelectDaojuAsID(string myid, string myname, string myinfo, string icon)
	{
		ItemInfoOn();
		EquepInfo.ShouDaoJuItem(myid, myname, myinfo, icon);
	}

	/// <summary>
	/// s holds the ItemValue of the exact four-character match. A prefix of 886 while alive only
	/// shows tips027, and 884 while alive takes the power path. All other IDs, including 886 while
	/// dead, are consumed through the loading wrapper.
	/// </summary>
	public virtual void UseDaojuAsID(string id)
	{
		if(this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		string s = null;
		foreach(YuanRow rows in GameItem.Rows)
		{
			if(rows["ItemID"].YuanColumnText == id.Substring(0, 4))
			{
				s = rows["ItemValue"].YuanColumnText;
			}
		}
		if(id.Substring(0, 3) == "886" && !this.ps.dead)
		{
			AllManage.tsStatic.Show("tips027");
		}
		else if(id.Substring(0,3) == "884" && !this.ps.dead)
		{
			this.useItemAttr = id.Substring(0, 4);

			// Example with xingdongzhi 100 and Power 80: the gap is 20. An s of 30 overshoots 100,
			// so the confirmation dialog quotes 20 and calls YesPowerSolution. An s of 10 applies
			// directly. A Power already at 100 shows tips108.
			if((xingdongzhi - UnityBuiltins.parseInt(this.ps.Power)) > 0)
			{
				if((UnityBuiltins.parseInt(this.ps.Power) + UnityBuiltins.parseInt(s)) > xingdongzhi)
				{
					AllManage.qrStatic.ShowQueRen1(gameObject, "YesPowerSolution", string.Empty, AllManage.AllMge.Loc.Get("tips106") 
					                   + ((xingdongzhi - UnityBuiltins.parseInt(this.ps.Power))).ToString() + AllManage.AllMge.Loc.Get("tips107")
					                   + AllManage.AllMge.Loc.Get("tips105") + AllManage.AllMge.Loc.Get("meg0208"));
				}
				else
				{
					PanelStatic.StaticBtnGameManager.RunOpenLoading( () => 
					{
						// SolutionCD is parsed as a date, and the restore runs only once server
						// time is past it. Power is clamped to xingdongzhi, combat is recomputed,
						// the table is pushed, and one item is consumed.
						if(InRoom.GetInRoomInstantiate().serverTime > DateTime.Parse(yt.Rows[0]["SolutionCD"].YuanColumnText))
						{
							yt.Rows[0]["Power"].YuanColumnText = Mathf.Min(xingdongzhi, (UnityBuiltins.parseInt(this.ps.Power) + UnityBuiltins.parseInt(s.Trim()))).ToString();
							this.ps.GetCombat();
							InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", yt, Tools.GetDevice());
							AllManage.tsStatic.Show("tips025");
							useBagItem(id, 1);
						}
						else
						{
							AllManage.tsStatic.Show( AllManage.AllMge.Loc.Get("meg0213"));
						}
					});
				}
			}
			else
			{
				AllManage.tsStatic.Show1( AllManage.AllMge.Loc.Get("tips108"));
			}
		}
		else
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading( () => 
			{ useBagItem(id, 1); });
		}
	}

	/// <summary>
	/// Named by string as the dialog callback above. It sends the stored four-character ID through
	/// UseItem and clears useItemAttr every time, so the send happens only once per stored ID.
	/// </summary>
	public virtual void YesPowerSolution()
	{
		if(this.useItemAttr != string.Empty)
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading( () => InRoom.GetInRoomInstantiate().UseItem(this.useItemAttr));
		}
		this.useItemAttr = string.Empty;
	}

	public virtual void returnPowerSolution(object[] objs)
	{
		AllManage.tsStatic.Show("tips023");
	}

	/// <summary>
	/// IDs of two characters or fewer are ignored. DaoJuItemStr is reloaded from the Item column
	/// first, so later counts read the table's current value.
	/// </summary>
	public virtual void returnUseItemAsID(string id)
	{
		if(id.Length > 2)
		{
			if(this.ps == null && PlayerStatus.MainCharacter)
			{
				this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			}
			this.DaoJuItemStr = yt.Rows[0]["Item"].YuanColumnText;

			// Dispatches on the three-character prefix: 881 and 883 reload their card timers, 884
			// reloads Power, 885 reloads NonPoint, and 886 revives only when ps.dead is set.
			string key = id.Substring(0, 3);
			if(key == "881")
			{
				AllManage.tsStatic.Show("tips020");
				TimeGOWCard = GetBDInfoInt("GOWCard", 0);
				if(this.ps != null)
				{
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
			else if(key == "882")
			{
				AllManage.tsStatic.Show("tips021");
				if(this.ps != null)
				{
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
			else if(key == "883")
			{ 
				TimeDoubleCard = GetBDInfoInt("DoubleCard", 0);
				AllManage.tsStatic.Show("tips022");
				if(this.ps != null)
				{
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
			else if(key == "884")
			{
				AllManage.tsStatic.Show("tips023");
				if(this.ps != null)
				{
					this.ps.Power = GetBDInfoInt("Power", 0).ToString();
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
			else if(key == "885")
			{
				AllManage.tsStatic.Show("tips024");
				if(this.ps != null)
				{
					this.ps.NonPoint = GetBDInfoInt("NonPoint", 0);
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
			else if(key == "886")
			{
				if(this.ps.dead)
				{
					plyDead.doFuHuo();
					AllManage.tsStatic.Show("tips025");
				}
				else
				{
					AllManage.tsStatic.Show("tips027");
				}
			}
			else if(key == "887")
			{
				AllManage.tsStatic.Show("tips028");
				if(this.ps != null)
				{
					StartCoroutine(this.ps.PlayerAction(id));
				}
			}
		}
	}

	/// <summary>
	/// Also re-splits DaoJuItemStr into UseDaojuIDs. It returns the count of the last matching
	/// entry, so "8801,07" gives 7, and returns 0 when nothing matches.
	/// </summary>
	public virtual int NomDaojus(string id)
	{
		int num = 0;
		int i = 0;

		UseDaojuIDs = DaoJuItemStr.Split(Fstr.ToCharArray());
		i = 0;
		while(i < UseDaojuIDs.Length)
		{
			if(UseDaojuIDs[i].Length > 3 && UseDaojuIDs[i].Substring(0, 4) == id.Substring(0, 4))
			{
				num = UnityBuiltins.parseInt(UseDaojuIDs[i].Substring(5, 2));
			}
			i++;
		}
		return num;
	}

	/// <summary>
	/// Works on UseDaojuIDs as last split, so NomDaojus or SetDaoJuItem must have refreshed it
	/// beforehand. Only the first match is decremented: "8801,10" becomes "8801,09", and "8801,01"
	/// becomes empty.
	/// </summary>
	public virtual bool JianDaojusID(string id)
	{
		int i = 0;
		int num2;
		num2 = 0;
		bool aBool = false;

		i = 0;
		while(i < UseDaojuIDs.Length)
		{
			if(UseDaojuIDs[i].Length > 3 && UseDaojuIDs[i].Substring(0, 4) == id.Substring(0, 4))
			{
				num2 = UnityBuiltins.parseInt(UseDaojuIDs[i].Substring(5, 2));

				num2--;
				if(num2 > 9)
				{
					UseDaojuIDs[i] = UseDaojuIDs[i].Substring(0, 4) + "," + num2;
				}
				else if(num2 > 0)
				{
					UseDaojuIDs[i] = UseDaojuIDs[i].Substring(0, 4) + "," + "0" + num2;
				}
				else
				{
					UseDaojuIDs[i] = string.Empty;
				}
				aBool = true;
				break;
			}
			i++;
		}

		DaoJuItemStr = string.Empty;

		i = 0;
		// Unlike the add path, this rebuild keeps empty entries, so a cleared stack leaves a bare
		// ";" in the string.
		while(i < UseDaojuIDs.Length)
		{
			DaoJuItemStr = DaoJuItemStr + UseDaojuIDs[i] + ";";
			i++;
		}
		yt.Rows[0]["Item"].YuanColumnText = DaoJuItemStr;

		ClearDaoJuObj();
		SetDaoJuItem();

		if(this.EquepInfo)
		{
			EquepInfo.InfoClose();
		}

		// Returns true only when an entry matched, and the stored string is rewritten either way.
		return aBool;
	}

	public virtual void StartGuiWei()
	{
		QieHuanBagBaoguo();
		StartCoroutine(QieHuanEquepZhuangBei());
	}

	/// <summary>
	/// Pads each field to two digits, so 9:05:30 shows as "09:05:30". serverTime is read separately
	/// for each field.
	/// </summary>
	public virtual void UpDateSt()
	{ 
		if(InRoom.GetInRoomInstantiate().serverTime.Hour < 10)
		{
			st1 = "0" + InRoom.GetInRoomInstantiate().serverTime.Hour;
		}
		else
		{
			st1 = "" + InRoom.GetInRoomInstantiate().serverTime.Hour;
		}

		if(InRoom.GetInRoomInstantiate().serverTime.Minute < 10)
		{
			st2 = "0" + InRoom.GetInRoomInstantiate().serverTime.Minute;
		}
		else
		{
			st2 = "" + InRoom.GetInRoomInstantiate().serverTime.Minute;
		}

		if(InRoom.GetInRoomInstantiate().serverTime.Second < 10)
		{
			st3 = "0" + InRoom.GetInRoomInstantiate().serverTime.Second;
		}
		else
		{
			st3 = "" + InRoom.GetInRoomInstantiate().serverTime.Second;
		}
		LabelTime.text = st1 + ":" + st2 + ":" + st3;
	}

	/// <summary>
	/// The whole pass needs a Photon connection. Table work also needs ServerConnected and yt not
	/// already updating.
	/// </summary>
	public virtual void Updateyt()
	{ 
		if(PhotonNetwork.connected)
		{
			showPlayerInfo();
	
			mtw.LookNowItemTask();
	
			if(InRoom.GetInRoomInstantiate().ServerConnected && !yt.IsUpdate)
			{
				if(yt.Count > 0)
				{
					if(this.ps == null && null != PlayerStatus.MainCharacter)
					{
						this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
					}
					
					if(this.ps != null)
					{
						this.ps.GetCombat();
						// A main character below y = -50 triggers NowDivorced.
						if(PlayerStatus.MainCharacter.position.y < -50)
						{
							AllManage.UICLStatic.NowDivorced();
						}
					}
					this.UpDateSt();

					// Atime lets this check run at most once every 12 seconds, only on the
					// zhucheng map, and only while task 530 is not done. For ProID "3" it fires
					// when the weapon type equals SkillsBranch, and for other ProIDs when the two
					// differ. Branch 3 never fires.
					if(Time.time > this.Atime && "0" != yt.Rows[0]["SkillsBranch"].YuanColumnText && MapType.zhucheng == UIControl.mapType)
					{
						bool aBool = false;
						Atime = (int)(Time.time + 12f);
						if(!AllManage.mtwStatic.MainPS.LookTaskIsDone("530"))
						{
							if(!AllManage.UICLStatic.MainUIOn)
							{
								if(this.Equeipitems[0] != null)
								{
									if(yt.Rows[0]["ProID"].YuanColumnText == "3")
									{
										aBool = (int)this.Equeipitems[0].WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);
									}
									else
									{
										aBool = (int)this.Equeipitems[0].WeaponType != UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);
									}
									if(aBool && UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText) != 3)
									{
										LookHaveCanEquepmentItem111();
									}
								}
							}
							else
							{
								// With the main UI open, the weapon is read from the EquipIt slot
								// instead of Equeipitems.
								if(this.EquipIt[0] && this.EquipIt[0].inv != null)
								{
									if(yt.Rows[0]["ProID"].YuanColumnText == "3")
									{
										aBool = (int)this.EquipIt[0].inv.WeaponType == UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);
									}
									else
									{
										aBool = (int)this.EquipIt[0].inv.WeaponType != UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText);
									}
									if(aBool && UnityBuiltins.parseInt(yt.Rows[0]["SkillsBranch"].YuanColumnText) != 3)
									{
										LookCanEquepmentItem111();
									}
								}
							}
						}
					}
					// Runs at most once every 5 seconds, and only above level 3, with task 11
					// done, with no active touches and on the zhucheng map.
					if(Time.time > Ltime && UnityBuiltins.parseInt(ps.Level) > 3 && this.IsAlreadyDoneTaskID("11") && 1 > Input.touchCount && MapType.zhucheng == UIControl.mapType)
					{
						Ltime = (int)(Time.time + 5f);
						if(!AllManage.UICLStatic.MainUIOn)
						{ 
							LookHaveCanEquepmentItem(); 
						}
						else
						{ 
							LookCanEquepmentItem(); 
						}
					}
					if("Map200" != Application.loadedLevelName)
					{
						// After more than 600 seconds since timeShangXian, and while VipYaoPing is
						// below 10, one potion is added unless the player is at maxXuePingNum. At
						// that limit the count is clamped and a message is chosen by vipLevel. The
						// timestamp resets in both cases.
						this.timeSpawn = InRoom.GetInRoomInstantiate().serverTime - DateTime.Parse(timeShangXian);
						if( (this.timeSpawn.TotalSeconds > 600) && VipYaoPing < 10)
						{
							if((VipYaoPing >= AllManage.InvclStatic.maxXuePingNum))
							{
								VipYaoPing = AllManage.InvclStatic.maxXuePingNum;
								if(AllManage.InvclStatic.vipLevel < 9)
								{
									AllManage.tsStatic.Show1( AllManage.AllMge.Loc.Get("meg0176"));
								}
								else
								{
									AllManage.tsStatic.Show1( AllManage.AllMge.Loc.Get("meg0177"));
								}
							}
							else
							{
								AllManage.UICLStatic.PluseYaoPing(1);
								AllManage.tsStatic.Show1( AllManage.AllMge.Loc.Get("info570"));
							}
							timeShangXian = InRoom.GetInRoomInstantiate().serverTime.ToString();
						}

						// Each time more than 60 minutes pass, the timestamp resets, a message
						// shows and Coststrength is sent.
						this.timeSpawn = InRoom.GetInRoomInstantiate().serverTime - DateTime.Parse(timePowerShangXian);
						if(this.timeSpawn.TotalMinutes > 60)
						{
							timePowerShangXian = InRoom.GetInRoomInstantiate().serverTime.ToString();
							AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("meg0132"));
							InRoom.GetInRoomInstantiate().Coststrength(CostPowerType.CommonBlackPrison, 0, 0, string.Empty);
						}
					}
					// Each gold and blood label pair is written only when its gold label exists.
					if(null != PanelStatic.StaticBtnGameManager.lblStoreGold)
					{
						PanelStatic.StaticBtnGameManager.lblStoreGold.text = yt.Rows[0]["Money"].YuanColumnText;
						PanelStatic.StaticBtnGameManager.lblStoreBlood.text = yt.Rows[0]["Bloodstone"].YuanColumnText;
					}
					if(null != PanelStatic.StaticBtnGameManager.lblStoreGold1)
					{
						PanelStatic.StaticBtnGameManager.lblStoreGold1.text = yt.Rows[0]["Money"].YuanColumnText;
						PanelStatic.StaticBtnGameManager.lblStoreBlood1.text = yt.Rows[0]["Bloodstone"].YuanColumnText;
					}
					if(null != PanelStatic.StaticBtnGameManager.lblStoreGold2)
					{
						PanelStatic.StaticBtnGameManager.lblStoreGold2.text = yt.Rows[0]["Money"].YuanColumnText;
						PanelStatic.StaticBtnGameManager.lblStoreBlood2.text = yt.Rows[0]["Bloodstone"].YuanColumnText;
					}
					if(null != PanelStatic.StaticBtnGameManager.lblStoreGold3)
					{
						PanelStatic.StaticBtnGameManager.lblStoreGold3.text = yt.Rows[0]["Money"].YuanColumnText;
						PanelStatic.StaticBtnGameManager.lblStoreBlood3.text = yt.Rows[0]["Bloodstone"].YuanColumnText;
					}
					SetInitValue();
				}

				if("Map200" != Application.loadedLevelName)
				{
					this.SetInitValue();
					InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", yt, SystemInfo.deviceUniqueIdentifier);
				}

				// Each call takes 2 off a card timer. TimeGOWCard 5 goes to 3, then 1, then -1,
				// and on the next call the else branch sets the value back to 1. isGOWCard makes
				// SetEquepInfo run only when the card state switches.
				if(yt.Count > 0 && ps && ps.myPes.Length > 0)
				{
					if(TimeGOWCard > 0)
					{
						TimeGOWCard = TimeGOWCard - 2;
						this.ps.GOWCardValue = UnityBuiltins.parseInt(yt.Rows[0]["GOWCardValue"].YuanColumnText);
						if(!this.isGOWCard)
						{
							this.isGOWCard = true;
							this.ps.SetEquepInfo(this.ps.myPes);
						}
						yt.Rows[0]["GOWCard"].YuanColumnText = TimeGOWCard.ToString();
					}
					else
					{
						this.ps.GOWCardValue = 1;
						if(this.isGOWCard)
						{
							this.isGOWCard = false;
							this.ps.SetEquepInfo(this.ps.myPes);
						}
					}

					if(TimeDoubleCard > 0)
					{
						TimeDoubleCard = TimeDoubleCard - 2;
						this.ps.DoubleCardValue = 2;
						yt.Rows[0]["DoubleCard"].YuanColumnText = TimeDoubleCard.ToString();
					}
					else
					{
						this.ps.DoubleCardValue = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Columns shorter than their minimum length are reset to a row of empty slots, 15 separators
	/// for inventories and 12 for equipment, so later splits keep their slot positions. The field
	/// and the column are reset together.
	/// </summary>
	public virtual void SetInitValue()
	{
		if(yt.Rows[0]["Inventory2"].YuanColumnText.Length < 15)
		{
			this.Inventory2 = ";;;;;;;;;;;;;;;";
			yt.Rows[0]["Inventory2"].YuanColumnText = ";;;;;;;;;;;;;;;";
		}
		if(yt.Rows[0]["Inventory3"].YuanColumnText.Length < 15)
		{
			this.Inventory3 = ";;;;;;;;;;;;;;;";
			yt.Rows[0]["Inventory3"].YuanColumnText = ";;;;;;;;;;;;;;;";
		}
		if(yt.Rows[0]["Inventory4"].YuanColumnText.Length < 15)
		{
			this.Inventory4 = ";;;;;;;;;;;;;;;";
			yt.Rows[0]["Inventory4"].YuanColumnText = ";;;;;;;;;;;;;;;";
		}
		if(yt.Rows[0]["Inventory1"].YuanColumnText.Length < 15)
		{
			this.Inventory1 = ";;;;;;;;;;;;;;;";
			yt.Rows[0]["Inventory1"].YuanColumnText = ";;;;;;;;;;;;;;;";
		}
		if(yt.Rows[0]["EquipItem"].YuanColumnText.Length < 12)
		{
			this.EquipItemStr = ";;;;;;;;;;;;";
			yt.Rows[0]["EquipItem"].YuanColumnText = ";;;;;;;;;;;;";
		}
	}

	/// <summary>
	/// The current slots are cleared first, and the method returns when the string yields fewer
	/// than two pieces. sendACT_PlaySynAttr is false while the slots fill and is restored
	/// afterwards. The loop indexes equIDs up to EquipIt.Length, so the string needs at least that
	/// many pieces.
	/// </summary>
	public virtual void SetEquipItem(string equStr)
	{ 
		this.ClearEqupItem();
		int i = 0;
		InventoryItem inv = null;
		string[] equIDs = null;

		equIDs = equStr.Split(Fstr.ToCharArray());
		if(equIDs.Length < 2)
		{
			return;
		}
		this.sendACT_PlaySynAttr = false;
		i = 0;

		while(i < this.EquipIt.Length)
		{
			if(equIDs[i] != string.Empty)
			{
				inv = AllResources.InvmakerStatic.GetItemInfo(equIDs[i], inv);
				if(AllManage.UICLStatic.MainUIOn)
				{
					this.EquipIt[i].SetInv(inv);
				}
				else
				{
					this.Equeipitems[i] = inv;
					BagItemType bagItemType = new BagItemType();
					bagItemType.inv = inv;
					bagItemType.myType = this.useEquipType[i];
					this.UpdatePES(inv, equepmentIDs[i]);
					this.GoShowWeapon(bagItemType, equepmentIDs[i]);
				}
			}
			i = i + 1;
		}
		this.sendACT_PlaySynAttr = true;
	}

	/// <summary>
	/// Calls OtherYiChu on each assigned slot and skips empty ones.
	/// </summary>
	public virtual void ClearEqupItem()
	{
		for(int i = 0; i < this.EquipIt.Length; i++)
		{
			if(this.EquipIt[i])
			{
				this.EquipIt[i].OtherYiChu();
			}
		}
	}

	/// <summary>
	/// Pushes yt, polls every 0.5 seconds until IsUpdate clears, then resets isUpdatePhoton and
	/// calls ReInitItem1, so items reinitialise only after the push completes.
	/// </summary>
	public virtual IEnumerator JiaoYiOK()
	{
		InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", yt, SystemInfo.deviceUniqueIdentifier);
		while(yt.IsUpdate)
		{
			yield return new WaitForSeconds(0.5f);
		}
		this.isUpdatePhoton = false;
		this.ReInitItem1();
	}
}
