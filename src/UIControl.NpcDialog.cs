/*
 * Drives the NPC dialogue side of the main UI. It shows an NPC's talk text and task box, fills the
 * NPC name and title from the NPC's function type, and opens that function: a shop, arena queue,
 * battlefield, duel or skill panel. It also handles PVP matching confirmations, opens dungeon
 * gates, and leaves the Photon room to load another map. Panels are mostly shown or hidden by
 * moving their local y to 0 or to 1000/3000, not by deactivating them. NowNPCID, nowNPCType,
 * DoingTask and pvpstr carry state from one call to the next. Each map change sets its target,
 * calls SetPhotonMasterClient, sets alljoy.DontJump, leaves the room, stops the message queue and
 * starts AllLoadLevel("Loading 1").
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using yuan;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

public partial class UIControl : Song
{
	/// <summary>
	/// Loading.Level must be set before the loading scene starts, because the loading scene reads
	/// it to know where to go next. The single yield lets the team removal and master-client
	/// handoff go out before the room is left.
	/// </summary>
	public virtual IEnumerator ReturnMainSecence()
	{
		Loading.Level = "Login-1";
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient ();
		AllManage.UICLStatic.RemoveAllTeam();
		alljoy.DontJump = true;
		yield return null;
		PhotonNetwork.LeaveRoom();
		// Pausing the message queue keeps Photon from dispatching room messages while the scene is
		// being replaced.
		InRoom.isMessageQueueRunning=false;
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// Waits frame by frame while this client is master, and only then destroys the local player's
	/// networked objects.
	/// </summary>
	public virtual IEnumerator desP(){
		while(PhotonNetwork.isMasterClient)yield return null;
		PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
	}
	
	/// <summary>
	/// Works as a toggle. If the KuaiSu server switch reads "0", it only shows the info645 notice.
	/// Otherwise the first call opens the panel and the next call closes it through CloseXunLian,
	/// with isXunLian tracking which state it is in.
	/// </summary>
	public virtual void ShowXunLian () {
		if(InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.KuaiSu)=="0"){
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
		}else if(!isXunLian){
			isXunLian = true;
			TransInvInfo.gameObject.SendMessage("InfoClose", SendMessageOptions.DontRequireReceiver);
			// Opening moves the bag off-screen to y 1000 and brings xunPanel to y 0. Zeroing the
			// clip offset makes the panel's scroll start at the top.
			TransBag.localPosition=new Vector3(TransBag.localPosition.x,1000.0f,TransBag.localPosition.z);
			xunPanel.transform.localPosition=new Vector3(xunPanel.transform.localPosition.x,0.0f,xunPanel.transform.localPosition.z);
			xunPanel.clipOffset=new Vector2(xunPanel.clipOffset.x,0.0f);
		}else{
			CloseXunLian();
		}
	}
	/// <summary>
	/// Reverses the open state: the bag comes back to y 0 and xunPanel goes off-screen to y 1000.
	/// </summary>
	public virtual void CloseXunLian () {
		isXunLian = false;
		TransBag.localPosition=new Vector3(TransBag.localPosition.x,0.0f,TransBag.localPosition.z);
		xunPanel.transform.localPosition=new Vector3(xunPanel.transform.localPosition.x,1000.0f,xunPanel.transform.localPosition.z);
	}
	/// <summary>
	/// Passes the stone trigger to wkcl. The Exit methods below likewise forward straight to wkcl.
	/// </summary>
	public virtual void FindOreStone (TriggerStone ts) {
		wkcl.FindStone(ts);
	}
	public virtual void ExitOreStone () {
		wkcl.ExitStone();
	}
	public virtual void ExitFish () {
		wkcl.ExitFish();
	}
	public virtual void ExitBox () {
		wkcl.ExitBox();
	}
	public virtual void ExitFood(){
		wkcl.ExitFood();
	}
	public virtual void ExitFlag () {
		wkcl.ExitFlag();
	}
	public virtual void ExitWaK () {
		wkcl.ExitWaK();
	}
	/// <summary>
	/// An interruption stops the current stone work and also interrupts riding.
	/// </summary>
	public virtual void BeiDaDuan () {
		wkcl.DaDuanStone();
		ButtonZhuCL.DaDuanRide ();
	}

	public virtual void showWenHao (bool useBB) {
		// In the main city, element 1 is shown at y 0 and element 0 is parked at y 3000. On every
		// other map the two swap.
		if(mapType == MapType.zhucheng){
			TransWenhao[1].gameObject.transform.localPosition = new Vector3(TransWenhao[1].gameObject.transform.localPosition.x,0.0f,TransWenhao[1].gameObject.transform.localPosition.z);
			TransWenhao[0].gameObject.transform.localPosition = new Vector3(TransWenhao[0].gameObject.transform.localPosition.x,3000.0f,TransWenhao[0].gameObject.transform.localPosition.z);
		}else{
			TransWenhao[1].gameObject.transform.localPosition = new Vector3(TransWenhao[1].gameObject.transform.localPosition.x,3000.0f,TransWenhao[1].gameObject.transform.localPosition.z);
			TransWenhao[0].gameObject.transform.localPosition = new Vector3(TransWenhao[0].gameObject.transform.localPosition.x,0.0f,TransWenhao[0].gameObject.transform.localPosition.z);
		}
	}
	/// <summary>
	/// Ids 1 to 3 each pick a head portrait and a matching bar sprite. Any other id changes
	/// nothing. The second bar sprite is optional and only set when assigned.
	/// </summary>
	public virtual void showPlayer(int id){
		switch (id) {
		    case 1:
			SpritePlayer.spriteName = "head-zhanshi";
			SpritePlayerTIao.spriteName = "UIM_Anger Article";
			if(SpritePlayerTIao1)SpritePlayerTIao1.spriteName = "UIM_Anger Article";
		        break;
		    case 2:
			SpritePlayer.spriteName = "head-youxia";
			SpritePlayerTIao.spriteName = "UIM_Charge_ Article";
			if(SpritePlayerTIao1)SpritePlayerTIao1.spriteName = "UIM_Charge_ Article"; 
		        break;
		    case 3:
			SpritePlayer.spriteName = "head-fashi";
			SpritePlayerTIao.spriteName = "UIM_Magic Article";
			if(SpritePlayerTIao1)SpritePlayerTIao1.spriteName = "UIM_Magic Article"; 
		        break;
		}
	}

	/// <summary>
	/// Opens the task info box for an NPC task. It parks the arena button group off-screen, starts
	/// show23 without waiting for it to finish, and lets two frames pass before filling the labels.
	/// </summary>
	public virtual IEnumerator TaskInfoKuangOn(TaskDialog log, MainTask OneTask, bool isGO, int step){
		if(ButtonJingJi){
			ButtonJingJi.parent.transform.localPosition = new Vector3(ButtonJingJi.parent.localPosition.x, 3000.0f, ButtonJingJi.parent.localPosition.z);
		}
		StartCoroutine (AllManage.UIALLPCStatic.show23 ()); 
		yield return null;
		yield return null;
		parentTaskInfo.SetActiveRecursively(true);
		ShowFindWayButton.SetActiveRecursively(false);
		LabelNPCTalk.text=string.Empty;
		NPCGroup[0].localPosition=new Vector3(NPCGroup[0].localPosition.x,0.0f,NPCGroup[0].localPosition.z);
		NPCGroup[1].localPosition=new Vector3(NPCGroup[1].localPosition.x,1000.0f,NPCGroup[1].localPosition.z);
		// The player name is looked up from the main character only once and cached for later
		// calls.
		if(PlayerName==string.Empty)
		PlayerName = ((PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus))).PlayerName;
		// "XXXX" in the dialogue text is replaced by the player's name. If Replace throws, the raw
		// text is used instead.
		try{
			LabeltaskNPC.text= log.npcLog.Replace("XXXX",PlayerName);
		}catch(Exception e){
			LabeltaskNPC.text= log.npcLog;
		}
		if(NPCPanel1){
			NPCPanel1.clipOffset=new Vector2(NPCPanel1.clipOffset.x,0.0f);
			((Component)NPCPanel1).gameObject.transform.localPosition=new Vector3(((Component)NPCPanel1).gameObject.transform.localPosition.x,0.0f,((Component)NPCPanel1).gameObject.transform.localPosition.z);
		}
		try{
		LabeltaskPlayer.text = log.playerLog.Replace("XXXX",PlayerName);
		}catch(Exception e){
			LabeltaskPlayer.text= log.playerLog;
		}
		if(NPCPanel2){
			NPCPanel2.clipOffset=new Vector2(NPCPanel2.clipOffset.x,0.0f);
			((Component)NPCPanel2).gameObject.transform.localPosition=new Vector3(((Component)NPCPanel2).gameObject.transform.localPosition.x,0.0f,((Component)NPCPanel2).gameObject.transform.localPosition.z);
		}
		TaskNCL.ShowTaskInfooo(OneTask);
		// The portrait sprite is built from NowNPCID, so GetNowNpcID must have run first for the
		// right face to show.
		SpriteNPC.spriteName = "NPC_"+NowNPCID;
		if(nowNPCType==NPCFunctions.Non)NPCFunctionsButton.SetActiveRecursively(false);
		
		if(isGO)
		ButtonGo.SetActiveRecursively(true);
		else
		ButtonGo.SetActiveRecursively(false);
		// Steps 0, 1 and 2 set the step button's label to messages117, 118 or 119. Any other step
		// leaves the label as it was.
		switch (step) {
		    case 0:
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages117");
			AllManage.AllMge.SetLabelLanguageAsID(LabelButtonStep);
		        break;
		    case 1:
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages118");
			AllManage.AllMge.SetLabelLanguageAsID(LabelButtonStep);
		        break;
		    case 2:
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages119");
			AllManage.AllMge.SetLabelLanguageAsID(LabelButtonStep);
		        break;
		}
		
	}

	/// <summary>
	/// Stores the task so a later FindDoingWay call knows where to path to.
	/// </summary>
	public virtual void ShowFindWay(MainTask OneTask){
		DoingTask = OneTask;
		ShowFindWayButton.SetActiveRecursively(true);
	}

	/// <summary>
	/// Closes the task view, wraps DoingTask in a PrivateTask with jindu 1, and asks MainTW to path
	/// to it. If any step throws, the Go button is hidden instead.
	/// </summary>
	public virtual void FindDoingWay(){
		try{
			MainTW.isGUanBi=true;
			NextTaskKuangOn=true;
			MainTW.stepIsServer=false;
			MainTW.InTaskInfoStep();
			PrivateTask myTask=null;
			myTask = new PrivateTask();
			myTask.jindu=1;
			myTask.task = DoingTask;
			MainTW.FindWay(myTask);
		}catch(Exception e){
			ButtonGo.SetActiveRecursively(false);
		}

	}

	/// <summary>Shows the NPC's talk text and its task list (OpenNpcGenerator).</summary>
	public virtual IEnumerator OpenNPC (MainTask[] tasks, string str) { return new OpenNpcGenerator(tasks, str, this).GetEnumerator(); }

	/// <summary>
	/// Returns true when at least one active task item holds a task whose jindu is not 1. With no
	/// items, or no match, it returns false.
	/// </summary>
	public virtual bool IsMoreTaskCanGet () {
		int i;
		for (i = 0; i < NPCtaskItem.Length; i++) {
			if (((Component)NPCtaskItem[i]).active && NPCtaskItem[i].myTask != null && NPCtaskItem[i].myTask.jindu!=1) {
				 return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The NPCControl is searched for in the scene only when none is cached yet, and then reused
	/// for every lookup.
	/// </summary>
	public virtual void GetNowNpcID(string id){
		NowNPCID = id;
		if(!npcl)
		npcl=((NPCControl)UnityEngine.Object.FindObjectOfType(typeof(NPCControl)));
		nowNPC = npcl.GetNPCAsID (NowNPCID);
	}

	public virtual void TaskInfoNext(){
		MainTW.stepIsServer=false; 
		MainTW.InTaskInfoStep1(); 
	}

	/// <summary>
	/// Returns to the default UI view and clears the leftover NPC talk text.
	/// </summary>
	public virtual void TaskKuangBack () {
		StartCoroutine (AllManage.UIALLPCStatic.show0()); 
		LabelNPCTalk.text=string.Empty;
	}

	/// <summary>
	/// Unlike TaskInfoKuangOn, this waits for show23 to complete before swapping the groups, so the
	/// talk view is built on the finished panel.
	/// </summary>
	public virtual IEnumerator NPCTalk (string str) {
		if(ButtonJingJi){
			ButtonJingJi.parent.transform.localPosition = new Vector3(ButtonJingJi.parent.localPosition.x, 3000.0f, ButtonJingJi.parent.localPosition.z);
		}
		yield return StartCoroutine(AllManage.UIALLPCStatic.show23 ()); 
		parentTaskInfo.SetActiveRecursively(false);
		NPCGroup[0].localPosition=new Vector3(NPCGroup[0].localPosition.x,1000.0f,NPCGroup[0].localPosition.z);
		NPCGroup[1].localPosition=new Vector3(NPCGroup[1].localPosition.x,0.0f,NPCGroup[1].localPosition.z);
		SpriteNPC.spriteName = "NPC_"+NowNPCID;
		ButtonNextStep.SetActiveRecursively(false);
		rewardObj.SetActiveRecursively(false);
		((Component)NPCGroup[1]).gameObject.SetActiveRecursively(false);
		((Component)LabelNPCTalk).gameObject.active=true;
		// An empty string falls back to the messages120 text and hides the Go button, since there
		// is no task to go to.
		if(str==string.Empty){
			ButtonGo.SetActiveRecursively(false);
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages120");
		AllManage.AllMge.SetLabelLanguageAsID(LabelNPCTalk);
		}else
		LabelNPCTalk.text=str;
		((Component)NPCGroup[1]).gameObject.active=true;
	}

	/// <summary>
	/// Writes the talk text to both labels, then waits seven frames before resetting NPCPanel1's
	/// clip offset.
	/// </summary>
	public virtual IEnumerator SHowNPCTalk (string str, NPCFunctions npcType, string NPCname){
		if(ButtonJingJi){
			ButtonJingJi.parent.transform.localPosition = new Vector3(ButtonJingJi.parent.localPosition.x, 3000.0f, ButtonJingJi.parent.localPosition.z);
		}
		NPCFunctionsButton.SetActiveRecursively(true);
		LabelNPCTalk.text = str.ToString();
		((Component)((UIRect)LabelNPCTalk).parent).active = true;
		LabelNPCTalk1.text=str.ToString();
		yield return null; 
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		if(NPCPanel1){
			NPCPanel1.clipOffset=new Vector2(NPCPanel1.clipOffset.x,0.0f);
			((Component)NPCPanel1).gameObject.transform.localPosition=new Vector3(((Component)NPCPanel1).gameObject.transform.localPosition.x,0.0f,((Component)NPCPanel1).gameObject.transform.localPosition.z);
		}
		// NpcTypeName is indexed by the enum's integer value, so it needs an entry for every NPC
		// type that can reach here.
		LabelNPCTouXiangName.text = NPCname;
		nowNPCType=npcType;
		LableNPCTitleName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		// Both the arena and battlefield buttons are parked at y 3000 first. The battlefield and
		// duel lists are also hidden before the switch below picks what to show.
		if(ButtonJingJi)ButtonJingJi.localPosition=new Vector3(ButtonJingJi.localPosition.x,3000.0f,ButtonJingJi.localPosition.z);
		ButtonZhanChang.localPosition=new Vector3(ButtonZhanChang.localPosition.x,3000.0f,ButtonZhanChang.localPosition.z);
		Battlefield1.SetActiveRecursively(false);
		OnePvpList.SetActiveRecursively(false);
		switch (nowNPCType) {
		    case NPCFunctions.Non:
			NPCFunctionsButton.SetActiveRecursively(false);
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    case NPCFunctions.WeaponShop:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    case NPCFunctions.Grocerystore:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    case NPCFunctions.GuildShop:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    case NPCFunctions.HonorStore:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    // If the JingJi switch reads "1", the Arena NPC's function button is hidden.
		    // Battlefield and Duel get fixed name keys only when that switch is "1"; otherwise
		    // LableNPCName keeps its previous text, as it also does for Arena and Arena4v4.
		    case NPCFunctions.Arena:
			if(InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.JingJi)=="1")
			NPCFunctionsButton.SetActiveRecursively(false);
		        break;
		    case NPCFunctions.Battlefield:
			if(InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.JingJi)=="1"){
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("buttons198");
			AllManage.AllMge.SetLabelLanguageAsID(LableNPCName);
			}
		        break;
		    case NPCFunctions.Duel:
			if(InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.JingJi)=="1"){
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("buttons095");
			AllManage.AllMge.SetLabelLanguageAsID(LableNPCName);
			}
		        break;
		    case NPCFunctions.Skill:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		    case NPCFunctions.RandomStore:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
			break;
			 case NPCFunctions.PVPStore:
			LableNPCName.text = AllManage.AllMge.Loc.Get(NpcTypeName[(int)nowNPCType]);
		        break;
		}
		// The arena button group is brought back on-screen only after the name and title are set.
		if(ButtonJingJi){
			ButtonJingJi.parent.transform.localPosition = new Vector3(ButtonJingJi.parent.localPosition.x, 0.0f, ButtonJingJi.parent.localPosition.z);
		}
	}

	public virtual void PaiDui2v2 () {
		// Reads the corps id from row 0 of InventoryControl.yt, so that table must already hold
		// the character's row. The 4v4 variant below works the same way with its own column and
		// team size.
		InRoom.GetInRoomInstantiate().PVPTeamCreate(InventoryControl.yt.Rows[0]["Corps2v2ID"].YuanColumnText, 2);
	}

	public virtual void PaiDui4v4 () {
		InRoom.GetInRoomInstantiate().PVPTeamCreate(InventoryControl.yt.Rows[0]["Corps4v4ID"].YuanColumnText, 4);
	}

	public virtual void ShuaXinCity () {
	}

	/// <summary>
	/// Requests the legion list and shows the battlefield panel, hiding both NPC groups so the
	/// panel stands alone.
	/// </summary>
	public virtual void ShuaXinXueDi () {
		refOnePvp.GetLegionOneList();
		Battlefield1.SetActiveRecursively(true);
		((Component)NPCGroup[0]).gameObject.SetActiveRecursively(false);
		((Component)NPCGroup[1]).gameObject.SetActiveRecursively(false);
	}

	public virtual void CreateChengQu () {
		BtnGM.BtnAddLegionOneMapCity();
	}

	public virtual void CreateXueDi () {
		BtnGM.BtnAddLegionOneMapOut();
	}

	/// <summary>
	/// The PlayerStatus is cached on first use, and only when a main character exists. No function
	/// runs unless canOpenViewAsTaskID allows it.
	/// </summary>
	public virtual void NpcFunc () {
		if(ps==null && PlayerStatus.MainCharacter)
		ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		if(canOpenViewAsTaskID()){
			switch (nowNPCType) {
			case NPCFunctions.Non:
				break;
			case NPCFunctions.WeaponShop:
				StartCoroutine (OpenStoreAsType(1));
				break;
			case NPCFunctions.Grocerystore:
				StartCoroutine(OpenStoreAsType(87));
				break;
			case NPCFunctions.GuildShop:
				StartCoroutine (OpenStoreAsType(81));
				break;
			case NPCFunctions.HonorStore:
				StartCoroutine (OpenStoreAsType(9));
				break;
			case NPCFunctions.PVPStore:
				StartCoroutine (OpenStoreAsType(7));
				break;
			// Arena and Arena4v4 create a PVP team directly from the stored corps ids, with 2 and
			// 4 as the team size.
			case NPCFunctions.Arena:
				InRoom.GetInRoomInstantiate().PVPTeamCreate(InventoryControl.yt.Rows[0]["Corps2v2ID"].YuanColumnText, 2);
				break;
			case NPCFunctions.Arena4v4:
				InRoom.GetInRoomInstantiate().PVPTeamCreate(InventoryControl.yt.Rows[0]["Corps4v4ID"].YuanColumnText, 4);
				break;
			case NPCFunctions.Battlefield:
				StartCoroutine (BattleMoveOn());
				break;
			case NPCFunctions.Duel:
				StartCoroutine (PVPMoveOn());
				break;
			case NPCFunctions.Skill:
				StartCoroutine (AllManage.UIALLPCStatic.show15 ());
				break;
			case NPCFunctions.RandomStore:
				StartCoroutine (OpenStoreAsType(0));
				break;
			}
		}
	}

	/// <summary>
	/// Waits three frames, then hides both lists. It shows Ylist1 only for Battlefield NPCs and
	/// Ylist2 only for Duel NPCs.
	/// </summary>
	public virtual IEnumerator UICLenable () {
		yield return null;
		yield return null;
		yield return null;
		Ylist1.SetActiveRecursively(false);
		Ylist2.SetActiveRecursively(false);
		switch (nowNPCType) {
		case NPCFunctions.Arena:
			
			break;
		case NPCFunctions.Arena4v4:
			
			break;
		case NPCFunctions.Battlefield:
			Ylist1.SetActiveRecursively(true);
			break;
		case NPCFunctions.Duel:
			Ylist2.SetActiveRecursively(true);
			break;
		}
	}

	public virtual void StartPeiDui () {
		InRoom.GetInRoomInstantiate().LegionPVPAddQueue();
	}

	/// <summary>
	/// pvpstr is kept so that JiaRuYes and JiaRuNo can later tell a battlefield reply from a PVP
	/// reply. For "1" the duel type is set to 3, for "8" the battlefield type is set to 3, and "2"
	/// or "4" asks for confirmation. Other values do nothing.
	/// </summary>
	public virtual void WanChengPeiDui (string pvp) {
		pvpstr = pvp;
		switch (pvpstr) {
		case "1":
			pvpcl.SetDuelType(3);
			break;
		case "2":
			// The confirmation dialog calls back by method name, so renaming JiaRuYes or JiaRuNo
			// breaks the reply.
			AllManage.qrStatic.ShowQueRen(((Component)this).gameObject,"JiaRuYes","JiaRuNo","info1019");
			break;
		case "4":
			AllManage.qrStatic.ShowQueRen(((Component)this).gameObject,"JiaRuYes","JiaRuNo","info1019");
			break;
		case "8":
			pvpcl.SetBattlefieldType(3);
			break;
		}

	}

	public virtual void NewWanChengPeiDui () {
		// Calls YesPeiDui or NoPeiDui by name, depending on the player's answer.
		AllManage.qrStatic.ShowQueRen(((Component)this).gameObject,"YesPeiDui","NoPeiDui","info1019");
	}

	public virtual void closeNewWanChengPeiDui () {
		AllManage.qrStatic.myObj.SetActiveRecursively(false);
	}

	public virtual void YesPeiDui () {
		InRoom.GetInRoomInstantiate().SendLegionPVPInfo(1);
	}

	/// <summary>
	/// Declines with code 2. If a battlefield id is pending, it is cancelled and then cleared so it
	/// is not cancelled a second time.
	/// </summary>
	public virtual void NoPeiDui () {
		InRoom.GetInRoomInstantiate().SendLegionPVPInfo(2); 
		if(!PlayerUtil.battlefieldId.Equals(string.Empty)){
			InRoom.GetInRoomInstantiate().PVPCancel(PlayerUtil.battlefieldId);
			PlayerUtil.battlefieldId = string.Empty;
		}
	}

	public virtual void BattlefieldTimeOut () {
		// Closes the open confirmation dialog only when it is the YesPeiDui one. It then resets
		// the duel type to 1 when a PVP control exists and shows the info987 notice.
		if(AllManage.qrStatic.returnFunctionY=="YesPeiDui" && AllManage.qrStatic.myObj.active)AllManage.qrStatic.myObj.SetActiveRecursively(false);if(null!=AllManage.UICLStatic.pvpcl)AllManage.UICLStatic.pvpcl.SetDuelType(1);AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info987"));
	}

	public virtual void SetDuelType (int type) {
		if(null!=AllManage.UICLStatic.pvpcl)AllManage.UICLStatic.pvpcl.SetDuelType(type);
	}

	/// <summary>
	/// Opens every Gate in the scene with its normal opening and starts every DOT monster.
	/// </summary>
	public virtual void OpenDoor () {
		DoorWasOpen = true;
		Gate[] Gates = (Gate[])UnityEngine.Object.FindObjectsOfType(typeof(Gate));
		for(int n1=0;n1<(Gates).Length;n1++)
		Gates[n1].OpenGate();
		DOTMonsterControl[] DOTList = (DOTMonsterControl[])UnityEngine.Object.FindObjectsOfType(typeof(DOTMonsterControl));
		if(DOTList.Length>0){
		for(int n1=0;n1<(DOTList).Length;n1++)
		StartCoroutine(DOTList[n1].DotaStart());
		}
		// Only an online master client writes "OpenDoor"="1" into DungeonControl.staticRoomSP and
		// pushes it through SetMonsterStaticRoom, so the room state shows the door as open.
		if(PhotonNetwork.connected && PhotonNetwork.isMasterClient && !PhotonNetwork.offlineMode){
			DungeonControl.staticRoomSP["OpenDoor"]="1";
			AllManage.dungclStatic.SetMonsterStaticRoom();
		}
		AllManage.tsStatic.Show("tips085");	
	}

	/// <summary>
	/// Starts the PVP scene change with the server's string array and sets the Opendoor flag.
	/// </summary>
	public virtual void EnterOpen(string[] str){
		StartCoroutine (PVPGO(str));
		Opendoor = true;
	}

	/// <summary>
	/// Same as OpenDoor, but it opens the gates at once with OpenGateNow and sends no room state
	/// and no tip.
	/// </summary>
	public virtual void OpenDoorNow () {
		DoorWasOpen = true;
		int n1 = 0;
		Gate[] Gates = (Gate[])UnityEngine.Object.FindObjectsOfType(typeof(Gate));
		if(Gates.Length>0){
		for(n1=0;n1<(Gates).Length;n1++)
		Gates[n1].OpenGateNow();
		}
		DOTMonsterControl[] DOTList = (DOTMonsterControl[])UnityEngine.Object.FindObjectsOfType(typeof(DOTMonsterControl));
		if(DOTList.Length>0){
		for(n1=0;n1<(DOTList).Length;n1++)
		StartCoroutine(DOTList[n1].DotaStart());	
		}
	}

	public virtual void JiaRuYes () {
		// A battlefield ("8") reply goes through SendLegionInfo. Every other match type sends 1 to
		// accept or 2 to decline.
		if(pvpstr=="8")InRoom.GetInRoomInstantiate().SendLegionInfo(true); else InRoom.GetInRoomInstantiate().SendLegionPVPInfo(1);
	}

	public virtual void JiaRuNo () {
		if(pvpstr=="8")InRoom.GetInRoomInstantiate().SendLegionInfo(false); else InRoom.GetInRoomInstantiate().SendLegionPVPInfo(2);
	}

	/// <summary>
	/// Reads fields from str: 0 arena id, 1 and 2 the teams, 3 team info, 4 arena type, 5 head id,
	/// 6 battlefield type, 7 battlefield id, 10 instance id and 11 start time, so the array needs
	/// at least 12 entries.
	/// </summary>
	public virtual IEnumerator PVPGO(string[] str){
		DateTime myTime=default(System.DateTime);
		BattlefieldStarTime=str[11];
		myTime = System.DateTime.Parse(BattlefieldStarTime);
		// The door-open and end times are the start time plus a number of seconds from
		// CommonDefine, stored as strings. For example, if the open-door value parses to 30, the
		// door opens 30 seconds after the start time.
		BattlefieldOpenDoorTime = myTime.AddSeconds(UnityScript.Lang.UnityBuiltins.parseFloat(CommonDefine.BattlefieldOpenDoorTime)).ToString();
		BattlefieldEndTime = myTime.AddSeconds(UnityScript.Lang.UnityBuiltins.parseFloat(CommonDefine.PVP_END_TIME)).ToString();
		int i=0;
			ArenaID = str[0];
			Loading.loadstr = str[0];
			myTeam = str[1];
			otherTeam = str[2];
			myTeamInfo = str[3];
			arenaType = str[4];
			myTeamHeadID = str[5];
			ArenaControl.Battlefieldtype = string.Empty;
			BattlefieldID = str[7];
			BattlefieldinstanceID = str[10];
			// The last matching row wins. If no row matches, Battlefieldrows keeps whatever it
			// held before, and that row's map id is used for the level.
			foreach (YuanRow rows in InventoryControl.BattlefieldTable.Rows) {
				if (BattlefieldID == rows["id"].YuanColumnText) {
					Battlefieldrows = rows;
				}
			}
			Loading.Level = "Map"+Battlefieldrows["mapid"].YuanColumnText;
			switch (arenaType) {
			case "1":
				ArenaControl.areType=ArenaType.juedou;
				break;
			case "2":
				ArenaControl.areType=ArenaType.jingjichang;
				break;
			case "4":
				ArenaControl.areType=ArenaType.jingjichang;
				break;
			// Battlefield types "8" and "16" take the map kind from str[6]. Any value other than
			// "xuedi" or "chengqu" becomes "chengqu". Arena types not listed leave areType
			// unchanged.
			case "8":
				ArenaControl.Battlefieldtype = str[6];
				if(ArenaControl.Battlefieldtype=="xuedi"){
					
				}else if(ArenaControl.Battlefieldtype=="chengqu"){	
					
				}else{
					ArenaControl.Battlefieldtype = "chengqu";		
				}
				ArenaControl.areType=ArenaType.zhanchang;
				break;
			case "16":
				ArenaControl.Battlefieldtype = str[6];
				if(ArenaControl.Battlefieldtype=="xuedi"){
					
				}else if(ArenaControl.Battlefieldtype=="chengqu"){	
					
				}else{
					ArenaControl.Battlefieldtype = "chengqu";		
				}
				ArenaControl.areType=ArenaType.zhanchang;
				break;
			}
			((PlayerStatus)invcl.ps).PVPmyTeam=myTeam;
			// The return level is recorded only when leaving the main city, so after the match the
			// player goes back there.
			if(mapType==MapType.zhucheng)
			DungeonControl.ReLevel = Application.loadedLevelName;
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient ();
			alljoy.DontJump = true;
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient ();
			// The server is told which room is being left before PhotonNetwork.LeaveRoom runs
			// after one frame.
			InRoom.GetInRoomInstantiate().LeaveRoom (PhotonNetwork.room.name);
			yield return null;
			nowIsPVPGO=true;
			PhotonNetwork.LeaveRoom();
			InRoom.isMessageQueueRunning=false;
			StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// objs[0] is the full map string. Its first six characters are used as the level name, so it
	/// must be at least six characters long. The full string is kept in Loading.YaoQingStr, and
	/// objs[1] is converted to the invite id.
	/// </summary>
	public virtual IEnumerator YaoQingGO(object[] objs){
		string mapStr = (string)objs[0];
		InviteGoPVEID = Convert.ToInt32(objs[1]);
		Loading.Level=mapStr.Substring(0,6);
		Loading.YaoQingStr = mapStr;
		if(mapType==MapType.zhucheng)
		DungeonControl.ReLevel=Application.loadedLevelName;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient ();
		alljoy.DontJump = true;
		yield return null;
		alljoy.DontJump = true;
		yield return null;
		InRoom.isMessageQueueRunning=false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
		
	}

	/// <summary>
	/// Loading.Level is not set here, so it must already hold the battlefield map when this runs.
	/// Unlike PVPGO, it leaves the room at once, with no yield first.
	/// </summary>
	public virtual void PVPBattlefieldGo(){
		((PlayerStatus)invcl.ps).PVPmyTeam=myTeam;
		if(mapType==MapType.zhucheng)
		DungeonControl.ReLevel = Application.loadedLevelName;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient ();
		InRoom.isMessageQueueRunning=false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public virtual void PVPTeamJieSan () {
		InRoom.GetInRoomInstantiate().PVPTeamDissolve();
	}

}
