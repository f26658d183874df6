/*
 * Coroutine bodies for InventoryControl, each written as a generator whose GetEnumerator hands out
 * a fresh enumerator bound to the owning InventoryControl and to any arguments. Each MoveNext is a
 * state machine over _state. YieldDefault(n) stores the next state and yields a null value, which
 * Unity treats as a one-frame wait, and Yield(n, WaitForSeconds) pauses for that time. State 1
 * matches no case and ends the run. Several routines copy row 0 of the shared static table yt into
 * owner fields, then rebuild bags, equipment, items and mounts through owner methods. The save and
 * money routines poll yt.IsUpdate every half second before acting, and the refresh routines
 * compare counters on the owner so that an outdated run skips its work.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class InventoryControl : Song
{
	internal sealed partial class MapEntryGenerator : GenericGenerator<WaitForSeconds>
	{
		internal InventoryControl owner;
		public MapEntryGenerator(InventoryControl self_) { owner = self_; }
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() { return new MapEntryEnumerator(owner); }
		internal sealed partial class MapEntryEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal InventoryControl owner;
			/// <summary>
			/// Loop counter reused by both reset loops in state 0.
			/// </summary>
			internal int index;
			/// <summary>
			/// False while the row-0 columns are being read and true once the core columns have
			/// been copied.
			/// </summary>
			internal bool rowLoaded;
			/// <summary>
			/// VIP type taken from the Serving value and kept as text, because it is the lookup key
			/// into VIpTable and is also parsed back into vipLevel.
			/// </summary>
			internal string vipTypeText;
			internal bool solutionWeekPassed;
			internal int storedSolutionLevel;
			internal bool canRide;
			public MapEntryEnumerator(InventoryControl self_) { owner = self_; }
			/// <summary>
			/// Load sequence: state 0 resets and reads the row, 2 places the player and mount, 3
			/// and 4 wait a frame each and then build the bag and set health and mana, and 5 runs
			/// four seconds later. The code after the switch runs whenever state 0 or state 4
			/// breaks, and it is what schedules state 5.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					// Every equip slot status is zeroed and every PES entry's inventory is
					// detached before the new map's data is read.
					index = 0;
					while ((index < owner.EquipStatus.Length))
					{
						owner.EquipStatus[index] = 0;
						index++;
					}
					index = 0;
					while ((index < owner.PES.Length))
					{
						owner.PES[index].inv = null;
						index++;
					}
					owner.ClearDaoJuObj();
					rowLoaded = false;
					InRoom.GetInRoomInstantiate().PlayerInMap(Application.loadedLevelName);
					// Lookup tables are cached from the YuanUnityPhoton singleton into statics;
					// the VIP table copied here is read below for xingdongzhi and the potion
					// limits.
					InventoryControl.Blueprint = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBlueprint;
					InventoryControl.VIpTable = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerService;
					InventoryControl.BattlefieldTable = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBattlefield;
					InventoryControl.GameItem = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytGameItem;
					InventoryControl.TablePacks = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytTablePacks;
					InventoryControl.PlayerTitle = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerTitle;
					InventoryControl.TaskItem = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytTaskItem;
					InventoryControl.PlayerPet = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerPet;
					BtnGameManager.yt = InventoryControl.yt;
					// All player data comes from row 0 of yt, so yt must already hold the player's
					// row when this runs.
					owner.EquipItemSoul = InventoryControl.yt.Rows[0]["EquipItemSoul"].YuanColumnText;
					// An empty soul string is replaced by seven semicolons, which split into eight
					// empty fields instead of one.
					if ((owner.EquipItemSoul == string.Empty))
					{
						owner.EquipItemSoul = ";;;;;;;";
					}
					InventoryControl.PlayerSelect = InventoryControl.yt.Rows[0]["ProID"].YuanColumnText;
					owner.Inventory1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
					owner.Inventory2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
					owner.Inventory3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
					owner.Inventory4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
					owner.EquipItemStr = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
					owner.DaoJuItemStr = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
					owner.DaoJuNoBug();
					owner.TimeGOWCard = owner.GetBDInfoInt("GOWCard", 0);
					owner.TimeDoubleCard = owner.GetBDInfoInt("DoubleCard", 0);
					owner.SpeakComplete = InventoryControl.yt.Rows[0]["SpeakComplete"].YuanColumnText;
					owner.expFishing = owner.GetBDInfoInt("FishingExp", 0);
					owner.expMining = owner.GetBDInfoInt("MiningExp", 0);
					owner.expCooking = owner.GetBDInfoInt("CookingExp", 0);
					owner.expMake = owner.GetBDInfoInt("MakeExp", 0);
					// Map200 skips JianCeShan here and RewardShangXian in state 2, and in state 4
					// it always gets full mana.
					if (Application.loadedLevelName != "Map200") owner.JianCeShan();
					// Bag count defaults to 1 and is capped at 4 here; the VIP check further down
					// can raise it again.
					InventoryControl.PlayerInventoryNum = owner.GetBDInfoInt("InventoryNum", 1);
					if ((InventoryControl.PlayerInventoryNum > 4))
					{
						InventoryControl.PlayerInventoryNum = 4;
					}
					owner.RideItemStr = InventoryControl.yt.Rows[0]["Mounts"].YuanColumnText;
					rowLoaded = true;
					InventoryControl.ytLoad = true;
					vipTypeText = owner.GetBDInfoInt("Serving", 0).ToString();
					// xingdongzhi is the HP column of the VIP row whose VIPType matches the
					// Serving value; state 4 shows it in LabelHP.
					InventoryControl.xingdongzhi = UnityBuiltins.parseInt(InventoryControl.VIpTable.SelectRowEqual("VIPType", vipTypeText)["HP"].YuanColumnText);
					owner.VipYaoPing = owner.GetBDInfoInt("SolutionNum", 0);
					solutionWeekPassed = owner.LookTimesAs(InventoryControl.yt.Rows[0]["SolutionTime"].YuanColumnText, InRoom.GetInRoomInstantiate().serverTime.ToString(), "day", 7);
					owner.maxSolutionNum = UnityBuiltins.parseInt(InventoryControl.VIpTable.SelectRowEqual("VIPType", vipTypeText)["SolutionUpdate"].YuanColumnText);
					owner.maxXuePingNum = UnityBuiltins.parseInt(InventoryControl.VIpTable.SelectRowEqual("VIPType", vipTypeText)["numSolution"].YuanColumnText);
					owner.vipLevel = UnityBuiltins.parseInt(vipTypeText);
					storedSolutionLevel = owner.GetBDInfoInt("SolutionLevel", 1);
					// Potion level rule: a stored level above the VIP SolutionUpdate value is kept
					// as is, otherwise the VIP value is used, capped at 9. Example: stored 12 with
					// VIP 5 gives 12, stored 3 with VIP 5 gives 5, and stored 2 with VIP 11 gives
					// 9.
					if ((storedSolutionLevel > owner.maxSolutionNum))
					{
						owner.VipYaoPingLevel = storedSolutionLevel;
					}
					else
					{
						owner.VipYaoPingLevel = owner.maxSolutionNum;
						if ((owner.VipYaoPingLevel > 9))
						{
							owner.VipYaoPingLevel = 9;
						}
					}
					// This runs after the cap of 4, so a larger VIP bag count wins even when it is
					// above 4.
					if ((owner.GetVIPBagNum() > InventoryControl.PlayerInventoryNum))
					{
						InventoryControl.PlayerInventoryNum = owner.GetVIPBagNum();
					}
					owner.UICL.ShowYaoShuiIcon(owner.VipYaoPingLevel);
					owner.UICL.UseYaoPingAsNum1(0, 10);
					owner.SetInitValue();
					// Without the AllResources instance or a Photon connection, no player is
					// created: break skips states 2 to 4 and goes straight to the code after the
					// switch, which still schedules state 5.
					if (((AllResources.ar == null) || (!PhotonNetwork.connected)))
					{
						break;
					}
					// Player creation runs as its own coroutine; the yield below gives it a frame
					// before state 2 looks for PlayerStatus.MainCharacter.
					owner.StartCoroutine_Auto(AllResources.ar.CreatePlayer(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText), UIControl.myTeamInfo, InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText));
					return YieldDefault(2);
				case 2:
					// ps is looked up from the main character only when it is not yet set, so a ps
					// kept from an earlier run is reused.
					if (((owner.ps == null) && PlayerStatus.MainCharacter))
					{
						owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
					}
					if (((owner.ps != null) && AllResources.ridemod))
					{
						canRide = false;
						// In the main city any mount may be ridden; elsewhere the character at
						// index 4 of SelectMounts must parse above 3. For example, '5' allows
						// riding and '2' does not.
						if ((UIControl.mapType == MapType.zhucheng))
						{
							canRide = true;
						}
						else
						{
							if (((InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText != string.Empty) && (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(4, 1)) > 3)))
							{
								canRide = true;
							}
						}
						if (canRide)
						{
							// rideOn receives the two digits at index 2 minus one, and the digit
							// at index 5, so SelectMounts needs at least six characters when
							// riding.
							owner.ps.rideOn((UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(2, 2)) - 1), UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(5, 1)));
						}
					}
					// Plys shares the same ps reference statically, even when ps is still null.
					InventoryControl.Plys = owner.ps;
					if ((Application.loadedLevelName != "Map200"))
					{
						owner.StartCoroutine_Auto(owner.RewardShangXian());
					}
					owner.UICL.showPlayer(UnityBuiltins.parseInt(InventoryControl.PlayerSelect));
					InventoryControl.PlayerProfession = (ProfessionType)UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText);
					return YieldDefault(3);
				// One more frame passes before the bag is built.
				case 3:
					return YieldDefault(4);
				case 4:
					// Bag 1 and the equipment are rebuilt from the strings read in state 0; ps
					// must be non-null by this state, since it is dereferenced below.
					owner.ClearBagItem();
					owner.SetEquepSoulItem(owner.EquipItemSoul);
					owner.SetSelectBagItem(owner.Inventory1);
					owner.SetEquipItem(owner.EquipItemStr);
					owner.GetPersonEquipment();
					owner.ShowFuYeLevel();
					// Health is reset to Maxhealth on every map entry, then reported to the server
					// as an int.
					owner.ps.Health = owner.ps.Maxhealth;
					ServerRequest.requestSetCurHP(UnityBuiltins.parseInt(owner.ps.Health));
					// Starting mana by ProID: 1 starts at 30, 2 at 0, and any other at Maxmana.
					// Map200 then overrides all three to Maxmana.
					if ((owner.ps.ProID == 1))
					{
						owner.ps.Mana = "30";
					}
					else if ((owner.ps.ProID == 2))
					{
						owner.ps.Mana = "0";
					}
					else
					{
						owner.ps.Mana = owner.ps.Maxmana;
					}
					if ((Application.loadedLevelName == "Map200"))
					{
						owner.ps.Mana = owner.ps.Maxmana;
					}
					owner.LabelHP.text = InventoryControl.xingdongzhi.ToString();
					// break falls through to the code after the switch, which schedules state 5.
					break;
				case 5:
					if (PlayerStatus.MainCharacter)
					{
						PlayerStatus.MainCharacter.SendMessage("CanAddHealth", SendMessageOptions.DontRequireReceiver);
					}
					// When the level name's fourth character is '1', the three characters from
					// there are stored as Place. For example, "Map101" stores "101" and "Map200"
					// stores nothing.
					if ((Application.loadedLevelName.Substring(3, 1) == "1"))
					{
						InventoryControl.yt.Rows[0]["Place"].YuanColumnText = Application.loadedLevelName.Substring(3, 3);
					}
					// Sets the ended state; returning false finishes the coroutine.
					YieldDefault(1);
					return false;
				default:
					return false;
				}
				// Shared tail for states 0 and 4. The two digits at index 2 of SelectMounts pick
				// the ride button, parsed and reformatted so that "07" becomes "7".
				if ((InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Length > 2))
				{
					owner.RideButtonOn(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(2, 2)).ToString());
				}
				// Updateyt repeats every 2 seconds and UpDateSt every second, both starting after
				// 2 seconds; the tail is reached once per run, from state 0 or from state 4.
				owner.InvokeRepeating("Updateyt", float.Parse("2"), float.Parse("2"));
				owner.InvokeRepeating("UpDateSt", float.Parse("2"), float.Parse("1"));
				if ((UIControl.mapType != MapType.zhucheng))
				{
					owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.showSkill32());
				}
				// Waits four seconds, then runs state 5.
				return Yield(5, new WaitForSeconds(4));
			}
		}
	}

	/// <summary>
	/// Rebuilds the whole inventory display one frame after it starts, using the strings the owner
	/// already holds.
	/// </summary>
	[Serializable()]
	internal sealed class ShowInventoryGenerator : GenericGenerator<object>
	{

		internal InventoryControl owner;

		public ShowInventoryGenerator(InventoryControl self_)
		{
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowInventoryEnumerator(owner);
		}

		[Serializable()]
		internal sealed class ShowInventoryEnumerator : GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal InventoryControl owner;

			public ShowInventoryEnumerator(InventoryControl self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
					// Waits one frame before reading the store transforms' positions.
					case 0:
						return YieldDefault(2);
					case 2:
						// Records the x position of each of the four store transforms, so
						// TransStores and PosStores need at least four entries.
						AllManage.UICLStatic.PosStores[0] = AllManage.UICLStatic.TransStores[0].position.x;
						AllManage.UICLStatic.PosStores[1] = AllManage.UICLStatic.TransStores[1].position.x;
						AllManage.UICLStatic.PosStores[2] = AllManage.UICLStatic.TransStores[2].position.x;
						AllManage.UICLStatic.PosStores[3] = AllManage.UICLStatic.TransStores[3].position.x;
						owner.ClearBagItem();
						// Bag 1 is the bag shown after this runs.
						owner.BagID = 1;
						owner.SetSelectBagItem(owner.Inventory1);
						owner.SetEquipItem(owner.EquipItemStr);
						owner.GetPersonEquipment();
						owner.ShowBagButton(owner.BagID);
						owner.SetDaoJuItem();
						owner.SetRideItem();
						owner.GetTalkShow();
						owner.ReadVIPLevel();
						owner.StartGuiWei();
						owner.SetPlayerInventoryNum(InventoryControl.PlayerInventoryNum);
						// Uses the same ride-button rule as the map-entry tail: "07" at index 2
						// selects button "7".
						if ((InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Length > 2))
						{
							owner.RideButtonOn(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(2, 2)).ToString());
						}
						YieldDefault(1);
						return false;
					default:
						return false;
				}
			}
		}
	}

	/// <summary>
	/// Adds at most one fishing experience point per run, saves it into yt, then shows a message
	/// and refreshes the side-skill level.
	/// </summary>
	[Serializable()]
	internal sealed class FishingExpGenerator : GenericGenerator<WaitForSeconds>
	{
		
		/// <summary>
		/// Level passed by the caller; it limits how far experience can grow.
		/// </summary>
		internal int level;
		internal InventoryControl owner;
		
		public FishingExpGenerator(int level, InventoryControl self_)
		{
			this.level = level;
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new FishingExpEnumerator(level, owner);
		}
		
		[Serializable()]
		internal sealed class FishingExpEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal int maxExp;
			internal int level;
			internal InventoryControl owner;
			
			public FishingExpEnumerator(int level, InventoryControl self_)
			{
				this.level = level;
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						if (((owner.ps == null) && PlayerStatus.MainCharacter))
						{
							owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
						}
						maxExp = (UnityBuiltins.parseInt(owner.ps.Level) * 5);
						// Three limits apply: the total stays below 300, below five times the
						// player level, and the caller's level must exceed exp / 30 in integer
						// division. Example: player level 20 gives a cap of 100; with exp 59 and
						// level 2, 59/30 = 1 < 2, so exp becomes 60; at exp 60, 60/30 = 2 is no
						// longer below 2.
						if (((owner.expFishing < 300) && ((owner.expFishing < maxExp) && (level > (owner.expFishing / (5 * 6))))))
						{
							owner.expFishing = (owner.expFishing + 1);
							InventoryControl.yt.Rows[0]["FishingExp"].YuanColumnText = owner.expFishing.ToString();
							// The message appears two seconds after a gain; with no gain the
							// switch breaks and only ShowFuYeLevel runs.
							return Yield(2, new WaitForSeconds(2));
						}
						break;
					case 2:
						// Shows the localized text messages145 followed by the new total.
						AllManage.tsStatic.Show1(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("messages145"), owner.expFishing));
						break;
					default:
						return false;
				}
				// Reached on both paths, so the displayed level refreshes even without a gain.
				owner.ShowFuYeLevel();
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Works like the fishing routine but for MiningExp, and without the 300 limit.
	/// </summary>
	[Serializable()]
	internal sealed class MiningExpGenerator : GenericGenerator<WaitForSeconds>
	{
		
		internal int level;
		internal InventoryControl owner;
		
		public MiningExpGenerator(int level, InventoryControl self_)
		{
			this.level = level;
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new MiningExpEnumerator(level, owner);
		}
		
		[Serializable()]
		internal sealed class MiningExpEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal int maxExp;
			internal int level;
			internal InventoryControl owner;
			
			public MiningExpEnumerator(int level, InventoryControl self_)
			{
				this.level = level;
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						if (((owner.ps == null) && PlayerStatus.MainCharacter))
						{
							owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
						}
						maxExp = (UnityBuiltins.parseInt(owner.ps.Level) * 5);
						// Example: player level 10 gives a cap of 50, so at exp 50 nothing is
						// added whatever the level.
						if (((owner.expMining < maxExp) && (level > (owner.expMining / (5 * 6)))))
						{
							owner.expMining = (owner.expMining + 1);
							InventoryControl.yt.Rows[0]["MiningExp"].YuanColumnText = owner.expMining.ToString();
							return Yield(2, new WaitForSeconds(2));
						}
						break;
					case 2:
						AllManage.tsStatic.Show1(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("tips019"), owner.expMining));
						break;
					default:
						return false;
				}
				owner.ShowFuYeLevel();
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Adds item objects under DaojuGrid for an id string whose first four characters name an
	/// ItemID in GameItem.
	/// </summary>
	[Serializable()]
	internal sealed class AddItemGenerator : GenericGenerator<object>
	{
		
		internal string id;
		internal InventoryControl owner;
		
		public AddItemGenerator(string id, InventoryControl self_)
		{
			this.id = id;
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new AddItemEnumerator(id, owner);
		}
		
		[Serializable()]
		internal sealed class AddItemEnumerator : GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal yuan.YuanMemoryDB.YuanRow row;
			internal ItemDaoJu daoJu;
			internal GameObject daoJuObj;
			/// <summary>
			/// Enumerator over GameItem.Rows.
			/// </summary>
			internal System.Collections.IEnumerator rows;
			internal int depth;
			internal Vector3 localPosition;
			internal string id;
			internal InventoryControl owner;
			
			public AddItemEnumerator(string id, InventoryControl self_)
			{
				this.id = id;
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					// Without the grid there is nothing to attach the objects to, so the run ends
					// at once.
					if ((null == owner.DaojuGrid))
					{
						return false;
					}
					rows = UnityRuntimeServices.GetEnumerator(InventoryControl.GameItem.Rows);
					while (rows.MoveNext())
					{
						object current = rows.Current;
						if (!(current is yuan.YuanMemoryDB.YuanRow)) current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
						row = (yuan.YuanMemoryDB.YuanRow)current;
						// Every row whose ItemID equals the first four characters adds one object,
						// so duplicate ItemIDs add several; ids of four characters or fewer add
						// none. The two characters at index 5 go to AddDaoJuObj, so a matching id
						// needs at least seven characters.
						if (((id.Length > 4) && (row["ItemID"].YuanColumnText == id.Substring(0, 4))))
						{
							daoJuObj = (GameObject)UnityEngine.Object.Instantiate(owner.DaojuPre);
							daoJuObj.transform.parent = owner.DaojuGrid.transform;
							// The new object's local z is forced to 0, while x and y keep their
							// values from instantiation.
							depth = 0;
							localPosition = daoJuObj.transform.localPosition;
							localPosition.z = depth;
							daoJuObj.transform.localPosition = localPosition;
							daoJu = (ItemDaoJu)daoJuObj.GetComponent(typeof(ItemDaoJu));
							daoJu.AddDaoJuObj(row["ItemID"].YuanColumnText, row["Name"].YuanColumnText, row["ItemInfo"].YuanColumnText, id.Substring(5, 2), owner);
							UnityRuntimeServices.Update(rows, row);
							owner.AddNewDaoJuInArray(daoJuObj);
						}
					}
					// Repositioning waits one frame, until all the new children are parented.
					return YieldDefault(2);
				case 2:
					owner.DaojuGrid.repositionNow = true;
					YieldDefault(1);
					return false;
				default:
					return false;
				}
			}
		}
	}

	/// <summary>
	/// Uploads yt, then waits until its update finishes before reinitializing items.
	/// </summary>
	[Serializable()]
	internal sealed class SaveTableGenerator : GenericGenerator<WaitForSeconds>
	{
		
		internal InventoryControl owner;
		
		public SaveTableGenerator(InventoryControl self_)
		{
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new SaveTableEnumerator(owner);
		}
		
		[Serializable()]
		internal sealed class SaveTableEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal InventoryControl owner;
			
			public SaveTableEnumerator(InventoryControl self_)
			{
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						// Sends yt under the name DarkSword2 together with the device's unique
						// identifier.
						InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", InventoryControl.yt, SystemInfo.deviceUniqueIdentifier);
						break;
					case 2:
						break;
					default:
						return false;
				}
				// IsUpdate is checked again every half second; isUpdatePhoton is cleared and
				// ReInitItem1 runs only after the flag clears.
				if (InventoryControl.yt.IsUpdate)
				{
					return Yield(2, new WaitForSeconds(0.5f));
				}
				owner.isUpdatePhoton = false;
				owner.ReInitItem1();
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Rereads bags, items, mounts and currency from yt row 0 and rebuilds their display.
	/// </summary>
	[Serializable()]
	internal sealed class RefreshInventoryGenerator : GenericGenerator<object>
	{
		internal InventoryControl owner;
		
		public RefreshInventoryGenerator(InventoryControl self_)
		{
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new RefreshInventoryEnumerator(owner);
		}
		
		[Serializable()]
		internal sealed class RefreshInventoryEnumerator : GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Copy of intShua taken when this run starts.
			/// </summary>
			internal int refreshId;
			internal InventoryControl owner;
			
			public RefreshInventoryEnumerator(InventoryControl self_)
			{
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						// Each run increments intShua; if the value changes again during
						// RefreshBaffleOff, this run ends without rebuilding.
						owner.intShua = (owner.intShua + 1);
						refreshId = owner.intShua;
						AllManage.tsStatic.RefreshBaffleOff();
						if ((refreshId != owner.intShua))
						{
							YieldDefault(1);
							return false;
						}
						AllManage.ItMoveStatic.nowReMove();
						owner.BagID = 1;
						owner.ShowBagButton(owner.BagID);
						// Bag items are cleared before the inventory strings are reread, then bag
						// 1 is refilled.
						owner.ClearBagItem();
						owner.Inventory1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
						owner.Inventory2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
						owner.Inventory3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
						owner.Inventory4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
						owner.EquipItemStr = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
						owner.DaoJuItemStr = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
						owner.RideItemStr = InventoryControl.yt.Rows[0]["Mounts"].YuanColumnText;
						// Each display is cleared before it is rebuilt from the new strings.
						owner.ClearDaoJuObj();
						owner.SetDaoJuItem();
						owner.SetSelectBagItem(owner.Inventory1);
						owner.ps.Money = owner.GetBDInfoInt("Money", 0).ToString();
						owner.ps.Bloodstone = owner.GetBDInfoInt("Bloodstone", 0).ToString();
						owner.ps.Power = owner.GetBDInfoInt("Power", 0).ToString();
						owner.ClearRideObj();
						owner.SetRideItem();
						// Soul bags are reloaded one frame later, and only when isSoul17 is true.
						if (AllManage.UIALLPCStatic.isSoul17())
						{
							return YieldDefault(2);
						}
						break;
					case 2:
						AllManage.SoulCLStatic.BagSoul = InventoryControl.yt.Rows[0]["BagSoul"].YuanColumnText;
						AllManage.SoulCLStatic.BagDigest = InventoryControl.yt.Rows[0]["BagDigest"].YuanColumnText;
						AllManage.SoulCLStatic.ClearAnyItem(AllManage.SoulCLStatic.BagSIT);
						AllManage.SoulCLStatic.ClearAnyItem(AllManage.SoulCLStatic.BagDIT);
						AllManage.SoulCLStatic.SetBagSoulItem(AllManage.SoulCLStatic.BagSoul);
						AllManage.SoulCLStatic.SetBagDigestItem(AllManage.SoulCLStatic.BagDigest);
						break;
					default:
						return false;
				}
				// Reached on both paths; the item list is reset only when that panel exists and is
				// active.
				if ((null != AllManage.newUseItemCLStatic && (AllManage.newUseItemCLStatic.gameObject.active)))
				{
					AllManage.newUseItemCLStatic.resetList();
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Same reload as the refresh routine, but without the intShua check, the Power value or the
	/// item-list reset; here the item objects are rebuilt before the bag is cleared.
	/// </summary>
	[Serializable()]
	internal sealed class ReloadInventoryGenerator : GenericGenerator<object>
	{
		
		internal InventoryControl owner;
		
		public ReloadInventoryGenerator(InventoryControl self_)
		{
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ReloadInventoryEnumerator(owner);
		}

		[Serializable()]
		internal sealed class ReloadInventoryEnumerator : GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal InventoryControl owner;

			public ReloadInventoryEnumerator(InventoryControl self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						AllManage.ItMoveStatic.nowReMove();
						owner.BagID = 1;
						owner.ShowBagButton(owner.BagID);
						owner.Inventory1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
						owner.Inventory2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
						owner.Inventory3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
						owner.Inventory4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
						owner.EquipItemStr = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
						owner.DaoJuItemStr = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
						owner.RideItemStr = InventoryControl.yt.Rows[0]["Mounts"].YuanColumnText;
						owner.ClearDaoJuObj();
						owner.SetDaoJuItem();
						owner.ClearBagItem();
						owner.SetSelectBagItem(owner.Inventory1);
						owner.ps.Money = owner.GetBDInfoInt("Money", 0).ToString();
						owner.ps.Bloodstone = owner.GetBDInfoInt("Bloodstone", 0).ToString();
						owner.ClearRideObj();
						owner.SetRideItem();
						if (AllManage.UIALLPCStatic.isSoul17())
						{
							return YieldDefault(2);
						}
						break;
					case 2:
						AllManage.SoulCLStatic.BagSoul = InventoryControl.yt.Rows[0]["BagSoul"].YuanColumnText;
						AllManage.SoulCLStatic.BagDigest = InventoryControl.yt.Rows[0]["BagDigest"].YuanColumnText;
						AllManage.SoulCLStatic.ClearAnyItem(AllManage.SoulCLStatic.BagSIT);
						AllManage.SoulCLStatic.ClearAnyItem(AllManage.SoulCLStatic.BagDIT);
						AllManage.SoulCLStatic.SetBagSoulItem(AllManage.SoulCLStatic.BagSoul);
						AllManage.SoulCLStatic.SetBagDigestItem(AllManage.SoulCLStatic.BagDigest);
						break;
					default:
						return false;
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Waits for any pending yt update, then copies money, bloodstone and VIP values into ps and
	/// the VIP label.
	/// </summary>
	[Serializable()]
	internal sealed class RefreshMoneyGenerator : GenericGenerator<WaitForSeconds>
	{
		internal InventoryControl owner;

		public RefreshMoneyGenerator(InventoryControl self_)
		{
			owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new RefreshMoneyEnumerator(owner);
		}
		
		[Serializable()]
		internal sealed class RefreshMoneyEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal int refreshId;
			internal InventoryControl owner;
			
			public RefreshMoneyEnumerator(InventoryControl self_)
			{
				owner = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					if (((owner.ps == null) && PlayerStatus.MainCharacter))
					{
						owner.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
					}
					// Run counter: two overlapping calls starting from 0 take ids 1 and 2. When
					// the first finishes, useGoldShua is 2, so only the second copies the values.
					owner.useGoldShua = (owner.useGoldShua + 1);
					refreshId = owner.useGoldShua;
					// The baffle goes on while waiting and off once yt stops updating, on every
					// run, including an outdated one.
					AllManage.tsStatic.RefreshBaffleOn();
					break;
				case 2:
					break;
				default:
					return false;
				}
				// Checked again every half second until the update clears.
				if (InventoryControl.yt.IsUpdate)
				{
					return Yield(2, new WaitForSeconds(0.5f));
				}
				AllManage.tsStatic.RefreshBaffleOff();
				if ((refreshId == owner.useGoldShua))
				{
					owner.ps.Money = owner.GetBDInfoInt("Money", 0).ToString();
					owner.ps.Bloodstone = owner.GetBDInfoInt("Bloodstone", 0).ToString();
					owner.ps.VIPLevel = owner.GetBDInfoInt("Serving", 0);
					owner.ps.ServingMoney = owner.GetBDInfoInt("ServingMoney", 0);
					owner.LabelVIP.text = RuntimeServices.op_Addition(string.Empty, owner.GetBDInfoInt("Serving", 0));
				}
				YieldDefault(1);
				return false;
			}
		}
	}
	
	
	[Serializable()]
	internal sealed partial class EquipTabGenerator : GenericGenerator<object>
	{
		internal InventoryControl owner;
		
		public EquipTabGenerator(InventoryControl self_)
		{
			owner = self_;
		}
		
		/// <summary>
		/// Each enumeration creates a new EquipTabEnumerator bound to the owner.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new EquipTabEnumerator(owner);
		}
	}
}
