using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using GameServer;
using UnityEngine;
using yuan;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

/// <summary>
/// The game-server connection: every request is an operation code with its arguments, sent
/// through one peer to the address in PlayerPrefs "InAppServerIP"; the answers are applied during
/// Update (peer.Service) and handed to the handler of their operation.
/// </summary>
[Serializable]
public class InRoom : MonoBehaviour, IPhotonPeerListener
{
	[NonSerialized] public static bool isMessageQueueRunning = true;
	[NonSerialized] public static bool isUpdatePlayerLevel;
	[NonSerialized] private static InRoom instance;

	public PhotonPeer peer;
	public bool ServerConnected;
	// The connection was lost in play (not ended by this client).
	private bool lost;
	// Server clock minus local clock, set by the SendID answer.
	private TimeSpan timeOffset;
	private Dictionary<string, string> serverSwitch = new Dictionary<string, string>();
	private int serial;
	// Tables, ranks and money holders waiting for the answer of a request, by its serial.
	private Dictionary<int, object> waiting = new Dictionary<int, object>();

	public static InRoom GetInRoomInstantiate()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("InRoom");
			UnityEngine.Object.DontDestroyOnLoad(go);
			instance = (InRoom)go.AddComponent(typeof(InRoom));
		}
		return instance;
	}

	public virtual void Awake()
	{
		instance = this;
		peer = new PhotonPeer(this, ConnectionProtocol.Udp);
	}

	/// <summary>Connects to the server at "InAppServerIP"; ServerConnected turns true on the answer.</summary>
	public virtual void Connect()
	{
		if (peer.PeerState == PeerStateValue.Disconnected)
			peer.Connect(PlayerPrefs.GetString("InAppServerIP", "203.0.113.10:5055"), "DarkSword2");
	}

	public virtual void Update()
	{
		if (isMessageQueueRunning) peer.Service();
	}

	public virtual DateTime serverTime { get { return DateTime.Now + timeOffset; } }

	public virtual string GetServerSwitchString(BenefitsType type)
	{
		string v;
		return serverSwitch.TryGetValue(type.ToString(), out v) ? v : "0";
	}

	/// <summary>The one send: an operation code, its arguments and, for a waiting holder, a serial.</summary>
	public virtual void SendWaiting(Op op, object holder, params object[] args)
	{
		Dictionary<byte, object> p = new Dictionary<byte, object>();
		p[Key.Args] = args;
		if (holder != null)
		{
			p[Key.Serial] = ++serial;
			waiting[serial] = holder;
			if (holder is YuanTable) ((YuanTable)holder).IsUpdate = true;
			if (holder is YuanRank) ((YuanRank)holder).IsUpdate = true;
			if (holder is YuanBackInfo) ((YuanBackInfo)holder).isUpate = true;
		}
		if (peer.OpCustom((byte)op, p, true)) return;
		Debug.Log("InRoom: not connected, " + op + " not sent");
		// A waiting holder gets a failed answer, so that nothing waits for ever.
		if (holder != null)
		{
			waiting.Remove(serial);
			FillHolder(holder, new OperationResponse { OperationCode = (byte)op, ReturnCode = -1, DebugMessage = "not connected", Parameters = new Dictionary<byte, object>() });
		}
	}

	public virtual void Send(Op op, params object[] args) { SendWaiting(op, null, args); }

	public virtual void OnStatusChanged(StatusCode statusCode)
	{
		ServerConnected = statusCode == StatusCode.Connect;
		Debug.Log("InRoom: " + statusCode);
		// The connection lost in play: the game's reconnect prompt. Made again (OnConnectedToPhoton), the character is sent again.
		ReLian re = (ReLian)FindObjectOfType(typeof(ReLian));
		if ((statusCode == StatusCode.DisconnectByServer || statusCode == StatusCode.TimeoutDisconnect) && re) { lost = true; re.SetOffLineActiveAsBool(true); }
		if (!ServerConnected || !lost) return;
		lost = false;
		YuanRow row = InventoryControl.yt.Rows[0];
		SendID(row["PlayerID"].YuanColumnText, row["ProID"].YuanColumnText, row["PlayerName"].YuanColumnText, true, PlayerPrefs.GetString("Language", "CH"), SystemInfo.deviceUniqueIdentifier, 0, 0f, 0f, 0f);
	}

	/// <summary>PUN reached the server again (ReLian's reconnect): a game-server connection lost in play is made again.</summary>
	public virtual void OnConnectedToPhoton()
	{
		if (lost && !PhotonNetwork.offlineMode) Connect();
	}

	public virtual void DebugReturn(DebugLevel level, string message) { Debug.Log(message); }

	public virtual void OnOperationResponse(OperationResponse r)
	{
		// Saved-row changes come first, so that the handler reads the new values.
		ApplyRow(r[Key.Row] as Dictionary<string, string>);
		object holder = null;
		if (r[Key.Serial] != null && waiting.TryGetValue((int)r[Key.Serial], out holder)) waiting.Remove((int)r[Key.Serial]);
		FillHolder(holder, r);
		if (r.ReturnCode != 0)
		{
			Debug.Log("InRoom: " + (Op)r.OperationCode + " answered " + r.ReturnCode + " " + r.DebugMessage);
			// Not enough power: the panel offers the ways to get more.
			if (r.OperationCode == (byte)Op.CostPower && r.ReturnCode == 13 && AllManage.UICLStatic) AllManage.UICLStatic.ReturnTipsNoPower();
			return;
		}
		// An answer without arguments only acknowledges: its result came in an event or a holder.
		object[] a = r[Key.Args] as object[];
		if (a != null) Handle((Op)r.OperationCode, a);
	}

	public virtual void OnEvent(EventData e)
	{
		object[] a = e[Key.Args] as object[] ?? new object[0];
		if (e.Code == (byte)Op.AddToMap)
		{
			// Another player came into the area: its looks and stats, by its instance ID.
			GameObject other = ObjectAccessor.getAOIObject((int)a[0]);
			PlayerInfoInit info = other ? (PlayerInfoInit)other.GetComponent(typeof(PlayerInfoInit)) : null;
			if (info) info.StartCoroutine_Auto(info.SetBasisValue((object[])a[1]));
		}
		// Another player asks to trade (name, ID, kind of request), or refused this player's ask (name);
		// an accepted ask opens the trade as this side's own answer does.
		else if (e.Code == (byte)Op.TransactionRequest && a.Length == 3) AllManage.UICLStatic.getPlayerParameters(new TransactionParameters { playerName = (string)a[0], playerID = (string)a[1], requstType = (string)a[2] });
		else if (e.Code == (byte)Op.TransactionRequest && a.Length == 1) AllManage.UICLStatic.beijujue((string)a[0]);
		else Handle((Op)e.Code, a);
	}

	public static void ApplyRow(Dictionary<string, string> row)
	{
		if (row == null || InventoryControl.yt == null || InventoryControl.yt.Rows.Count == 0) return;
		foreach (KeyValuePair<string, string> kv in row)
			InventoryControl.yt.Rows[0][kv.Key].YuanColumnText = kv.Value;
	}

	public static void FillHolder(object holder, OperationResponse r)
	{
		YuanTable t = holder as YuanTable;
		if (t != null)
		{
			// A save is answered without a table: the client's rows stay as they are.
			YuanTable from = r[Key.Table] as YuanTable;
			if (from != null)
			{
				t.Clear();
				foreach (YuanRow row in from.Rows) t.Add(row);
			}
			t.IsUpdate = false;
		}
		YuanRank rank = holder as YuanRank;
		if (rank != null)
		{
			object[] a = r[Key.Args] as object[];
			if (a != null && a.Length > 0) rank.myRank = (int)a[0];
			rank.IsUpdate = false;
		}
		YuanBackInfo back = holder as YuanBackInfo;
		if (back != null)
		{
			back.opereationResponse = r;
			back.isUpate = false;
		}
	}

	/// <summary>A handler that fails is logged; the answers queued behind it are still handled.</summary>
	public virtual void Handle(Op op, object[] a)
	{
		try { Dispatch(op, a); }
		catch (Exception e) { Debug.LogError("InRoom: handler of " + op + ": " + e); }
	}

	/// <summary>Hands an answer or a server event to the game's handler of its operation.</summary>
	public virtual void Dispatch(Op op, object[] a)
	{
		UIControl ui = AllManage.UICLStatic;
		switch (op)
		{
		case Op.SendID:
			PlayerUtil.myID = (int)a[0];
			timeOffset = (DateTime)a[1] - DateTime.Now;
			serverSwitch = (Dictionary<string, string>)a[2];
			BtnGameManager.dicClientParms = (Dictionary<string, int>)a[3];
			MainMenuManage.isSetID = true;
			break;
		case Op.BindDevice:
			SongSelect ss = (SongSelect)UnityEngine.Object.FindObjectOfType(typeof(SongSelect));
			if (ss) ss.StartCoroutine_Auto(ss.BangDingOK());
			break;
		case Op.UseMoney: ui.ReturnUseMoney((UseMoneyType)a[0]); break;
		case Op.ShowMoney: ui.ReturnUseTips(a); break;
		case Op.CostPower: ui.ReturnCostPower((CostPowerType)a[0]); break;
		case Op.ShowPower: ui.ReturnTipsPower(a); break;
		case Op.EquepmentBuild: ui.ReturnEquepmentBuild((bool)a[0]); if ((bool)a[0]) ui.BuildSuccessful(); break;
		case Op.EquepmentHole:
		case Op.EquepmentMosaic: ui.ReturnEquepmentHole(); break;
		case Op.EquepmentProduce: ui.ReturnEquepmentProdece(); break;
		case Op.EquipmentResolve:
		case Op.EquipmentResolveAll: ui.ReturnEquipmentResolve((bool)a[0]); break;
		case Op.EquipmentSellAll: ui.ReturnSellAll(); break;
		case Op.BuyStore: ui.returnGetStoreList3((string[])a[0]); break;
		case Op.GetRandomItem: ui.retrunGetStoreList9((string[])a[0]); break;
		// Store type 0 is the random store, whose items fill the slots from 12 on.
		case Op.GetStoreList: if ((int)a[0] == 0) ui.retrunGetStoreList9((string[])a[1]); else ui.returnGetStoreList3((string[])a[1]); break;
		case Op.GetBuyInfor: ui.ReturnPayGameRole(a); break;
		case Op.UseItem: AllManage.InvclStatic.returnUseItemAsID((string)a[0]); break;
		case Op.TaskAccepted: ui.StartCoroutine_Auto(ui.returnAddNewTask((string)a[0])); break;
		case Op.TaskGiveUp: ui.returnTaskGiveUpAsID((string)a[0]); break;
		case Op.TaskAddNums: ui.returnTaskAddNumsAsID((string)a[0]); break;
		case Op.TaskComplete: ui.returnTaskComplet((string)a[0]); ui.retrunReturnAddExperienceF((int)a[1]); break;
		case Op.ActivityPVPAdd: ui.StartCoroutine_Auto(ui.returnAddActivitiesTask((string)a[0])); break;
		case Op.Training:
		case Op.QuickTraining:
		case Op.ShowTrainingInfo: ui.ReturnTraining((int[])a[0]); break;
		case Op.TrainingSave: ui.ReturnTrainingSave(); break;
		// A trade this side accepted: the panel opens with the asker (TP) and the trade's ID.
		case Op.TransactionRequest: ui.StartCoroutine_Auto(ui.ShowJiaoYi((string)a[1])); break;
		case Op.DoneCard: ui.retrunDoneCard(a); break;
		case Op.OpenCard: ui.retrunOpenCard((string)a[0]); break;
		case Op.DoneCardPVP:
			// The battlefield maps (Map4xx) show the battlefield cards, the duel maps the duel cards.
			if (Application.loadedLevelName.StartsWith("Map4")) AllManage.areCLStatic.returnZhanChangCard((string[])a[0]);
			else ui.retrunPVPCard(a);
			break;
		case Op.PVPisFall: ui.ReturnPVPisFall((int)a[0]); break;
		// In a queue or out of it: the duel's and the battlefield's show it on the PvP panel.
		case Op.PVPTeamCreate: if (a[0] == null) ui.SetDuelType(2); break;
		case Op.PVPCancel:
		case Op.PVPTeamDissolve: ui.SetDuelType(1); ui.PVPTeamJieSanDone(); break;
		case Op.LegionPVPAddQueue: if (ui.pvpcl) ui.pvpcl.SetBattlefieldType(2); break;
		case Op.LegionOneRemove: if (ui.pvpcl) ui.pvpcl.SetBattlefieldType(1); break;
		// A match: its code asks the player to confirm; once both sides go, PVPGO's values take them in.
		// A temp team made for "map,difficulty": its maker leads it, a joiner is a member; leaving ends it.
		case Op.TempTeamAdd: if ((bool)a[1]) ui.TempTeamNewPlayerAdd((string)a[0]); else ui.AddTempTeamTeamPlayerYes(); break;
		// The temp team's head went in: this member is asked to follow (its map instance, "map,difficulty").
		case Op.TempTeamHeadGoMap: ui.AddTempTeamYesDo(a); break;
		case Op.RemoveTempTeam: ui.TempTeamHeadRemove(); break;
		case Op.TempTeamPlayerRemove: ui.TempTeamPlayerRemove(); break;
		// The team as it now is: its members, head and ID (none once this player is out of it).
		case Op.GetMyTeams: ui.ShowTeam((YuanTable)a[0]); if ((string)a[1] != "") { ui.ShowTeamID((string)a[2]); ui.ShowTeamHeadID((string)a[1]); } break;
		// The team's head came into a map: this member is asked to follow (map and difficulty, instance).
		case Op.TeamHeadIn: ui.DuiYuanGoFB(a); break;
		case Op.LegionPVPInfo: if (a[0] is string[]) ui.EnterOpen((string[])a[0]); else ui.WanChengPeiDui((string)a[0]); break;
		case Op.JoinActivity: ui.SetActivityBossHPMax((int)a[2]); ui.StartCoroutine_Auto(ui.ReturnActivityJoinSuccess(a)); break;
		case Op.ActivityHitBoss: ui.ReturnActivityBoosHP((int)a[0]); break;
		// The battlefield's tally (scores, flags, players) as asked; at its end, sent to all, with the winning team.
		case Op.BattlefieldInfo: if (a.Length > 6) ui.ReturnShowPVPWin(a); else ui.RetrunShowPVPInfo(a); break;
		case Op.BattlefieldScore: ui.ReturnBattlefieldScoreInfo(a); break;
		case Op.BattlefieldHitBoss: ui.ReturnPVPBossHP((int[])a[0]); break;
		case Op.AddTili: ui.CharBarTextPower((int)a[0]); break;
		// The paid entry (3) goes into the chosen dungeon; a sweep's answer runs the sweep.
		case Op.HuntingMap:
			if ((int)a[0] == 3) AllManage.mtwStatic.nowTSI.StartCoroutine_Auto(AllManage.mtwStatic.nowTSI.RealGoLevelLeft());
			else if (AllManage.mtwStatic) AllManage.mtwStatic.returnNowSaoDang();
			break;
		// The team's head takes the team on to the dungeon's next map.
		case Op.IsTeamHead: ui.TeamHeadNextLoad(); break;
		// A tower floor cleared: its experience, then the next floor's monsters where there is one.
		// The tower's entry: its floor and difficulty.
		case Op.TrappedTower: ui.StartCoroutine_Auto(ui.TrappedtowerLoadLevel((int[])a[0])); break;
		case Op.TowerFloorFinish: ui.retrunReturnAddExperienceF((int)a[0]); if (a.Length > 1) ui.StartCoroutine_Auto(ui.TrappedtowerCallMonsterAsNum((int)a[1])); break;
		// Experience the server added to the row (a kill's), and a level it gained: the level and its Exp.
		case Op.AddExperience: ui.retrunReturnAddExperienceF((int)a[0]); break;
		case Op.UpDateLevel: isUpdatePlayerLevel = true; ui.retrunReturnUpDateLevelF((string[])a[0]); break;
		case Op.SyncAct: AllResources.ar.ResponseSyncAct(a); break;
		// A team chat message: shown beside its sender in the team list.
		case Op.SendMessage: ui.SelectPlayerSendMessage((string)a[0], (string)a[1]); break;
		case Op.AddToMap:
			AllResources.ar.SetPlayerInstanceID((int)a[0]);
			if (ui) ui.saveMapInstanceID((int)a[1]); // the channel now joined (SelectChannel compares it)
			break;
		case Op.SetCurHP:
		case Op.ResetHp: AllResources.ar.AllResSynHealth((int)a[0]); break;
		// A knockback's landing point and buff.
		case Op.ForceMove: AllResources.ar.ReciveJitui(a); break;
		case Op.ChangeMapState: ui.SetmapState((int)a[0]); break;
		case Op.UseSkill:
			GameObject go = AllResources.ar.FindGameObjectByInstanceID((int)a[4]);
			if (go) go.SendMessage((int)a[1] >= 100 ? "ResponsePunch" : "ResponseSkill", a, SendMessageOptions.DontRequireReceiver);
			break;
		default: MonsterServerRequest.Dispatch(op, a); break;
		}
	}

	// ---- what the game asks: each builds its arguments and sends ----
	public virtual void SendID(string playerID, string proID, string playerName, bool reconnect, string language, string deviceID, int mapID, float x, float y, float z) { Send(Op.SendID, playerID, proID, playerName, reconnect, language, deviceID, mapID, x, y, z); }
	public virtual void BindDevice(string userID, string deviceID) { Send(Op.BindDevice, userID, deviceID); }
	public virtual void SetSetPlayerBehavior(PlayerBehaviorType type, string value) { Send(Op.SetPlayerBehavior, type.ToString(), value); }
	public virtual void SetPhotonMasterClient() { Send(Op.SetMasterClient); }
	public virtual void UpdateYuanTable(string dataBase, YuanTable table, string deviceID) { SendWaiting(Op.UpdateYuanTable, table, dataBase, table.TableName, Copy(table), deviceID); }
	public virtual void UseMoney(UseMoneyType type, int num1, int num2, string itemID) { Send(Op.UseMoney, type, num1, num2, itemID); }
	public virtual void ShowALLMoney(UseMoneyType type, int num1, int num2, string itemID) { Send(Op.ShowMoney, type, num1, num2, itemID); }
	public virtual void Coststrength(CostPowerType type, int num1, int num2, string itemID) { Send(Op.CostPower, type, num1, num2, itemID); }
	public virtual void Showstrength(CostPowerType type, int num1, int num2, string itemID) { Send(Op.ShowPower, type, num1, num2, itemID); }
	public virtual void ClientMoney(string money, string blood, YuanBackInfo back) { SendWaiting(Op.ClientMoney, back, money, blood); }
	public virtual void SetHonor(HonorType type, int value) { Send(Op.SetHonor, type.ToString(), value); }
	public virtual void PlayerInMap(string level) { Send(Op.PlayerInMap, level); }
	public virtual void InGameRoom(string room) { Send(Op.InGameRoom, room); }
	public virtual void ClearLookPlayer() { Send(Op.ClearLookPlayer); }
	public virtual void LeaveRoom(string room) { Send(Op.LeaveRoom, room); }
	public virtual void EquepmentBuild(string invID, int index, int useBloodStone, int gold, int blood, bool pay) { Send(Op.EquepmentBuild, invID, index, useBloodStone, gold, blood, pay); }
	public virtual void EquepmentHole(string invID, int index, int hole) { Send(Op.EquepmentHole, invID, index, hole); }
	public virtual void EquepmentMosaic(string invID, int index, int holeID, string stoneID, int gold, int blood) { Send(Op.EquepmentMosaic, invID, index, holeID, stoneID, gold, blood); }
	public virtual void EquepmentProduce(string itemID, int gold, int blood) { Send(Op.EquepmentProduce, itemID, gold, blood); }
	public virtual void EquipmentResolve(string invID, bool useBlood) { Send(Op.EquipmentResolve, invID, useBlood); }
	public virtual void EquipmentResolveAll(int[] qualities, bool useBlood) { Send(Op.EquipmentResolveAll, qualities, useBlood); }
	public virtual void EquipmentSellAll(int[] qualities) { Send(Op.EquipmentSellAll, qualities); }
	public virtual void BuyStoreClient(object storeType, int index, int gold, int blood, int level, string itemID) { Send(Op.BuyStore, Convert.ToInt32(storeType), index, gold, blood, level, itemID); }
	public virtual void GetRandomItem(int index, int level, int gold, int blood) { Send(Op.GetRandomItem, index, level, gold, blood); }
	public virtual void GetBuyInfor(string page) { Send(Op.GetBuyInfor, page); }
	public virtual void GetStoreList(int storeType) { Send(Op.GetStoreList, storeType); }
	public virtual void UseItem(string itemID) { Send(Op.UseItem, itemID); }
	public virtual void TaskAcceptedAsID(object id) { Send(Op.TaskAccepted, id.ToString()); }
	public virtual void TaskGiveUpAsID(object id) { Send(Op.TaskGiveUp, id.ToString()); }
	public virtual void TaskAddNumsAsID(object id) { Send(Op.TaskAddNums, id.ToString()); }
	public virtual void TaskComplete(object id) { Send(Op.TaskComplete, id.ToString()); }
	public virtual void AddExperienceF(int exp, int monsterLevel, int grade, int players) { Send(Op.AddExperience, exp, monsterLevel, grade, players); }
	public virtual void Training(object id, int gold, int blood) { Send(Op.Training, id.ToString(), gold, blood); }
	public virtual void QuickTraining() { Send(Op.QuickTraining); }
	public virtual void TrainingSave(int keep) { Send(Op.TrainingSave, keep); }
	public virtual void ShowTrainingInfo() { Send(Op.ShowTrainingInfo); }
	public virtual void DoneCard(int timesDead, int timesXuePing, int level, int fenTime, string evaluation, int players, int mapLevel, string ranItem, int gold, int blood, float enemyClear, string mapID) { Send(Op.DoneCard, timesDead, timesXuePing, level, fenTime, evaluation, players, mapLevel, ranItem, gold, blood, enemyClear, mapID); }
	public virtual void OpenCard() { Send(Op.OpenCard); }
	public virtual void DoneCardPVP(int type, short map) { Send(Op.DoneCardPVP, type, (int)map); }
	public virtual void getHuntingMap(int mapLevel, object mapID, object nandu, int type) { Send(Op.HuntingMap, mapLevel, mapID.ToString(), nandu.ToString(), type); }
	public virtual void JoinActivity(string activityID) { Send(Op.JoinActivity, activityID); }
	public virtual void ActivityHitBoss(object damage) { Send(Op.ActivityHitBoss, Convert.ToInt32(damage)); }
	public virtual void ActivityPVPAdd(string id) { Send(Op.ActivityPVPAdd, id); }
	public virtual void ActivityPVPRemove() { Send(Op.ActivityPVPRemove); }
	public virtual void DefenceBattleStart(object maxHealth) { Send(Op.DefenceBattleStart, Convert.ToInt32(maxHealth)); }
	public virtual void BallApplyDamage(object damage) { Send(Op.BallApplyDamage, Convert.ToInt32(damage)); }
	public virtual void SendMessage(string[] itemIDs, MessageType type, object text, string playerName) { Send(Op.SendMessage, itemIDs, type.ToString(), text.ToString(), playerName); }
	public virtual void GetTableForID(string id, TableType type, YuanTable table) { SendWaiting(Op.GetTable, table, id, type.ToString()); }
	public virtual void GetMyTeams(YuanTable table, string dataBase, string tableName) { SendWaiting(Op.GetMyTeams, table, dataBase, tableName); }
	public virtual void GetRankOne(RankingType type, string playerID, YuanRank rank) { SendWaiting(Op.GetRankOne, rank, type.ToString(), playerID); }
	public virtual void addtili() { Send(Op.AddTili); }
	public virtual void PVPTeamCreate(string corpsID, int size) { Send(Op.PVPTeamCreate, corpsID, size); }
	// The duel's queue (PVPControl.DuelButton): no corps at all.
	public virtual void PVPTeamCreate(string size) { Send(Op.PVPTeamCreate, null, int.Parse(size)); }
	public virtual void PVPTeamDissolve() { Send(Op.PVPTeamDissolve); }
	public virtual void PVPCancel(string battlefieldID) { Send(Op.PVPCancel, battlefieldID); }
	public virtual void PVPisFall(int type) { Send(Op.PVPisFall, type); }
	public virtual void PVP1Fruit(string playerID, bool win) { Send(Op.PVP1Fruit, playerID, win); }
	public virtual void PVP1InviteRemove() { Send(Op.PVP1InviteRemove); }
	public virtual void SendLegionPVPInfo(int answer) { Send(Op.LegionPVPInfo, answer); }
	public virtual void SendLegionInfo(bool yes) { Send(Op.LegionInfo, yes); }
	public virtual void LegionOneRemove() { Send(Op.LegionOneRemove); }
	public virtual void LegionRemove(string playerID) { Send(Op.LegionRemove, playerID); }
	public virtual void LegionPVPAddQueue() { Send(Op.LegionPVPAddQueue); }
	public virtual void BattlefieldInfo() { Send(Op.BattlefieldInfo); }
	public virtual void BattlefieldExit() { Send(Op.BattlefieldExit); }
	public virtual void BattlefieldKill() { Send(Op.BattlefieldKill); }
	public virtual void BattlefieldDie() { Send(Op.BattlefieldDie); }
	public virtual void BattlefieldGetFlag(object flagID) { Send(Op.BattlefieldGetFlag, flagID.ToString()); }
	public virtual void BattlefieldHitBoss(object team, object damage) { Send(Op.BattlefieldHitBoss, team.ToString(), Convert.ToInt32(damage)); }
	public virtual void TeamRemove(string playerID) { Send(Op.TeamRemove, playerID); }
	public virtual void TeamPlayerUp(string playerID) { Send(Op.TeamPlayerUp, playerID); }
	public virtual void TeamDissolve() { Send(Op.TeamDissolve); }
	public virtual void TeamHeadIn(string mapName) { Send(Op.TeamHeadIn, mapName); }
	public virtual void IsTeamHead() { Send(Op.IsTeamHead); }
	public virtual void SendTeamTeamInfo(bool yes) { Send(Op.TeamTeamInfo, yes); }
	public virtual void RemoveTempTeam() { Send(Op.RemoveTempTeam); }
	public virtual void TempTeamPlayerRemove() { Send(Op.TempTeamPlayerRemove); }
	public virtual void TempTeamHeadGoMap(int mapInstanceID) { Send(Op.TempTeamHeadGoMap, mapInstanceID); }
	public virtual void MonsterHateList(object monsterID, int playerID, int hatred) { Send(Op.MonsterHate, Convert.ToInt32(monsterID), playerID, hatred); }
	public virtual void RemoveMosterHate(object monsterID, int playerID) { Send(Op.MonsterHate, Convert.ToInt32(monsterID), playerID, -1); }
	public virtual void ClearMonsterHate(object monsterID) { Send(Op.MonsterHate, Convert.ToInt32(monsterID), 0, -1); }
	public virtual void CZPGetOutOf() { Send(Op.CZPGetOutOf); }
	public virtual void GetTempTeam(string listName, YuanTable table) { SendWaiting(Op.GetTempTeam, table, listName); }
	public virtual void TempTeamAdd(string listName) { Send(Op.TempTeamAdd, listName); }
	public virtual void TrappedTower() { Send(Op.TrappedTower); }
	public virtual void LegionOneAdd(string place) { Send(Op.LegionOneAdd, place); }
	public virtual void GetLegionOneList(YuanTable table) { SendWaiting(Op.GetLegionOneList, table); }
	public virtual void SendTransactionRequest(ReturnCode code, string requestType, string playerID, string dataBase, string tableName) { Send(Op.TransactionRequest, code.ToString(), requestType, playerID, dataBase, tableName); }

	/// <summary>A copy of a table's rows, so that the server keeps its own rows.</summary>
	public static YuanTable Copy(YuanTable table)
	{
		YuanTable t = new YuanTable(table.TableName, table.Key);
		foreach (YuanRow row in table.Rows) t.Add(row.CopyTo());
		return t;
	}
}
