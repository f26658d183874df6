using System;

/// <summary>
/// Numbers shared with the game server: the action codes of ServerRequest.syncAct (4 is the jump,
/// sent as a bare number), the auto-play and equipment-compare modes, the daily-activity ids and
/// server settings sent as strings.
/// </summary>
[Serializable]
public class CommonDefine
{
	public const int ACT_SetDirection = 5, ACT_Behit = 6, ACT_PlayEffect = 7, ACT_HitAnimation = 8, ACT_PlaySelfAudio = 9,
		ACT_ApplyBuff = 10, ACT_ApplyBuff_Down = 11, ACT_ApplyBuff_Ground = 12, ACT_ApplyBuff_JiTui = 13, ACT_PlayAnimat = 14,
		ACT_FontEffect = 15, ACT_BigBoom = 16, ACT_CallObjectSoul = 17, ACT_Callloop = 18, ACT_ChangeWeapon = 19,
		ACT_CrossAnimation = 20, ACT_CrossAnimation2 = 21, ACT_GetAnimation = 22, ACT_Huandon = 23, ACT_Mover = 24,
		ACT_ObjCloseAsType = 25, ACT_PlayAnimation = 26, ACT_PlayOnFight = 27, ACT_PlaySynAttr = 28, ACT_PlaySynMax = 29,
		ACT_PlaybuffEffect = 30, ACT_PlayerSpawn = 31, ACT_PlayrideAnimation = 32, ACT_PlayskillEffect = 33,
		ACT_RPCRemoveWeapon = 34, ACT_RPCShowWeaponFirst = 35, ACT_ReMoveSoul = 36, ACT_RideOff = 37, ACT_RideOn = 38,
		ACT_Showbody = 39, ACT_SoulPlayEffect = 40, ACT_SoulShoot = 41, ACT_SoulSkill = 42, ACT_SoulSyncAnimation = 43,
		ACT_SynMana = 44, ACT_SyyAnimation = 45, ACT_changelayer = 46, ACT_lookTouRPC = 47, ACT_rideClose = 48,
		ACT_roll = 49, ACT_skillContinue = 50, ACT_synAspeed = 51;

	public const int AutoNON = 0, AutoAttackSimple = 1, AutoTrusteeship = 2;
	public const int Force_NON = 0, Force_Higher = 1, Force_Lower = 2;
	public const int GoDungeon = 1, OpenTraining = 2, OpenStrengthen = 3, GoFishing = 4, OpenShadowFiend = 5, OpenStore = 6,
		OpenRecharge = 7, OpenAlchemy = 8, OpenSoul = 9, OpenActivities = 10, OpenPVPone = 11, GoCooking = 12, OpenBattle = 13;

	public const string PVP_ONE = "1";
	// Seconds from a battlefield's start to its gates opening and to its end.
	public const string BattlefieldOpenDoorTime = "60";
	public const string PVP_END_TIME = "900";
	public const string NPC_TaskExpID = "100";
	public const string ASK_NPC_TaskReputeValue = "1";
	public const string ASK_NPC_TaskPrestigeValue = "1";
}
