/*
 * Coroutine bodies for UIControl, each built as a generator whose enumerator's MoveNext wraps a
 * private C# iterator named Run. Together they cover several flows: entering a one-on-one duel and
 * later spawning the opponent, and revealing newly unlocked main-city buttons with an effect. They
 * also rebuild the team list, open the player info and skill panels, start story and activity
 * tasks, and leave the Photon room to load an activity map. The routines share state through
 * UIControl statics such as ytPVP, myTeamInfo, PVP321, oldLevel, oldTsk and mapType, and through
 * fields on the owner instance. Several of them wait by polling a table's IsUpdate flag frame by
 * frame until it turns false.
 */
using UnityEngine;

public partial class UIControl : Song {
	internal sealed partial class EnterDuelGenerator : Boo.Lang.GenericGenerator<object> {
		[System.Serializable]
		internal sealed class EnterDuelEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			/// <summary>
			/// The same request object is handed to GuildTableCallback, so the tableId assigned to
			/// it after construction is the value that callback sees.
			/// </summary>
			internal UIControl.GuildTableRequest guildClosure;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<object> steps;
			public EnterDuelEnumerator(UIControl self_) => owner = self_;
			/// <summary>
			/// Run is created lazily on the first call. Each value it yields is forwarded through
			/// Yield(2, value), which reports another step. Once Run is exhausted, YieldDefault(1)
			/// is called and false ends the coroutine. The other enumerators in this file work the
			/// same way.
			/// </summary>
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				guildClosure = new UIControl.GuildTableRequest();
				// Appends the opponent's PlayerID and a semicolon to pvp1PlayerID, so the field
				// builds up a list: "12;" becomes "12;34;" after a duel with player 34.
				InventoryControl.yt.Rows[0]["pvp1PlayerID"].YuanColumnText = InventoryControl.yt.Rows[0]["pvp1PlayerID"].YuanColumnText + UIControl.ytPVP.Rows[0]["PlayerID"].YuanColumnText + ";";
				guildClosure.tableId = UIControl.ytPVP.Rows[0]["GuildID"].YuanColumnText;
				// An empty GuildID means the opponent has no guild. In that case no guild table is
				// requested and GuildLevel falls back to -1.
				if (guildClosure.tableId != string.Empty) {
					// The loop below polls until ytGuild.IsUpdate is false before Rows[0] is read,
					// so GuildLevel is never parsed from a table that is still being filled.
					PanelStatic.StaticBtnGameManager.RunOpenLoading(new System.Action(new UIControl.GuildTableCallback(guildClosure, owner).Invoke));
					while (owner.ytGuild.IsUpdate) yield return null;
					AllManage.tsStatic.RefreshBaffleOff();
					// Requires ytGuild to hold at least one row once the update has finished.
					UIControl.GuildLevel = UnityScript.Lang.UnityBuiltins.parseInt(owner.ytGuild.Rows[0]["GuildLevel"].YuanColumnText);
				} else {
					UIControl.GuildLevel = -1;
				}
				// Records the player's duel count plus one, e.g. pvpNum 3 is stored as "4".
				InventoryControl.yt.Rows[0]["pvp1Num"].YuanColumnText = (owner.ps.pvpNum + 1).ToString();
				while (InventoryControl.yt.IsUpdate) yield return null;
				// The wait above lets any pending update of yt finish before the table is sent.
				// The loop after this call waits again until IsUpdate clears, before any scene
				// state is changed.
				InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", InventoryControl.yt, SystemInfo.deviceUniqueIdentifier);
				while (InventoryControl.yt.IsUpdate) yield return null;
				// Own team is "0" and the opponent's is "5". myTeamInfo "0" is later passed to
				// CreatePlayerFuBen when the opponent is spawned.
				UIControl.myTeam = "0";
				UIControl.otherTeam = "5";
				UIControl.myTeamInfo = "0";
				ArenaControl.Battlefieldtype = string.Empty;
				Loading.Level = "Map321";
				ArenaControl.areType = ArenaType.juedou;
				// PVP321 stays true from here until SpawnDuelOpponentEnumerator has created the
				// opponent and clears it.
				UIControl.PVP321 = true;
				// The current level is remembered as ReLevel only when leaving from the main city
				// (zhucheng).
				if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
				InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
				alljoy.DontJump = true;
				// One frame passes between setting the master client and DontJump and shutting
				// down the room.
				yield return null;
				// Message processing is stopped before the room is left. The "Loading 1" level
				// load is then started on the owner, because this enumerator ends right after.
				InRoom.isMessageQueueRunning = false;
				PhotonNetwork.LeaveRoom();
				owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
			}
		}
	}
	[System.Serializable]
	internal sealed class SpawnDuelOpponentGenerator : Boo.Lang.GenericGenerator<object> {
		public SpawnDuelOpponentGenerator() {
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new UIControl.SpawnDuelOpponentGenerator.SpawnDuelOpponentEnumerator();
		[System.Serializable]
		internal sealed class SpawnDuelOpponentEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal UnityEngine.GameObject enemy;
			internal UnityEngine.GameObject spawnPoint;
			private System.Collections.Generic.IEnumerator<object> steps;
			public SpawnDuelOpponentEnumerator() {
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				enemy = null;
				while (PlayerStatus.MainCharacter == null) yield return null;
				// Runs only after PlayerStatus.MainCharacter exists. The opponent appears at the
				// position of the object tagged "end".
				spawnPoint = GameObject.FindWithTag("end");
				// ProID is parsed to an int for the character type, and PlayerName is taken from
				// the same first row of ytPVP.
				enemy = AllResources.ar.CreatePlayerFuBen(UnityScript.Lang.UnityBuiltins.parseInt(UIControl.ytPVP.Rows[0]["ProID"].YuanColumnText), UIControl.myTeamInfo, UIControl.ytPVP.Rows[0]["PlayerName"].YuanColumnText, spawnPoint.transform.position);
				// DontRequireReceiver keeps SendMessage from raising an error when no component on
				// the enemy handles SetPlayerInfoAsYt.
				enemy.SendMessage("SetPlayerInfoAsYt", UIControl.ytPVP, SendMessageOptions.DontRequireReceiver);
				enemy.tag = "Enemy";
				UIControl.PVP321 = false;
			}
		}
	}
	[System.Serializable]
	internal sealed class RevealMainButtonsGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
		/// <summary>
		/// A stamp for this run. After the first pass, the run continues only while it still equals
		/// owner.startButtonTime.
		/// </summary>
		internal int rtime;
		internal UIControl owner;
		public RevealMainButtonsGenerator(int rtime, UIControl self_) {
			this.rtime = rtime;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new UIControl.RevealMainButtonsGenerator.RevealMainButtonsEnumerator(rtime, owner);
		[System.Serializable]
		internal sealed class RevealMainButtonsEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
			internal int rtime;
			internal int index;
			internal bool active;
			internal int rtimeParam;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> steps;
			public RevealMainButtonsEnumerator(int rtime, UIControl self_) {
				rtimeParam = rtime;
				owner = self_;
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> Run() {
				rtime = rtimeParam;
				// Starts at index 1, so entry 0 of each array is skipped. Button index i maps to
				// BoolButtonWasOpen[i - 1], e.g. a length-7 array covers indices 1..6 and writes
				// flags 0..5.
				for (index = 1; index < owner.ButtonsShowZhu.Length; index++) {
					// This first pass judges each button against oldLevel and oldTsk, the state
					// saved by the last completed reveal. Buttons unlocked since then are hidden
					// here, so the second pass can show them with the effect.
					active = owner.GetRealButtonsActiveAsID(index, UIControl.oldLevel, UIControl.oldTsk, owner.buttonsActive);
					// A server switch of "0" hides the button even when the level and task rules
					// allow it.
					if (!active || InRoom.GetInRoomInstantiate().GetServerSwitchString(owner.ButtonsTypeShowZhu[index]) == "0") {
						owner.ButtonsShowZhu[index].SetActiveRecursively(false);
						owner.BoolButtonWasOpen[index - 1] = false;
					} else owner.BoolButtonWasOpen[index - 1] = true;
				}
				for (index = 1; index < owner.ButtonsGroundShowZhu.Length; index++) {
					active = owner.GetRealButtonsActiveAsID(index, UIControl.oldLevel, UIControl.oldTsk, owner.buttonsGroundActive);
					if (!active || InRoom.GetInRoomInstantiate().GetServerSwitchString(owner.ButtonsTypeAllGroundShowZhu[index]) == "0") {
						owner.ButtonsGroundShowZhu[index].SetActiveRecursively(false);
						// Only ground button 1 has a flag, which is stored in
						// BoolButtonWasOpen[6].
						if (index == 1) owner.BoolButtonWasOpen[6] = false;
					} else if (index == 1) owner.BoolButtonWasOpen[6] = true;
				}
				yield return new WaitForSeconds(0.1f);
				// Stops after the first pass when another run has changed owner.startButtonTime in
				// the meantime, or when the map is no longer the main city.
				if (rtime != owner.startButtonTime || UIControl.mapType != MapType.zhucheng) yield break;
				// The second pass for the main buttons runs only while the lookShouZhuButtonAll
				// object is active.
				if (owner.lookShouZhuButtonAll.active) {
					while (!PlayerStatus.MainCharacter) yield return null;
					if (owner.MainPlayerS == null) owner.MainPlayerS = (MainPersonStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(MainPersonStatus));
					for (index = 1; index < owner.ButtonsShowZhu.Length; index++) {
						// Re-evaluates with the current level and done-task ID. A button counts as
						// newly unlocked only when it is allowed now, still hidden after the first
						// pass, and its switch is exactly "1".
						active = owner.GetRealButtonsActiveAsID(index, UnityScript.Lang.UnityBuiltins.parseInt(AllManage.psStatic.Level), owner.MainPlayerS.player.doneTaskID, owner.buttonsActive);
						if (!active || owner.ButtonsShowZhu[index].active || InRoom.GetInRoomInstantiate().GetServerSwitchString(owner.ButtonsTypeShowZhu[index]) != "1") continue;
						// Starts the exhibition and waits two frames before opening it. OpenMe is
						// skipped when boolNoWait is set, and the flag is reset after each button,
						// so it suppresses only one opening.
						AllManage.UIALLPCStatic.showExhibition37();
						yield return null;
						yield return null;
						if (!owner.boolNoWait) AllManage.exhbtControl.OpenMe(owner.BoolButtonWasOpen, index - 1);
						owner.boolNoWait = false;
						owner.ButtonsShowZhu[index].SetActiveRecursively(true);
						// The child ParticleEmitter, if any, emits for 0.1 seconds as the button
						// appears, and is then switched off.
						if (owner.ButtonsShowZhu[index].GetComponentInChildren(typeof(ParticleEmitter))) ((ParticleEmitter)owner.ButtonsShowZhu[index].GetComponentInChildren(typeof(ParticleEmitter))).emit = true;
						yield return new WaitForSeconds(0.1f);
						if (owner.ButtonsShowZhu[index].GetComponentInChildren(typeof(ParticleEmitter))) ((ParticleEmitter)owner.ButtonsShowZhu[index].GetComponentInChildren(typeof(ParticleEmitter))).emit = false;
					}
					// Saves the current level and task as the baseline, so the next run's first
					// pass no longer hides these buttons.
					UIControl.oldTsk = owner.MainPlayerS.player.doneTaskID;
					UIControl.oldLevel = UnityScript.Lang.UnityBuiltins.parseInt(AllManage.psStatic.Level);
				}
				// The ground-button pass also requires its own container to be active. It ends by
				// saving the baseline again.
				if (!owner.lookShouZhuGroundButtonAll.active) yield break;
				while (!PlayerStatus.MainCharacter) yield return null;
				yield return null;
				if (owner.MainPlayerS == null) owner.MainPlayerS = (MainPersonStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(MainPersonStatus));
				for (index = 1; index < owner.ButtonsGroundShowZhu.Length; index++) {
					active = owner.GetRealButtonsActiveAsID(index, UnityScript.Lang.UnityBuiltins.parseInt(AllManage.psStatic.Level), owner.MainPlayerS.player.doneTaskID, owner.buttonsGroundActive);
					if (!active || owner.ButtonsGroundShowZhu[index].active || InRoom.GetInRoomInstantiate().GetServerSwitchString(owner.ButtonsTypeAllGroundShowZhu[index]) != "1") continue;
					owner.ButtonsGroundShowZhu[index].SetActiveRecursively(true);
					// Every newly unlocked ground button is shown, but only button 1 triggers the
					// exhibition, using flag slot 6.
					if (index != 1) continue;
					AllManage.UIALLPCStatic.showExhibition37();
					yield return null;
					yield return null;
					if (!owner.boolNoWait) AllManage.exhbtControl.OpenMe(owner.BoolButtonWasOpen, 6);
					owner.boolNoWait = false;
				}
				UIControl.oldTsk = owner.MainPlayerS.player.doneTaskID;
				UIControl.oldLevel = UnityScript.Lang.UnityBuiltins.parseInt(AllManage.psStatic.Level);
			}
		}
	}
	[System.Serializable]
	internal sealed class TeamListGenerator : Boo.Lang.GenericGenerator<object> {
		internal UIControl owner;
		public TeamListGenerator(UIControl self_) => owner = self_;
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new UIControl.TeamListGenerator.TeamListEnumerator(owner);
		[System.Serializable]
		internal sealed class TeamListEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal int index;
			internal bool sameTeam;
			internal UnityEngine.GameObject itemObject;
			internal TeamItem teamItem;
			internal int sayY;
			internal UnityEngine.Vector3 sayPosition;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<object> steps;
			public TeamListEnumerator(UIControl self_) => owner = self_;
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				// No team list is built in the main city or in field maps.
				if (UIControl.mapType == MapType.zhucheng || UIControl.mapType == MapType.yewai) yield break;
				yield return null;
				// Existing items are cleared first, so repeated calls rebuild the list rather than
				// append duplicates.
				owner.tmClear();
				owner.scenePS = (PlayerStatus[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus));
				// Every player counts as a teammate by default. Only in jingjichang is this
				// recomputed per player, by comparing myteaminfo with UIControl.myTeamInfo.
				sameTeam = true;
				for (index = 0; index < owner.scenePS.Length; index++) {
					if (UIControl.mapType == MapType.jingjichang) if (owner.scenePS[index].myteaminfo == UIControl.myTeamInfo) sameTeam = true; else sameTeam = false;
					// Skips destroyed entries, the local player (same PlayerID), and players whose
					// instanceID is zero or negative.
					if (sameTeam && owner.scenePS[index] && owner.ps && owner.scenePS[index].PlayerID != owner.ps.PlayerID && owner.scenePS[index].instanceID > 0) {
						itemObject = (GameObject)UnityEngine.Object.Instantiate(((Component)owner.tmItem).gameObject);
						itemObject.transform.parent = owner.tmParent;
						teamItem = (TeamItem)itemObject.GetComponent(typeof(TeamItem));
						// The item fills itself from the PlayerStatus in a coroutine running on
						// the owner, so its contents may appear after this loop moves on.
						owner.StartCoroutine_Auto(teamItem.SetTeamPlayerAsPS(owner.scenePS[index]));
						teamItem.uicl = owner;
						owner.addtmItem(teamItem);
						// Given the early exit, this test fails only if mapType became zhucheng
						// after the first frame. It moves the chat parent's local y to 0.
						if (UIControl.mapType != MapType.zhucheng) {
							sayY = 0;
							sayPosition = owner.TransTeamParentSay.localPosition;
							sayPosition.y = sayY;
							owner.TransTeamParentSay.localPosition = sayPosition;
						}
					}
				}
				// Waits one frame for the new items to exist before the grid repositions them.
				yield return null;
				owner.tmGID.repositionNow = true;
			}
		}
	}
	[System.Serializable]
	internal sealed class PlayerSelectInfoGenerator : Boo.Lang.GenericGenerator<object> {
		internal UIControl owner;
		public PlayerSelectInfoGenerator(UIControl self_) => owner = self_;
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new UIControl.PlayerSelectInfoGenerator.PlayerSelectInfoEnumerator(owner);
		[System.Serializable]
		internal sealed class PlayerSelectInfoEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<object> steps;
			public PlayerSelectInfoEnumerator(UIControl self_) => owner = self_;
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				owner.PlayerInfoDetailsOn();
				owner.PlayerInfoSelectOne(0);
				// Only the first call toggles infoPlayerObj. Turning it off and back on over two
				// frames is guarded by boolinfoPlayerObj.
				if (owner.boolinfoPlayerObj) yield break;
				owner.boolinfoPlayerObj = true;
				yield return null;
				owner.infoPlayerObj.active = false;
				yield return null;
				owner.infoPlayerObj.active = true;
			}
		}
	}
	[System.Serializable]
	internal sealed class PlayerSelectSkillGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
		internal UIControl owner;
		public PlayerSelectSkillGenerator(UIControl self_) => owner = self_;
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new UIControl.PlayerSelectSkillGenerator.PlayerSelectSkillEnumerator(owner);
		[System.Serializable]
		internal sealed class PlayerSelectSkillEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
			internal int firstY;
			internal UnityEngine.Vector3 firstPosition;
			internal int secondY;
			internal UnityEngine.Vector3 secondPosition;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> steps;
			public PlayerSelectSkillEnumerator(UIControl self_) => owner = self_;
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> Run() {
				// In Map811 and Map812 the skill view is refused with the localized message
				// info772.
				if (Application.loadedLevelName == "Map811" || Application.loadedLevelName == "Map812")
				{
					AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info772"));
					yield break;
				}
				// When either task 61 or task 504 allows the view, both detail panels are moved to
				// y = 3000 and tab 1 is selected. SkillObjDet is closed one frame after show32 is
				// started.
				if (owner.canOpenViewAsTaskID("61") || owner.canOpenViewAsTaskID("504")) {
					firstY = 3000;
					firstPosition = owner.TransPlayerDetails[0].localPosition;
					firstPosition.y = firstY;
					owner.TransPlayerDetails[0].localPosition = firstPosition;
					secondY = 3000;
					secondPosition = owner.TransPlayerDetails[1].localPosition;
					secondPosition.y = secondY;
					owner.TransPlayerDetails[1].localPosition = secondPosition;
					owner.PlayerInfoSelectOne(1);
					owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show32());
					yield return null;
					if (AllManage.SkillObjDet) AllManage.SkillObjDet.close();
				}
				// Without a skill controller the routine ends. Otherwise it waits 0.1 seconds
				// before asking the controller to mark skills that can be upgraded.
				if (!AllManage.SkillCLStatic) yield break;
				yield return new WaitForSeconds(0.1f);
				AllManage.SkillCLStatic.ShowSkillCanUpDate();
			}
		}
	}
	[System.Serializable]
	internal sealed class AddNewTaskGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
		internal string taskid;
		internal UIControl owner;
		public AddNewTaskGenerator(string taskid, UIControl self_) {
			this.taskid = taskid;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new UIControl.AddNewTaskGenerator.AddNewTaskEnumerator(taskid, owner);
		[System.Serializable]
		internal sealed class AddNewTaskEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
			internal string taskid;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> steps;
			public AddNewTaskEnumerator(string taskid, UIControl self_) {
				this.taskid = taskid;
				owner = self_;
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> Run() {
				// isWayAddTask is checked again after the half-second wait. If it is cleared in
				// between, path finding is skipped.
				owner.isWayAddTask = true;
				AllManage.UICLStatic.isOpenNpcTalk = false;
				// Only StepZero and StepOne hand the task ID to a step method. With any other
				// stepValue, nothing is started, but the wait and path check still run.
				if (AllManage.mtwStatic.stepValue == "StepZero") {
					owner.MainTW.serverNowTaskID = taskid;
					owner.MainTW.stepIsServer = true;
					AllManage.mtwStatic.InTaskInfoStep();
				} else if (AllManage.mtwStatic.stepValue == "StepOne") {
					owner.MainTW.serverNowTaskID = taskid;
					owner.MainTW.stepIsServer = true;
					AllManage.mtwStatic.InTaskInfoStep1();
				}
				yield return new WaitForSeconds(0.5f);
				// Path finding is also skipped while jiaochengCLStatic.isGen is set.
				if (!AllManage.jiaochengCLStatic.isGen && owner.isWayAddTask) AllManage.taskILStatic.FindWay();
			}
		}
	}
	[System.Serializable]
	internal sealed class AddActivityTaskGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
		internal string taskid;
		internal UIControl owner;
		public AddActivityTaskGenerator(string taskid, UIControl self_) {
			this.taskid = taskid;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new UIControl.AddActivityTaskGenerator.AddActivityTaskEnumerator(taskid, owner);
		[System.Serializable]
		internal sealed class AddActivityTaskEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
			internal string taskid;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> steps;
			public AddActivityTaskEnumerator(string taskid, UIControl self_) {
				this.taskid = taskid;
				owner = self_;
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> Run() {
				// The activity task is added, and half a second later show0 is started and path
				// finding runs unconditionally.
				AllManage.mtwStatic.AddActivitiesTask(taskid);
				yield return new WaitForSeconds(0.5f);
				owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
				AllManage.taskILStatic.FindWay();
			}
		}
	}
	[System.Serializable]
	internal sealed class JoinActivityMapGenerator : Boo.Lang.GenericGenerator<object> {
		internal string mapID;
		internal UIControl owner;
		public JoinActivityMapGenerator(string mapID, UIControl self_) {
			this.mapID = mapID;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new UIControl.JoinActivityMapGenerator.JoinActivityMapEnumerator(mapID, owner);
		[System.Serializable]
		internal sealed class JoinActivityMapEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal string mapID;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<object> steps;
			public JoinActivityMapEnumerator(string mapID, UIControl self_) {
				this.mapID = mapID;
				owner = self_;
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				// Photon message processing stops before the level is chosen. The target is "Map"
				// plus the ID, e.g. "205" gives "Map205", with nandu fixed at "1".
				PhotonNetwork.isMessageQueueRunning = false;
				Loading.Level = "Map" + mapID;
				Loading.nandu = "1";
				if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
				InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
				alljoy.DontJump = true;
				// DontJump is set again after the first frame, and a second frame passes before
				// the room is left and "Loading 1" is loaded.
				yield return null;
				alljoy.DontJump = true;
				yield return null;
				InRoom.isMessageQueueRunning = false;
				PhotonNetwork.LeaveRoom();
				owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
			}
		}
	}
	[System.Serializable]
	internal sealed class JoinActivityInstanceGenerator : Boo.Lang.GenericGenerator<object> {
		internal object[] objs;
		internal UIControl owner;
		public JoinActivityInstanceGenerator(object[] objs, UIControl self_) {
			this.objs = objs;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new UIControl.JoinActivityInstanceGenerator.JoinActivityInstanceEnumerator(objs, owner);
		[System.Serializable]
		internal sealed class JoinActivityInstanceEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal string mapID;
			internal object[] objs;
			internal UIControl owner;
			private System.Collections.Generic.IEnumerator<object> steps;
			public JoinActivityInstanceEnumerator(object[] objs, UIControl self_) {
				this.objs = objs;
				owner = self_;
			}
			public override bool MoveNext() {
				if (steps == null) steps = Run();
				if (steps.MoveNext()) return Yield(2, steps.Current);
				YieldDefault(1);
				return false;
			}
			private System.Collections.Generic.IEnumerator<object> Run() {
				// objs must hold at least two entries. The first is coerced to a string map ID if
				// it is not one already, and the second is unboxed as the instance ID.
				object first = objs[0];
				if (!(first is string)) first = Boo.Lang.Runtime.RuntimeServices.Coerce(first, typeof(string));
				mapID = (string)first;
				UIControl.mapInstanceID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(objs[1]);
				// From here on the steps match JoinActivityMapEnumerator, with mapInstanceID
				// already stored for the instance.
				PhotonNetwork.isMessageQueueRunning = false;
				Loading.Level = "Map" + mapID;
				Loading.nandu = "1";
				if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
				InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
				alljoy.DontJump = true;
				yield return null;
				alljoy.DontJump = true;
				yield return null;
				InRoom.isMessageQueueRunning = false;
				PhotonNetwork.LeaveRoom();
				owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
			}
		}
	}
}
