/*
 * Nested generator and enumerator pairs give UIControl its step-by-step coroutines for leaving a
 * room, opening chat, and showing NPC talk and task dialogs. Each generator only stores its
 * arguments and the owning UIControl, and it hands a new enumerator to every GetEnumerator call.
 * Each enumerator's MoveNext switches on _state. The code after the switch is the first step, each
 * YieldDefault(n) or Yield(n, x) names the step run on the next call, and state 1 means finished.
 * The steps act through owner, showing or moving widgets away by setting their local y to 0 or to
 * a large value (1000, 3000). They share global state such as Loading.Level, AllManage.AllMge.Keys
 * and owner.canOpenNPCTaskGO.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

public partial class UIControl : Song {
	internal sealed partial class ReturnMainTownGenerator : Boo.Lang.GenericGenerator<object> {
		/// <summary>
		/// The UIControl whose fields and coroutines every step uses; it is passed on unchanged to
		/// each enumerator.
		/// </summary>
		internal UIControl owner;
		public ReturnMainTownGenerator(UIControl self_) { owner = self_; }
		/// <summary>
		/// Each call builds a fresh enumerator that starts again at the first step, so the same
		/// generator can be run more than once.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() { return new UIControl.ReturnMainTownGenerator.ReturnMainTownEnumerator(owner); }
		internal sealed partial class ReturnMainTownEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal UIControl owner;
			public ReturnMainTownEnumerator(UIControl self_) { owner = self_; }
			public override bool MoveNext()
			{
				// State 0 is not listed and falls past the switch to the first step; 2 is the step
				// after the frame yielded there, and 1 is the finished state.
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						// Runs one frame after the cleanup below: message handling is stopped,
						// then the room is left, then the loading scene is started.
						InRoom.isMessageQueueRunning = false;
						PhotonNetwork.LeaveRoom();
						// The coroutine runs on owner (the UIControl) rather than on this enumerator, so
						// the load keeps going even if the UI object is torn down with the room.
						owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
						// Setting state 1 before returning false marks the routine finished, so
						// any further MoveNext call returns false at once.
						YieldDefault(1);
						return false;
				}
				// An empty ReLevel falls back to the login scene. For example, ReLevel "" gives
				// Loading.Level "Login-1", while any other value is used as is.
				if ( DungeonControl.ReLevel != string.Empty )
				{
					Loading.Level = DungeonControl.ReLevel;
				}
				else
				{
					Loading.Level = "Login-1";
				}
				// These PVP and team cleanups run in the first step, a frame before
				// PhotonNetwork.LeaveRoom is called.
				InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
				InRoom.GetInRoomInstantiate().PVP1InviteRemove();
				InRoom.GetInRoomInstantiate().PVPTeamDissolve();
				AllManage.UICLStatic.RemoveAllTeam();
				// On the jingjichang map type, the room is also left through InRoom by its name
				// and the activity PVP entry is removed; PhotonNetwork.room must still be set
				// here.
				if ( UIControl.mapType == MapType.jingjichang )
				{
					InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
					InRoom.GetInRoomInstantiate().ActivityPVPRemove();
				}
				alljoy.DontJump = true;
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class ShowChatGenerator : Boo.Lang.GenericGenerator<object> {
		internal UIControl owner;
		public ShowChatGenerator(UIControl self_)
		{
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.ShowChatGenerator.ShowChatEnumerator(owner);
		}
		[System.Serializable]
		internal sealed class ShowChatEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			/// <summary>
			/// Prefab loaded from Resources only when the main UI has not been built yet.
			/// </summary>
			internal GameObject mainUIPrefab;
			internal int inputY;
			internal Vector3 inputPosition;
			internal UIControl owner;
			public ShowChatEnumerator(UIControl self_)
			{
				owner = self_;
			}
			public override bool MoveNext()
			{
				// State 2 polls for owner.LiaoTian, state 3 waits one more frame, and state 4
				// opens the chat.
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						return WaitForChat();
					case 3:
						return YieldDefault(4);
					case 4:
						OpenChat();
						return false;
				}
				// The level is read as text from the first row of InventoryControl.yt. Below 5,
				// the localized info846 message is shown and the routine ends without opening
				// anything; for example, level 4 stops here and level 5 goes on.
				if ( UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) < 5 )
				{
					AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info846"));
					return false;
				}
				// With the main UI already built, the chat opens in this same call without waiting
				// a frame.
				if ( (bool)owner.objMainUI )
				{
					OpenChat();
					return false;
				}
				// Otherwise the main UI prefab is instantiated under TransMainUI at local zero,
				// and the chat opens only after LiaoTian has been assigned.
				owner.MainUIOn = true;
				mainUIPrefab = ((GameObject)Resources.Load("Anchor - MainUI",(System.Type)typeof(GameObject)));
				owner.objMainUI = ((GameObject)Object.Instantiate(mainUIPrefab));
				owner.objMainUI.transform.parent = owner.TransMainUI;
				owner.objMainUI.transform.localPosition = Vector3.zero;
				return WaitForChat();
			}
			/// <summary>
			/// Polls once per frame. While owner.LiaoTian is null the step stays at 2; once it is
			/// set the step moves to 3. For example, if LiaoTian is set before the second call, the
			/// states go 0→2→3→4 and OpenChat runs on the fourth MoveNext.
			/// </summary>
			private bool WaitForChat()
			{
				if ( owner.LiaoTian == null )
				{
					return YieldDefault(2);
				}
				return YieldDefault(3);
			}
			/// <summary>
			/// Shows the main UI, puts the input control at local y 268, and turns on the chat
			/// component, its background, the input and the scroll view; it ends the routine by
			/// setting state 1.
			/// </summary>
			private void OpenChat()
			{
				owner.objMainUI.active = true;
				inputY = 268;
				inputPosition = owner.yuanInputCtrl.transform.localPosition;
				inputPosition.y = inputY;
				owner.yuanInputCtrl.transform.localPosition = inputPosition;
				owner.LiaoTian.enabled = true;
				owner.LiaoTian.gameObject.active = true;
				owner.GroundLiaoTian.SetActiveRecursively(true);
				owner.yuanInputCtrl.SetActiveRecursively(true);
				owner.ScroBvCtrl.SetActiveRecursively(true);
				YieldDefault(1);
			}
		}
	}
	[System.Serializable]
	internal sealed class OpenChatMessageGenerator : Boo.Lang.GenericGenerator<Coroutine> {
		/// <summary>
		/// The chat entry handed to RunShowOne once the chat view is up; its type is not checked
		/// here.
		/// </summary>
		internal object message;
		internal UIControl owner;
		public OpenChatMessageGenerator(object mObj, UIControl self_)
		{
			message = mObj;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new UIControl.OpenChatMessageGenerator.OpenChatMessageEnumerator(message, owner);
		}
		[System.Serializable]
		internal sealed class OpenChatMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
			internal int inputY;
			internal Vector3 inputPosition;
			internal object message;
			internal UIControl owner;
			public OpenChatMessageEnumerator(object mObj, UIControl self_)
			{
				message = mObj;
				owner = self_;
			}
			public override bool MoveNext()
			{
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						// Unlike the ShowChat routine, this step touches neither objMainUI nor
						// ScroBvCtrl. It places the input at y 268, enables the chat and then
						// passes the message to StaticBtnGameManager.RunShowOne.
						inputY = 268;
						inputPosition = owner.yuanInputCtrl.transform.localPosition;
						inputPosition.y = inputY;
						owner.yuanInputCtrl.transform.localPosition = inputPosition;
						owner.yuanInputCtrl.SetActiveRecursively(true);
						owner.LiaoTian.enabled = true;
						owner.GroundLiaoTian.SetActiveRecursively(true);
						PanelStatic.StaticBtnGameManager.RunShowOne(message);
						YieldDefault(1);
						return false;
				}
				// Starts owner.ShowLiaoTian and yields its Coroutine, so when Unity runs this
				// routine it resumes only after ShowLiaoTian has finished.
				return Yield(2,owner.StartCoroutine(owner.ShowLiaoTian()));
			}
		}
	}
	[System.Serializable]
	internal sealed class ReturnToLoginGenerator : Boo.Lang.GenericGenerator<object> {
		internal UIControl owner;
		public ReturnToLoginGenerator(UIControl self_)
		{
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.ReturnToLoginGenerator.ReturnToLoginEnumerator(owner);
		}
		[System.Serializable]
		internal sealed class ReturnToLoginEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal UIControl owner;
			public ReturnToLoginEnumerator(UIControl self_)
			{
				owner = self_;
			}
			public override bool MoveNext()
			{
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						// Here LeaveRoom is called before the message queue is stopped, the
						// reverse order of the return-to-town routine.
						PhotonNetwork.LeaveRoom();
						InRoom.isMessageQueueRunning = false;
						owner.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
						YieldDefault(1);
						return false;
				}
				// Always targets the login scene, ignoring DungeonControl.ReLevel, and skips the
				// PVP cleanup done by the return-to-town routine.
				Loading.Level = "Login-1";
				InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
				AllManage.UICLStatic.RemoveAllTeam();
				alljoy.DontJump = true;
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class TaskDialogStepGenerator : Boo.Lang.GenericGenerator<object> {
		/// <summary>
		/// Supplies the npcLog and playerLog texts written into the NPC and player labels.
		/// </summary>
		internal TaskDialog dialog;
		internal MainTask task;
		/// <summary>
		/// Decides whether ButtonGo is shown.
		/// </summary>
		internal bool showGo;
		/// <summary>
		/// Only the values 0, 1 and 2 change the step button caption.
		/// </summary>
		internal int step;
		internal UIControl owner;
		public TaskDialogStepGenerator(TaskDialog log, MainTask OneTask, bool isGO, int step, UIControl self_)
		{
			dialog = log;
			task = OneTask;
			showGo = isGO;
			this.step = step;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.TaskDialogStepGenerator.TaskDialogStepEnumerator(dialog, task, showGo, step, owner);
		}
		[System.Serializable]
		internal sealed class TaskDialogStepEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal string talkText;
			internal int currentStep;
			internal int hiddenY;
			internal Vector3 arenaPosition;
			internal int npcGroupY;
			internal Vector3 npcGroupPosition;
			internal int playerGroupY;
			internal Vector3 playerGroupPosition;
			internal int panel1OffsetY;
			internal Vector2 panel1Offset;
			internal int panel1Y;
			internal Vector3 panel1Position;
			internal int panel2OffsetY;
			internal Vector2 panel2Offset;
			internal int panel2Y;
			internal Vector3 panel2Position;
			internal TaskDialog dialog;
			internal MainTask task;
			internal bool showGo;
			internal int step;
			internal UIControl owner;
			public TaskDialogStepEnumerator(TaskDialog log, MainTask OneTask, bool isGO, int step, UIControl self_)
			{
				dialog = log;
				task = OneTask;
				showGo = isGO;
				this.step = step;
				owner = self_;
			}
			public override bool MoveNext()
			{
				// The first step hides the arena button and starts show23; states 2 and 3 then
				// wait two frames before the dialog is filled.
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						return YieldDefault(3);
					case 3:
					{
						// Task view layout: NPCGroup[0] goes to y 0 and NPCGroup[1] to y 1000, the
						// reverse of the NPC talk routines, and the talk label is emptied.
						owner.parentTaskInfo.SetActiveRecursively(true);
						owner.ShowFindWayButton.SetActiveRecursively(false);
						owner.LabelNPCTalk.text = string.Empty;
						npcGroupY = 0;
						npcGroupPosition = owner.NPCGroup[0].localPosition;
						npcGroupPosition.y = npcGroupY;
						owner.NPCGroup[0].localPosition = npcGroupPosition;
						playerGroupY = 1000;
						playerGroupPosition = owner.NPCGroup[1].localPosition;
						playerGroupPosition.y = playerGroupY;
						owner.NPCGroup[1].localPosition = playerGroupPosition;
						talkText = null;
						// The player name is fetched once from the main character's PlayerStatus
						// and kept on owner; a non-empty name is reused.
						if ( owner.PlayerName == string.Empty )
						{
							owner.PlayerName = ((PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus))).PlayerName;
						}
						// Every "XXXX" in the NPC text is replaced with the player name; for
						// example, "Hello XXXX" with the name Hero gives "Hello Hero". If the
						// replacement throws, the raw text is shown.
						try
						{
							owner.LabeltaskNPC.text = dialog.npcLog.Replace("XXXX",owner.PlayerName);
						}
						catch ( System.Exception )
						{
							owner.LabeltaskNPC.text = dialog.npcLog;
						}
						// When a panel is present, its clip offset y and local y are both set to
						// 0, so scrolling left over from an earlier dialog is undone.
						if ( (bool)owner.NPCPanel1 )
						{
							panel1OffsetY = 0;
							panel1Offset = owner.NPCPanel1.clipOffset;
							panel1Offset.y = panel1OffsetY;
							owner.NPCPanel1.clipOffset = panel1Offset;
							panel1Y = 0;
							panel1Position = ((Component)owner.NPCPanel1).gameObject.transform.localPosition;
							panel1Position.y = panel1Y;
							((Component)owner.NPCPanel1).gameObject.transform.localPosition = panel1Position;
						}
						try
						{
							owner.LabeltaskPlayer.text = dialog.playerLog.Replace("XXXX",owner.PlayerName);
						}
						catch ( System.Exception )
						{
							owner.LabeltaskPlayer.text = dialog.playerLog;
						}
						if ( (bool)owner.NPCPanel2 )
						{
							panel2OffsetY = 0;
							panel2Offset = owner.NPCPanel2.clipOffset;
							panel2Offset.y = panel2OffsetY;
							owner.NPCPanel2.clipOffset = panel2Offset;
							panel2Y = 0;
							panel2Position = ((Component)owner.NPCPanel2).gameObject.transform.localPosition;
							panel2Position.y = panel2Y;
							((Component)owner.NPCPanel2).gameObject.transform.localPosition = panel2Position;
						}
						// The portrait sprite name is "NPC_" plus the id; for example, NowNPCID 12
						// gives "NPC_12".
						owner.TaskNCL.ShowTaskInfooo(task);
						owner.SpriteNPC.spriteName = ("NPC_" + owner.NowNPCID);
						// The function button is only hidden for NPCFunctions.Non; it is not shown
						// again here for other types.
						if ( owner.nowNPCType == NPCFunctions.Non )
						{
							owner.NPCFunctionsButton.SetActiveRecursively(false);
						}
						if ( showGo )
						{
							owner.ButtonGo.SetActiveRecursively(true);
						}
						else
						{
							owner.ButtonGo.SetActiveRecursively(false);
						}
						currentStep = step;
						// AllMge.Keys is shared, so it is cleared before the single key is added,
						// and SetLabelLanguageAsID then writes the caption for that key. Steps 0,
						// 1 and 2 use messages117, 118 and 119; step 3, for example, leaves
						// LabelButtonStep unchanged.
						if ( currentStep == 0 )
						{
							((System.Collections.CollectionBase)AllManage.AllMge.Keys).Clear();
							AllManage.AllMge.Keys.Add("messages117");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LabelButtonStep);
						}
						else if ( currentStep == 1 )
						{
							((System.Collections.CollectionBase)AllManage.AllMge.Keys).Clear();
							AllManage.AllMge.Keys.Add("messages118");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LabelButtonStep);
						}
						else if ( currentStep == 2 )
						{
							((System.Collections.CollectionBase)AllManage.AllMge.Keys).Clear();
							AllManage.AllMge.Keys.Add("messages119");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LabelButtonStep);
						}
						YieldDefault(1);
						return false;
					}
				}
				// The Unity object test skips a missing or destroyed button; otherwise its parent
				// is moved to y 3000.
				if ( (bool)owner.ButtonJingJi )
				{
					hiddenY = 3000;
					arenaPosition = owner.ButtonJingJi.parent.localPosition;
					arenaPosition.y = hiddenY;
					owner.ButtonJingJi.parent.localPosition = arenaPosition;
				}
				// show23 is started but not waited on; the two yields that follow give it two
				// frames before the labels are written.
				owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show23());
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class OpenNpcGenerator : Boo.Lang.GenericGenerator<object> {
		/// <summary>
		/// Candidate tasks for this NPC; null entries are skipped when the list is filled.
		/// </summary>
		internal MainTask[] tasks;
		internal string text;
		internal UIControl owner;
		public OpenNpcGenerator(MainTask[] tasks, string str, UIControl self_)
		{
			this.tasks = tasks;
			text = str;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.OpenNpcGenerator.OpenNpcEnumerator(tasks, text, owner);
		}
		[System.Serializable]
		internal sealed class OpenNpcEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			/// <summary>
			/// Set when the pending task should open straight away instead of the NPC dialog.
			/// </summary>
			internal bool openTaskDirectly;
			internal bool otherCanShow;
			internal PrivateTask privateTask;
			internal int taskIndex;
			internal int itemIndex;
			internal int hiddenY;
			internal Vector3 arenaPosition;
			internal int npcGroupY;
			internal Vector3 npcGroupPosition;
			internal int playerGroupY;
			internal Vector3 playerGroupPosition;
			internal MainTask[] tasks;
			internal string text;
			internal UIControl owner;
			public OpenNpcEnumerator(MainTask[] tasks, string str, UIControl self_)
			{
				this.tasks = tasks;
				text = str;
				owner = self_;
			}
			public override bool MoveNext()
			{
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						return YieldDefault(3);
					case 3:
						// NPC talk layout: NPCGroup[0] goes to y 1000 and NPCGroup[1] to y 0, the
						// reverse of the task dialog layout.
						owner.LabelNPCTalk.text = text.ToString();
						npcGroupY = 1000;
						npcGroupPosition = owner.NPCGroup[0].localPosition;
						npcGroupPosition.y = npcGroupY;
						owner.NPCGroup[0].localPosition = npcGroupPosition;
						playerGroupY = 0;
						playerGroupPosition = owner.NPCGroup[1].localPosition;
						playerGroupPosition.y = playerGroupY;
						owner.NPCGroup[1].localPosition = playerGroupPosition;
						return WaitForPlayer();
					case 4:
						return WaitForPlayer();
					case 5:
						FillTaskItems();
						return false;
				}
				// canOpenNPCTaskGO asks for the current task to open directly. It is cleared on
				// both paths, so each request is used at most once.
				if ( owner.canOpenNPCTaskGO )
				{
					openTaskDirectly = true;
					// A null nowNPC counts as having nothing else to show, so the task still opens
					// directly.
					if ( owner.nowNPC != null )
					{
						otherCanShow = owner.nowNPC.FindOtherCanShow();
						if ( otherCanShow )
						{
							openTaskDirectly = false;
						}
					}
					if ( openTaskDirectly )
					{
						// The PrivateTask wraps MainTW.OneTask and its progress jindu; it is only
						// passed to FindWay, and only when isWayAddTask is set.
						privateTask = null;
						privateTask = new PrivateTask();
						privateTask.jindu = owner.MainTW.OneTask.jindu;
						privateTask.task = owner.MainTW.OneTask;
						// On this path show0 is started and the routine ends at once, so the NPC
						// dialog below is never built.
						owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
						owner.canOpenNPCTaskGO = false;
						if ( owner.isWayAddTask )
						{
							owner.MainTW.FindWay(privateTask);
						}
						return false;
					}
				}
				owner.canOpenNPCTaskGO = false;
				if ( (bool)owner.ButtonJingJi )
				{
					hiddenY = 3000;
					arenaPosition = owner.ButtonJingJi.parent.localPosition;
					arenaPosition.y = hiddenY;
					owner.ButtonJingJi.parent.localPosition = arenaPosition;
				}
				owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show23());
				return YieldDefault(2);
			}
			/// <summary>
			/// Polls each frame until PlayerStatus.MainCharacter exists (state 4), then moves to
			/// state 5 so the task list is filled on the next call.
			/// </summary>
			private bool WaitForPlayer()
			{
				if ( !PlayerStatus.MainCharacter )
				{
					return YieldDefault(4);
				}
				return YieldDefault(5);
			}
			private void FillTaskItems()
			{
				// The main character's MainPersonStatus is cached on owner the first time it is
				// needed.
				if ((UnityEngine.Object)owner.MainPlayerS == (UnityEngine.Object)null)
				{
					owner.MainPlayerS = (MainPersonStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(MainPersonStatus));
				}
				taskIndex = 0;
				itemIndex = 0;
				taskIndex = 0;
				// The first pass places leixing 0 tasks and the second pass places the rest, so
				// leixing 0 tasks take the lower slots. A task qualifies when it is not null,
				// LookTaskPaiChi accepts its ExcludeTask, and either LookTaskIsDone is true, or
				// its leixing is 5, or its leixing is 4 and its daily activity is not done.
				// Because && binds tighter than ||, only LookTaskIsDone can admit a task in this
				// pass.
				for ( ; taskIndex < tasks.Length; taskIndex++ )
				{
					if ( tasks[taskIndex] != null && ((XmlControl)owner.MainTW).LookTaskPaiChi(owner.MainPlayerS.player,tasks[taskIndex].ExcludeTask) && tasks[taskIndex].leixing == 0 && (owner.MainPlayerS.LookTaskIsDone(tasks[taskIndex].id) || tasks[taskIndex].leixing == 5 || tasks[taskIndex].leixing == 4 && !owner.MainPlayerS.LookEveryDayActivityIsDone(tasks[taskIndex].id)) )
					{
						itemIndex = 0;
						// A qualifying task takes the first inactive slot, and already active
						// slots are left alone; when no slot is free, the task is dropped. For
						// example, given A (leixing 0), B (leixing 4, not done today) and C
						// (leixing 0), with A and C passing LookTaskIsDone and three free slots, A
						// fills slot 0, C slot 1 and B slot 2.
						for ( ; itemIndex < owner.NPCtaskItem.Length; itemIndex++ )
						{
							if ( !((Component)owner.NPCtaskItem[itemIndex]).active )
							{
								((Component)owner.NPCtaskItem[itemIndex]).gameObject.SetActiveRecursively(true);
								owner.NPCtaskItem[itemIndex].SetNPCTask(tasks[taskIndex],owner.NowNPCID);
								break;
							}
						}
					}
				}
				taskIndex = 0;
				for ( ; taskIndex < tasks.Length; taskIndex++ )
				{
					// Same test as the first pass but for leixing other than 0; here the leixing 5
					// and leixing 4 alternatives can apply.
					if ( tasks[taskIndex] != null && ((XmlControl)owner.MainTW).LookTaskPaiChi(owner.MainPlayerS.player,tasks[taskIndex].ExcludeTask) && tasks[taskIndex].leixing != 0 && (owner.MainPlayerS.LookTaskIsDone(tasks[taskIndex].id) || tasks[taskIndex].leixing == 5 || tasks[taskIndex].leixing == 4 && !owner.MainPlayerS.LookEveryDayActivityIsDone(tasks[taskIndex].id)) )
					{
						itemIndex = 0;
						for ( ; itemIndex < owner.NPCtaskItem.Length; itemIndex++ )
						{
							if ( !((Component)owner.NPCtaskItem[itemIndex]).active )
							{
								((Component)owner.NPCtaskItem[itemIndex]).gameObject.SetActiveRecursively(true);
								owner.NPCtaskItem[itemIndex].SetNPCTask(tasks[taskIndex],owner.NowNPCID);
								break;
							}
						}
					}
				}
				owner.SpriteNPC.spriteName = ("NPC_" + owner.NowNPCID);
				YieldDefault(1);
			}
		}
	}
	[System.Serializable]
	internal sealed class FindNpcOtherTaskGenerator : Boo.Lang.GenericGenerator<object> {
		internal UIControl owner;
		public FindNpcOtherTaskGenerator(UIControl self_)
		{
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.FindNpcOtherTaskGenerator.FindNpcOtherTaskEnumerator(owner);
		}
		[System.Serializable]
		internal sealed class FindNpcOtherTaskEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal bool otherCanShow;
			internal UIControl owner;
			public FindNpcOtherTaskEnumerator(UIControl self_)
			{
				owner = self_;
			}
			public override bool MoveNext()
			{
				// Yields three times (states 0→2→3→4) before checking; the default branch covers
				// the finished state 1 and returns false.
				switch ( _state )
				{
					case 0:
						return YieldDefault(2);
					case 2:
						return YieldDefault(3);
					case 3:
						return YieldDefault(4);
					case 4:
						// owner.nowNPC must be set by this fourth call. If it reports something
						// else to show, its TriggerOn runs as a coroutine on owner.
						otherCanShow = owner.nowNPC.FindOtherCanShow();
						if ( otherCanShow )
						{
							owner.StartCoroutine_Auto(owner.nowNPC.TriggerOn());
						}
						YieldDefault(1);
						return false;
				}
				return false;
			}
		}
	}
	[System.Serializable]
	internal sealed class NpcTalkGenerator : Boo.Lang.GenericGenerator<Coroutine> {
		/// <summary>
		/// The talk text; an empty string shows the localized messages120 instead and hides
		/// ButtonGo.
		/// </summary>
		internal string text;
		internal UIControl owner;
		public NpcTalkGenerator(string str, UIControl self_)
		{
			text = str;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new UIControl.NpcTalkGenerator.NpcTalkEnumerator(text, owner);
		}
		[System.Serializable]
		internal sealed class NpcTalkEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
			internal int hiddenY;
			internal Vector3 arenaPosition;
			internal int npcGroupY;
			internal Vector3 npcGroupPosition;
			internal int playerGroupY;
			internal Vector3 playerGroupPosition;
			internal string text;
			internal UIControl owner;
			public NpcTalkEnumerator(string str, UIControl self_)
			{
				text = str;
				owner = self_;
			}
			public override bool MoveNext()
			{
				switch ( _state )
				{
					case 1:
						return false;
					case 2:
						// The task info, next-step button and reward are hidden, and the NPC
						// portrait is set from NowNPCID.
						owner.parentTaskInfo.SetActiveRecursively(false);
						npcGroupY = 1000;
						npcGroupPosition = owner.NPCGroup[0].localPosition;
						npcGroupPosition.y = npcGroupY;
						owner.NPCGroup[0].localPosition = npcGroupPosition;
						playerGroupY = 0;
						playerGroupPosition = owner.NPCGroup[1].localPosition;
						playerGroupPosition.y = playerGroupY;
						owner.NPCGroup[1].localPosition = playerGroupPosition;
						owner.SpriteNPC.spriteName = ("NPC_" + owner.NowNPCID);
						owner.ButtonNextStep.SetActiveRecursively(false);
						// Next, NPCGroup[1] is turned off together with all its children, and
						// later only its own active flag is set back. Its children therefore stay
						// off unless they are activated in between, as the talk label's object is.
						owner.rewardObj.SetActiveRecursively(false);
						((Component)owner.NPCGroup[1]).gameObject.SetActiveRecursively(false);
						((Component)owner.LabelNPCTalk).gameObject.active = true;
						// Keys is cleared first because it is shared, so only messages120 is
						// applied to the label.
						if ( text == string.Empty )
						{
							owner.ButtonGo.SetActiveRecursively(false);
							((System.Collections.CollectionBase)AllManage.AllMge.Keys).Clear();
							AllManage.AllMge.Keys.Add("messages120");
							AllManage.AllMge.SetLabelLanguageAsID(owner.LabelNPCTalk);
						}
						else
						{
							owner.LabelNPCTalk.text = text;
						}
						((Component)owner.NPCGroup[1]).gameObject.active = true;
						YieldDefault(1);
						return false;
				}
				if ( (bool)owner.ButtonJingJi )
				{
					hiddenY = 3000;
					arenaPosition = owner.ButtonJingJi.parent.localPosition;
					arenaPosition.y = hiddenY;
					owner.ButtonJingJi.parent.localPosition = arenaPosition;
				}
				// Unlike OpenNpc, this routine yields the show23 Coroutine, so when Unity runs it
				// the dialog is filled only after show23 has finished.
				return Yield(2,owner.StartCoroutine_Auto(AllManage.UIALLPCStatic.show23()));
			}
		}
	}
	[System.Serializable]
	internal sealed partial class ShowNpcTalkGenerator : Boo.Lang.GenericGenerator<object> {
		/// <summary>
		/// The generator keeps the talk text, NPC function type and NPC name along with owner, and
		/// copies all four into each new enumerator.
		/// </summary>
		internal string text;
		internal NPCFunctions npcType;
		internal string npcName;
		internal UIControl owner;
		public ShowNpcTalkGenerator(string str, NPCFunctions npcType, string NPCname, UIControl self_)
		{
			text = str;
			this.npcType = npcType;
			npcName = NPCname;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new UIControl.ShowNpcTalkGenerator.ShowNpcTalkEnumerator(text, npcType, npcName, owner);
		}
		[System.Serializable]
		internal sealed partial class ShowNpcTalkEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal NPCFunctions npcTypeSwitch;
			internal int hiddenY;
			internal Vector3 arenaParentPosition;
			internal int panelOffsetY;
			internal Vector2 panelOffset;
			internal int panelY;
			internal Vector3 panelPosition;
			internal int arenaY;
			internal Vector3 arenaPosition;
			internal int battlefieldY;
			internal Vector3 battlefieldPosition;
			internal int shownY;
			internal Vector3 arenaParentShownPosition;
			internal string text;
			internal NPCFunctions npcType;
			internal string npcName;
			internal UIControl owner;
			/// <summary>
			/// Takes the same arguments as the generator; the other fields start at their default
			/// values.
			/// </summary>
			public ShowNpcTalkEnumerator(string str, NPCFunctions npcType, string NPCname, UIControl self_)
			{
				text = str;
				this.npcType = npcType;
				npcName = NPCname;
				owner = self_;
			}
		}
	}
}
