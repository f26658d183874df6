/*
 * Coroutine state machines that open NPC, store, potion and training views, and that send the
 * player into PVP, invited dungeons or team dungeons. Each generator captures its arguments and
 * the owning UIControl, and every GetEnumerator call builds a fresh enumerator. The enumerator's
 * MoveNext switches on _state: the default branch is the first resume, YieldDefault(n) records the
 * next state and hands Unity a null so the routine waits one frame, and state 1 is terminal. The
 * scene-change routines write static fields that Loading and ArenaControl read, then leave the
 * Photon room and start the "Loading 1" scene on a later frame. The "move on" routines first check
 * canOpenViewAsTaskID, then wait for MainTweenMove unless isGo is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class UIControl : Song
{
	internal sealed partial class ShowNpcTalkGenerator : GenericGenerator<object>
	{
		internal sealed partial class ShowNpcTalkEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// The first resume hides the arena button group, fills the talk labels and yields.
			/// States 2 to 7 each only wait one more frame, so the state 8 setup runs on the
			/// seventh resume. Afterwards, any further MoveNext in state 1 returns false at once.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return YieldDefault(3);
				case 3:
					return YieldDefault(4);
				case 4:
					return YieldDefault(5);
				case 5:
					return YieldDefault(6);
				case 6:
					return YieldDefault(7);
				case 7:
					return YieldDefault(8);
				case 8:
					if (owner.NPCPanel1)
					{
						panelOffsetY = 0;
						// clipOffset and localPosition return struct copies, so each one is edited
						// in a local and assigned back; setting .y directly on the property result
						// would not compile.
						panelOffset = owner.NPCPanel1.clipOffset;
						panelOffset.y = panelOffsetY;
						owner.NPCPanel1.clipOffset = panelOffset;
						panelY = 0;
						panelPosition = owner.NPCPanel1.gameObject.transform.localPosition;
						panelPosition.y = panelY;
						owner.NPCPanel1.gameObject.transform.localPosition = panelPosition;
					}
					owner.LabelNPCTouXiangName.text = npcName;
					owner.nowNPCType = npcType;
					// NpcTypeName is indexed by the enum's integer value, so every NPCFunctions
					// value reaching here needs a matching entry.
					owner.LableNPCTitleName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					// Parks the arena and battlefield buttons at y = 3000, the same offset the
					// default branch uses for the arena group. No branch below moves these two
					// buttons back.
					arenaY = 3000;
					arenaPosition = owner.ButtonJingJi.localPosition;
					arenaPosition.y = arenaY;
					owner.ButtonJingJi.localPosition = arenaPosition;
					battlefieldY = 3000;
					battlefieldPosition = owner.ButtonZhanChang.localPosition;
					battlefieldPosition.y = battlefieldY;
					owner.ButtonZhanChang.localPosition = battlefieldPosition;
					owner.Battlefield1.SetActiveRecursively(false);
					owner.OnePvpList.SetActiveRecursively(false);
					// Most types show their localized NpcTypeName entry. Non also turns off the
					// function button that the default branch enabled. Arena, Battlefield and Duel
					// depend on the server PVP switch: when it reads "1", Arena hides the function
					// button, and the other two set LableNPCName from a fixed key. With any other
					// value, or an unlisted type, LableNPCName keeps its previous text.
					npcTypeSwitch = owner.nowNPCType;
					if (npcTypeSwitch == NPCFunctions.Non)
					{
						owner.NPCFunctionsButton.SetActiveRecursively(false);
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.WeaponShop)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.Grocerystore)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.GuildShop)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.HonorStore)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.Arena)
					{
						if (InRoom.GetInRoomInstantiate().GetServerSwitchString(yuan.YuanPhoton.BenefitsType.PVPSwitch) == "1")
						{
							owner.NPCFunctionsButton.SetActiveRecursively(false);
						}
					}
					else if (npcTypeSwitch == NPCFunctions.Battlefield)
					{
						if (InRoom.GetInRoomInstantiate().GetServerSwitchString(yuan.YuanPhoton.BenefitsType.PVPSwitch) == "1")
						{
							// Keys lives on AllMge and is reused, so it is emptied before the
							// single key is added; SetLabelLanguageAsID then applies that key to
							// the label.
							AllManage.AllMge.Keys.Clear();
							AllManage.AllMge.Keys.Add("buttons198");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LableNPCName);
						}
					}
					else if (npcTypeSwitch == NPCFunctions.Duel)
					{
						if (InRoom.GetInRoomInstantiate().GetServerSwitchString(yuan.YuanPhoton.BenefitsType.PVPSwitch) == "1")
						{
							AllManage.AllMge.Keys.Clear();
							AllManage.AllMge.Keys.Add("buttons095");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LableNPCName);
						}
					}
					else if (npcTypeSwitch == NPCFunctions.Skill)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.RandomStore)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					else if (npcTypeSwitch == NPCFunctions.PVPStore)
					{
						owner.LableNPCName.text = AllManage.AllMge.Loc.Get(owner.NpcTypeName[(int)owner.nowNPCType]);
					}
					// Brings the arena button group's parent back to y = 0 once the labels and
					// buttons are set. This undoes the 3000 offset applied on the first resume.
					if (owner.ButtonJingJi)
					{
						shownY = 0;
						arenaParentShownPosition = owner.ButtonJingJi.parent.localPosition;
						arenaParentShownPosition.y = shownY;
						owner.ButtonJingJi.parent.localPosition = arenaParentShownPosition;
					}
					YieldDefault(1);
					return false;
				default:
					// First resume. It lifts the arena group's parent to y = 3000 and forces the
					// function button on; the per-type logic in state 8 may turn the button off
					// again.
					if (owner.ButtonJingJi)
					{
						hiddenY = 3000;
						arenaParentPosition = owner.ButtonJingJi.parent.localPosition;
						arenaParentPosition.y = hiddenY;
						owner.ButtonJingJi.parent.localPosition = arenaParentPosition;
					}
					owner.NPCFunctionsButton.SetActiveRecursively(true);
					// text is turned into a string with ToString, so it may hold any object, but a
					// null text throws here. The label's parent is activated so the talk line is
					// visible during the wait frames.
					owner.LabelNPCTalk.text = text.ToString();
					((Component)((UIRect)owner.LabelNPCTalk).parent).active = true;
					owner.LabelNPCTalk1.text = text.ToString();
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Carries the server's string array for a PVP match; each enumeration reads the same array.
	/// </summary>
	[Serializable]
	internal sealed class PvpGoGenerator : GenericGenerator<object>
	{
		/// <summary>
		/// Positional fields: 0 goes to ArenaID and Loading.loadstr, 1 to myTeam, 2 to otherTeam, 3
		/// to myTeamInfo, 4 to arenaType, 5 to myTeamHeadID, 6 to the battlefield kind, 7 to
		/// BattlefieldID, 10 to BattlefieldinstanceID and 11 to the start time. The array therefore
		/// needs at least 12 entries.
		/// </summary>
		internal string[] values;

		internal UIControl owner;

		public PvpGoGenerator(string[] str, UIControl self_)
		{
			values = str;
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new PvpGoEnumerator(values, owner);
		}

		[Serializable]
		internal sealed class PvpGoEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// These fields hold values that must survive between resumes, including the row
			/// enumerator used by the scan.
			/// </summary>
			internal DateTime startTime;

			internal int index;

			internal yuan.YuanMemoryDB.YuanRow row;

			internal IEnumerator rows;

			internal string typeText;

			internal string[] values;

			internal UIControl owner;

			public PvpGoEnumerator(string[] str, UIControl self_)
			{
				values = str;
				owner = self_;
			}

			/// <summary>
			/// Two steps. The first fills all static match data and leaves the room through InRoom.
			/// The next frame marks the PVP jump, calls PhotonNetwork.LeaveRoom, stops the message
			/// queue and starts loading.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Runs one frame after the InRoom leave. The message queue is stopped before
					// the loading scene coroutine is started on the owner.
					UIControl.nowIsPVPGO = true;
					PhotonNetwork.LeaveRoom();
					InRoom.isMessageQueueRunning = false;
					owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
					YieldDefault(1);
					return false;
				default:
					startTime = default(DateTime);
					UIControl.BattlefieldStarTime = values[11];
					// values[11] must parse as a DateTime. Both derived times add a second count
					// parsed from a CommonDefine string; for example, a start T and a constant of
					// "60" give an open-door time of T + 60 s. Both results are stored as strings.
					startTime = DateTime.Parse(UIControl.BattlefieldStarTime);
					UIControl.BattlefieldOpenDoorTime = startTime.AddSeconds(UnityBuiltins.parseFloat(CommonDefine.BattlefieldOpenDoorTime)).ToString();
					UIControl.BattlefieldEndTime = startTime.AddSeconds(UnityBuiltins.parseFloat(CommonDefine.PVP_END_TIME)).ToString();
					index = 0;
					UIControl.ArenaID = values[0];
					Loading.loadstr = values[0];
					UIControl.myTeam = values[1];
					UIControl.otherTeam = values[2];
					UIControl.myTeamInfo = values[3];
					UIControl.arenaType = values[4];
					UIControl.myTeamHeadID = values[5];
					ArenaControl.Battlefieldtype = string.Empty;
					UIControl.BattlefieldID = values[7];
					UIControl.BattlefieldinstanceID = values[10];
					// Scans every row of BattlefieldTable without breaking, so when several rows
					// share the id, the last one wins. When no row matches, Battlefieldrows keeps
					// what it held before, and the mapid lookup below reads that row.
					rows = UnityRuntimeServices.GetEnumerator(InventoryControl.BattlefieldTable.Rows);
					while (rows.MoveNext())
					{
						object current = rows.Current;
						// Rows enumerate as object, so anything that is not already a YuanRow is
						// coerced before the cast.
						if (!(current is yuan.YuanMemoryDB.YuanRow))
						{
							current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
						}
						row = (yuan.YuanMemoryDB.YuanRow)current;
						if (UIControl.BattlefieldID == row["id"].YuanColumnText)
						{
							UIControl.Battlefieldrows = row;
							UnityRuntimeServices.Update(rows, row);
						}
					}
					// Builds the scene name by concatenation; a mapid of "12" gives "Map12".
					Loading.Level = RuntimeServices.op_Addition("Map", UIControl.Battlefieldrows["mapid"].YuanColumnText);
					// Maps the type code: "1" gives juedou, "2" and "4" give jingjichang, and "8"
					// and "16" give zhanchang. Any other code leaves areType unchanged, and
					// Battlefieldtype stays empty.
					typeText = UIControl.arenaType;
					if (typeText == "1")
					{
						ArenaControl.areType = ArenaType.juedou;
					}
					else if (typeText == "2")
					{
						ArenaControl.areType = ArenaType.jingjichang;
					}
					else if (typeText == "4")
					{
						ArenaControl.areType = ArenaType.jingjichang;
					}
					else if (typeText == "8")
					{
						ArenaControl.Battlefieldtype = values[6];
						// Only "xuedi" and "chengqu" are kept; for example, "abc" becomes
						// "chengqu".
						if (values[6] != "xuedi" && values[6] != "chengqu")
						{
							ArenaControl.Battlefieldtype = "chengqu";
						}
						ArenaControl.areType = ArenaType.zhanchang;
					}
					else if (typeText == "16")
					{
						ArenaControl.Battlefieldtype = values[6];
						if (values[6] != "xuedi" && values[6] != "chengqu")
						{
							ArenaControl.Battlefieldtype = "chengqu";
						}
						ArenaControl.areType = ArenaType.zhanchang;
					}
					owner.invcl.ps.PVPmyTeam = UIControl.myTeam;
					// The current scene is recorded as the return level only when the player
					// leaves from a zhucheng map.
					if (UIControl.mapType == MapType.zhucheng)
					{
						DungeonControl.ReLevel = Application.loadedLevelName;
					}
					InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
					alljoy.DontJump = true;
					InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
					// The room is left by name through InRoom on this frame; the
					// PhotonNetwork-level leave follows in state 2.
					InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Carries the invitation arguments: a string invite and a boxed int id.
	/// </summary>
	[Serializable]
	internal sealed class InviteGoGenerator : GenericGenerator<object>
	{
		internal object[] args;

		internal UIControl owner;

		public InviteGoGenerator(object[] objs, UIControl self_)
		{
			args = objs;
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new InviteGoEnumerator(args, owner);
		}

		[Serializable]
		internal sealed class InviteGoEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string invite;

			internal object[] args;

			internal UIControl owner;

			public InviteGoEnumerator(object[] objs, UIControl self_)
			{
				args = objs;
				owner = self_;
			}

			/// <summary>
			/// Three frames. The first stores the invite data and sets the master client. The
			/// second sets DontJump again. The third stops the message queue, leaves the room and
			/// starts loading.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					alljoy.DontJump = true;
					return YieldDefault(3);
				case 3:
					InRoom.isMessageQueueRunning = false;
					PhotonNetwork.LeaveRoom();
					owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
					YieldDefault(1);
					return false;
				default:
					invite = null;
					// args[0] is coerced to string when it is not one already; args[1] must unbox
					// to Int32.
					object obj = args[0];
					if (!(obj is string))
					{
						obj = RuntimeServices.Coerce(obj, typeof(string));
					}
					invite = (string)obj;
					UIControl.InviteGoPVEID = RuntimeServices.UnboxInt32(args[1]);
					// The first six characters name the level, so invite must be at least six
					// characters long; "ABCDEF7" gives "ABCDEF". The full string is kept in
					// YaoQingStr.
					Loading.Level = invite.Substring(0, 6);
					Loading.YaoQingStr = invite;
					if (UIControl.mapType == MapType.zhucheng)
					{
						DungeonControl.ReLevel = Application.loadedLevelName;
					}
					InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
					alljoy.DontJump = true;
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Carries a team id, map id and difficulty for entering a team dungeon.
	/// </summary>
	[Serializable]
	internal sealed class GoTeamDungeonGenerator : GenericGenerator<object>
	{
		internal object[] args;

		internal UIControl owner;

		public GoTeamDungeonGenerator(object[] objs, UIControl self_)
		{
			args = objs;
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new GoTeamDungeonEnumerator(args, owner);
		}

		[Serializable]
		internal sealed class GoTeamDungeonEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal int teamId;

			internal string mapId;

			internal int difficulty;

			internal object[] args;

			internal UIControl owner;

			public GoTeamDungeonEnumerator(object[] objs, UIControl self_)
			{
				args = objs;
				owner = self_;
			}

			/// <summary>
			/// Two frames. The first writes the loading data and sets the master client; the second
			/// stops the message queue, leaves the room and starts the "Loading 1" scene.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					InRoom.isMessageQueueRunning = false;
					PhotonNetwork.LeaveRoom();
					owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
					YieldDefault(1);
					return false;
				default:
					teamId = default(int);
					mapId = null;
					difficulty = default(int);
					// args must hold an Int32 team id at 0, a map id at 1 (coerced to string) and
					// an Int32 difficulty at 2.
					teamId = RuntimeServices.UnboxInt32(args[0]);
					object obj = args[1];
					if (!(obj is string))
					{
						obj = RuntimeServices.Coerce(obj, typeof(string));
					}
					mapId = (string)obj;
					difficulty = RuntimeServices.UnboxInt32(args[2]);
					// As a trace, team 42, map "7" and difficulty 3 give TeamID "42fuben", Level
					// "Map7", nandu "3" and NowMapLevel 3.
					Loading.TeamID = RuntimeServices.op_Addition(teamId, "fuben");
					Loading.Level = RuntimeServices.op_Addition("Map", mapId);
					Loading.nandu = difficulty.ToString();
					DungeonControl.NowMapLevel = difficulty;
					if (UIControl.mapType == MapType.zhucheng)
					{
						DungeonControl.ReLevel = Application.loadedLevelName;
					}
					InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
					alljoy.DontJump = true;
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Carries the store type passed to InventoryControl when the store opens.
	/// </summary>
	[Serializable]
	internal sealed class OpenStoreGenerator : GenericGenerator<object>
	{
		internal int storeType;

		internal UIControl owner;

		public OpenStoreGenerator(int tp, UIControl self_)
		{
			storeType = tp;
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new OpenStoreEnumerator(storeType, owner);
		}

		[Serializable]
		internal sealed class OpenStoreEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			/// <summary>
			/// The four x/position pairs hold the store transforms' positions while they are
			/// edited.
			/// </summary>
			internal GameObject prefab;

			internal int storeX0;

			internal Vector3 storePos0;

			internal int storeX1;

			internal Vector3 storePos1;

			internal int storeX2;

			internal Vector3 storePos2;

			internal int storeX3;

			internal Vector3 storePos3;

			internal int storeType;

			internal UIControl owner;

			public OpenStoreEnumerator(int tp, UIControl self_)
			{
				storeType = tp;
				owner = self_;
			}

			/// <summary>
			/// Spreads store opening over several frames. The main UI is created, then activated
			/// after one idle frame. Navigation and the bag switch come one frame later. Three idle
			/// frames follow, and then the store flags are set and the store panels are placed.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return YieldDefault(3);
				case 3:
					owner.objMainUI.active = true;
					// bTime is set one second ahead of the current time.
					owner.bTime = Time.time + 1;
					// parseInt(0).ToString() yields "0", which is sent as the Store behaviour
					// value.
					InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.Store, UnityBuiltins.parseInt(0).ToString());
					owner.isStoreInt = storeType;
					owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show11());
					return YieldDefault(4);
				case 4:
					owner.MoveDaoHang1();
					owner.invcl.QieHuanBagBaoguo();
					return YieldDefault(5);
				case 5:
					return YieldDefault(6);
				case 6:
					return YieldDefault(7);
				case 7:
					return YieldDefault(8);
				case 8:
					// The store flags are set before QieHuanStore and isShangDianTrue run, so
					// those calls see the store state already switched on.
					owner.isStore = true;
					owner.invcl.isCangku = true;
					owner.invcl.isShangdian = false;
					owner.ObjStoreButton1.SetActiveRecursively(false);
					owner.ObjStoreButton2.SetActiveRecursively(false);
					owner.ObjStoreButton3.SetActiveRecursively(false);
					owner.ObjStoreButton4.SetActiveRecursively(false);
					owner.invcl.QieHuanStore(storeType);
					owner.invcl.isShangDianTrue(true);
					// Only TransStores[0] is null-checked. Entries 1 to 3 are used directly, so
					// the array needs at least four entries, with 1 to 3 assigned.
					if (owner.TransStores[0])
					{
						storeX0 = 0;
						storePos0 = owner.TransStores[0].localPosition;
						storePos0.x = storeX0;
						owner.TransStores[0].localPosition = storePos0;
					}
					storeX1 = 0;
					storePos1 = owner.TransStores[1].localPosition;
					storePos1.x = storeX1;
					owner.TransStores[1].localPosition = storePos1;
					storeX2 = 0;
					storePos2 = owner.TransStores[2].localPosition;
					storePos2.x = storeX2;
					owner.TransStores[2].localPosition = storePos2;
					storeX3 = 0;
					storePos3 = owner.TransStores[3].localPosition;
					storePos3.x = storeX3;
					owner.TransStores[3].localPosition = storePos3;
					YieldDefault(1);
					return false;
				default:
					// The main UI is created lazily from the "Anchor - MainUI" resource under
					// TransMainUI, at local zero, only when objMainUI is missing.
					if (!owner.objMainUI)
					{
						owner.MainUIOn = true;
						prefab = (GameObject)Resources.Load("Anchor - MainUI", typeof(GameObject));
						owner.objMainUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
						owner.objMainUI.transform.parent = owner.TransMainUI;
						owner.objMainUI.transform.localPosition = Vector3.zero;
					}
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Opens the potion purchase panel and fills in four price and name pairs once the buy request
	/// has run.
	/// </summary>
	[Serializable]
	internal sealed class PotionShopGenerator : GenericGenerator<object>
	{
		internal UIControl owner;

		public PotionShopGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new PotionShopEnumerator(owner);
		}

		[Serializable]
		internal sealed class PotionShopEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal GameObject prefab;

			internal UIControl owner;

			public PotionShopEnumerator(UIControl self_)
			{
				owner = self_;
			}

			/// <summary>
			/// The default and state 2 branches share the tail after the switch. That tail builds
			/// or reactivates the panel, starts the buy-info request and yields to state 3, where
			/// the results are copied one frame later.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Polls every frame until Time.time reaches mTime, then falls through to the
					// shared tail.
					if (owner.mTime > Time.time)
					{
						return YieldDefault(2);
					}
					break;
				case 3:
					// The copy runs only when the first result and first label exist and the price
					// differs. The other three results and labels are read without their own
					// checks. The copy is attempted once, one frame after RunOpenLoading.
					if (UIControl.dicGetResult1 != null && AllManage.buyStoreControl.LabelBloodNum1 != null && AllManage.buyStoreControl.LabelBloodNum1.text != UIControl.dicGetResult1["propPrice"])
					{
						AllManage.buyStoreControl.LabelBloodNum1.text = UIControl.dicGetResult1["propPrice"];
						AllManage.buyStoreControl.LabelBloodNum2.text = UIControl.dicGetResult2["propPrice"];
						AllManage.buyStoreControl.LabelBloodNum3.text = UIControl.dicGetResult3["propPrice"];
						AllManage.buyStoreControl.LabelBloodNum4.text = UIControl.dicGetResult4["propPrice"];
						AllManage.buyStoreControl.LabelBloodName1.text = UIControl.dicGetResult1["propName"];
						AllManage.buyStoreControl.LabelBloodName2.text = UIControl.dicGetResult2["propName"];
						AllManage.buyStoreControl.LabelBloodName3.text = UIControl.dicGetResult3["propName"];
						AllManage.buyStoreControl.LabelBloodName4.text = UIControl.dicGetResult4["propName"];
					}
					YieldDefault(1);
					return false;
				default:
					if (PanelStatic.StaticWarnings.warningAllEnterClose != null)
					{
						PanelStatic.StaticWarnings.warningAllEnterClose.Close();
					}
					// When the task gate refuses, the routine ends without opening anything.
					if (!owner.canOpenViewAsTaskID())
					{
						YieldDefault(1);
						return false;
					}
					// When isGo is set, the mTime wait is skipped even if mTime is still in the
					// future.
					if (!owner.isGo && owner.mTime > Time.time)
					{
						return YieldDefault(2);
					}
					break;
				}
				// The panel is created once from "PanelBlood" under ObjBuyStorePar; later openings
				// only reactivate it.
				if (owner.ObjBuyStore == null)
				{
					prefab = (GameObject)Resources.Load("PanelBlood", typeof(GameObject));
					owner.ObjBuyStore = (GameObject)UnityEngine.Object.Instantiate(prefab);
					owner.ObjBuyStore.transform.parent = owner.ObjBuyStorePar;
					owner.ObjBuyStore.transform.localPosition = Vector3.zero;
				}
				else
				{
					owner.ObjBuyStore.SetActive(true);
				}
				PanelStatic.StaticBtnGameManager.RunOpenLoading(owner.RequestBuyInfoAction);
				return YieldDefault(3);
			}
		}
	}

	/// <summary>
	/// Yields Coroutine values so it can wait on another coroutine.
	/// </summary>
	[Serializable]
	internal sealed class SkillMoveOnGenerator : GenericGenerator<Coroutine>
	{
		internal UIControl owner;

		public SkillMoveOnGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SkillMoveOnEnumerator(owner);
		}

		[Serializable]
		internal sealed class SkillMoveOnEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal UIControl owner;

			public SkillMoveOnEnumerator(UIControl self_)
			{
				owner = self_;
			}

			/// <summary>
			/// The same gate is used by the other move-on routines. If the task check fails, the
			/// routine ends. Without isGo, it waits for MainTweenMove to finish, then resumes in
			/// state 2; with isGo, it goes straight to the tail in the same step.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					if (!owner.canOpenViewAsTaskID())
					{
						YieldDefault(1);
						return false;
					}
					if (!owner.isGo)
					{
						// Yielding the started Coroutine makes Unity resume this routine only
						// after MainTweenMove completes.
						return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
					}
					break;
				}
				// Skill selection is started as its own coroutine; this routine ends without
				// waiting for it.
				owner.StartCoroutine_Auto(owner.PlayerSelectSkill());
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class TrainingMoveOnGenerator : GenericGenerator<Coroutine>
	{
		internal UIControl owner;

		public TrainingMoveOnGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new TrainingMoveOnEnumerator(owner);
		}

		[Serializable]
		internal sealed class TrainingMoveOnEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal UIControl owner;

			public TrainingMoveOnEnumerator(UIControl self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					if (!owner.canOpenViewAsTaskID())
					{
						YieldDefault(1);
						return false;
					}
					if (!owner.isGo)
					{
						return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
					}
					break;
				}
				// Training selection is a plain call, so it finishes before the routine ends.
				owner.PlayerSelectXunLian();
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class ShowTrainingGenerator : GenericGenerator<object>
	{
		internal UIControl owner;

		public ShowTrainingGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new ShowTrainingEnumerator(owner);
		}

		[Serializable]
		internal sealed class ShowTrainingEnumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal UIControl owner;

			public ShowTrainingEnumerator(UIControl self_)
			{
				owner = self_;
			}

			/// <summary>
			/// The body runs on the first resume and then every second resume, because state 2 only
			/// waits and state 3 falls back to the body. With isShow true and isNum at 0,
			/// PlayerSelectXunLian runs five times, and the sixth pass ends the routine.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return YieldDefault(3);
				}
				if (owner.isShow)
				{
					owner.PlayerSelectXunLian();
					owner.isNum = owner.isNum + 1;
					// Because this is an equality test, the loop stops only if isNum steps exactly
					// onto 5; an isNum already above 5 keeps counting while isShow stays true.
					if (owner.isNum == 5)
					{
						owner.isShow = false;
						owner.isNum = 0;
					}
					return YieldDefault(2);
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class OfflinePvpMoveOnGenerator : GenericGenerator<Coroutine>
	{
		internal UIControl owner;

		public OfflinePvpMoveOnGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new OfflinePvpMoveOnEnumerator(owner);
		}

		[Serializable]
		internal sealed class OfflinePvpMoveOnEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal UIControl owner;

			public OfflinePvpMoveOnEnumerator(UIControl self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					if (!owner.canOpenViewAsTaskID())
					{
						YieldDefault(1);
						return false;
					}
					if (!owner.isGo)
					{
						return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
					}
					break;
				}
				// After the gate and optional tween, the routine switches navigation and opens the
				// offline player list.
				owner.MoveDaoHang9();
				AllManage.UICLStatic.pvpcl.OffLinePlayerButton();
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class StoreOpenMoveOnGenerator : GenericGenerator<Coroutine>
	{
		internal UIControl owner;

		public StoreOpenMoveOnGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new StoreOpenMoveOnEnumerator(owner);
		}

		[Serializable]
		internal sealed class StoreOpenMoveOnEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal UIControl owner;

			public StoreOpenMoveOnEnumerator(UIControl self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The countdown lives on owner.yieldTimes, so a second instance started
					// meanwhile resets the shared count to 10.
					owner.yieldTimes = 10;
					break;
				case 3:
					break;
				default:
					if (!owner.canOpenViewAsTaskID())
					{
						YieldDefault(1);
						return false;
					}
					if (!owner.isGo)
					{
						return Yield(2, owner.StartCoroutine_Auto(owner.MainTweenMove()));
					}
					owner.yieldTimes = 10;
					break;
				}
				// The routine waits one frame per count. From 10, it yields ten times (9 down to
				// 0) and calls MoveDaoHang7 on the eleventh resume.
				if (owner.yieldTimes > 0)
				{
					owner.yieldTimes = owner.yieldTimes - 1;
					return YieldDefault(3);
				}
				owner.MoveDaoHang7();
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class TaskMoveOnGenerator : GenericGenerator<Coroutine>
	{
		/// <summary>
		/// The owner is passed to every enumerator created by GetEnumerator.
		/// </summary>
		internal UIControl owner;

		public TaskMoveOnGenerator(UIControl self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new TaskMoveOnEnumerator(owner);
		}
	}
}
