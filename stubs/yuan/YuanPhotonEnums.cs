// Replacement for the enums of the maker's yuan.YuanPhoton library shared by client and server.
// Only the members that the game names; numbering is the default where no caller shows a value
// (a sale is UseMoneyType 5 in BagItem.YesMaiChu and Friends in EquepmentItemInfo.YesMaiChu).
namespace yuan.YuanPhoton
{
	public enum PlayerBehaviorType { AddZhiXian, CacheCancelAttackStone, CacheEliteAttackStone, CaiJiPVPTask, CharacterBehaviorChange, DRINKPOITON, EnterString, GetItem, InventoryMaiBag, LoadMap200, NOW_OPENBOX_GET, Ride, SetTaskWays, SetText2, SkillEvent, SkillsBranch, Store, Task, UpdateYuanTableForServerTime, client_AI_Pause__stype_int__value_string, client_AI_Start__stype_int__value_string, copyinventory, copyinventoryshop, fuhuo, pointAction, syathEquipmentBreakdown, 抽卡, 类型16打孔道具戒指 }
	public enum UseMoneyType { BenefitsType, Blood, CanPianMap, CharacterOptions, EquepmentBuildCD, Friends = 5, FUBEN_YAOSHUI, FallGemReturnTown, Gold, NeedPVPtimes, Null, OPENBOX_GETMONEY, OpenPacks, PlayerJB, PlusXuePing, Quests, RmSaoDangCost, SaoDangCost, SaoDangTimesCost, SkillUpdateLevel, SkillXidian, SkillsBranch, UPGRADE_HPBOTTLE, YAOSHUI, YaoPingMonney, acc, baoshi, buyItemFromNpc, fuhuo10, fuhuo20, linghun, openCook, store1, store2, store3, store5, useCash, xSaiFeiErZi, xWeiKui, zhizhao, 打开挖宝厂的选项窗口30, 抽牌 }
	public enum BenefitsType { ActiveArenaInYewai, CloseCookboxTask, CloseExtractJem, CloseProduceTask, JingJi, JingJiChang1V1, JingJiChang2V2, KuaiSu, LianFuOffLine, LockElite, PVPSwitch, 其他坐骑开关 }
	public enum CostPowerType { CommonBlackPrison, CostPvp1Battle_isWin, Dungeon, HeroDungeon, JingYingLimit, KillNormalMonster, KillSabac, Normal, Raids, SaoDangPowerCost, pro1, pro2 }
	public enum GameScheduleType { firstClickGo, getFirstTask, xingGuid3dialog_argeeTask, xingGuid3dialog_argeeTask2, xingGuid3dialog_taskDown, xingGuidAndTalk, xingGuidAndTalk2 }
	public enum HonorType { AimCooking, ArenaWin, CookingLevelUp, KUANGGONG_KUANGZHANG_KUANGBA, YUYE_YUZHANG_YUBA }
	public enum ReturnCode { OK, NO }
	public enum TableType { Corps }
	public enum MessageType { Team }
	// The game only casts numbers to it ((RankingType)4): no member names are known.
	public enum RankingType { }
}
