// Stand-in for the game server's protocol: the operation codes and parameter keys that the game's
// client (InRoom, YuanUnityPhoton, ServerRequest, MonsterServerRequest) and the server share.
namespace GameServer
{
	/// <summary>One code per operation. Requests carry Key.Args (object[]) and Key.Serial.</summary>
	public enum Op : byte
	{
		Login = 1, Tables, SendID, BindDevice, SetPlayerBehavior, SetMasterClient, UpdateYuanTable,
		UseMoney, ShowMoney, CostPower, ShowPower, ClientMoney, SetHonor, PlayerInMap, InGameRoom,
		ClearLookPlayer, LeaveRoom, EquepmentBuild, EquepmentHole, EquepmentMosaic, EquepmentProduce,
		EquipmentResolve, EquipmentResolveAll, EquipmentSellAll, BuyStore, GetRandomItem, GetBuyInfor,
		UseItem, TaskAccepted, TaskGiveUp, TaskAddNums, TaskComplete, Training, QuickTraining,
		TrainingSave, ShowTrainingInfo, DoneCard, OpenCard, DoneCardPVP, HuntingMap, JoinActivity,
		ActivityHitBoss, ActivityPVPAdd, ActivityPVPRemove, DefenceBattleStart, BallApplyDamage,
		SendMessage, GetTable, GetMyTeams, GetRankOne, AddTili, PVPTeamCreate, PVPTeamDissolve,
		PVPCancel, PVPisFall, PVP1Fruit, PVP1InviteRemove, LegionPVPInfo, LegionInfo, LegionOneRemove,
		LegionRemove, LegionPVPAddQueue, BattlefieldInfo, BattlefieldExit, BattlefieldKill,
		BattlefieldDie, BattlefieldGetFlag, BattlefieldHitBoss, TeamRemove, TeamPlayerUp, TeamDissolve,
		TeamHeadIn, IsTeamHead, TeamTeamInfo, RemoveTempTeam, TempTeamPlayerRemove, TempTeamHeadGoMap,
		MonsterHate, CZPGetOutOf, TempTeamAdd, GetTempTeam, TransactionRequest, BattlefieldScore, LegionOneAdd, GetLegionOneList,
		// ServerRequest / MonsterServerRequest
		SyncAct, AddToMap, UseSkill, Move, ForceMove, SetCurHP, ResetHp, AcceptDuel, CanAddToInsMap,
		ChangeMapState, TowerFloorFinish, TowerFailed, ActivityExit, DefenceFinish,
		MonsterSpawnArea, MonsterDecision, MonsterDamaged, MonsterBuff, MonsterRemove, SummonSkull,
		Boss2Die,
		// The store's list of items, by store type (InventoryControl.QieHuanStore).
		GetStoreList,
		// The field duel: asked of a player in the map (by instance ID), then its end, told to each side.
		DuelInvite, DuelWin, DuelLose,
		// Experience: the character's own (PlayerStatus.AddExperienceF), and a level gained, told after the answer that gained it.
		AddExperience, UpDateLevel,
		// The trapped tower's entry, asked from its panel (TrapTower): its first floor and difficulty, for UIControl.TrappedtowerLoadLevel.
		TrappedTower,
	}

	/// <summary>Parameter keys of requests, answers and events.</summary>
	public static class Key
	{
		public const byte Args = 0, Serial = 1, Row = 2, Table = 3, Sender = 4;
	}
}
