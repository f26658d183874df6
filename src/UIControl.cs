/*
 * Per-scene HUD controller for the player's main UI. Awake reads the fourth character of the
 * loaded level name to set the static mapType, then moves or hides buttons to match and registers
 * this instance in AllManage. Result, death and arena panels are built lazily from Resources
 * prefabs. A member joins a team dungeon in two steps: DuiYuanGoFB parses the invite into private
 * fields and opens a confirm dialog, then DuiYuanGenYes reads those fields to set Loading's
 * statics, leave the Photon room and load "Loading 1". Static fields hold team, battlefield and
 * map state that outlives one scene's UIControl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using yuan.YuanPhoton;
using yuan.YuanMemoryDB;
using yuan;

[Serializable]
public partial class UIControl : Song
{
	[NonSerialized]
	public static MapType mapType = MapType.zhucheng;

	[NonSerialized]
	public static string teamHeadMapName = string.Empty;

	[NonSerialized]
	public static string myTeam = string.Empty;

	public int nowmapInstanceID = -1;

	[NonSerialized]
	public static int mapInstanceID;

	public MapType LookMapType;

	public bool zhucheng = false;

	public MainTaskWork MainTW;

	public string PlayerName = string.Empty;

	public string PlayerTitle = string.Empty;

	public Color useColor;

	public GameObjectSwich GameObjSwih;

	public UIToggle CKBoxLiaoTian;

	public bool showDeadYield = false;

	public GameObject PreJingji;

	private GameObject ObjJingji;

	public Transform ParentJingji;

	public GameObject PreDead;

	private GameObject ObjDead;

	public Transform ParentDead;

	public Transform ButtonShowPVP;

	public GameObject PreWin;

	private GameObject ObjWin;

	public Transform ParentWin;

	public Transform buttonAutoPlay;

	public Transform buttonAutoPlay1;

	public UILabel LabelCangZheng;

	public UILabel ProfessionLabel;

	public Collider ObjDontControl;

	[NonSerialized]
	public static bool isLoadScene = false;

	public Camera UICam;

	[NonSerialized]
	public static Camera UICamStatic;

	public GameObject ActionCube;

	public bool boolFullBag = false;

	public GameObject ObjState;

	public GameObject ObjMagic;

	public GameObject ObjSkillBox;

	public BoxCollider ObjSkillBoxC;

	public AudioSource WinSource;

	private string strGoFB;

	private string strGoND;

	[NonSerialized]
	public static int mTeamMapInsId = 0;

	private int usemTeamMapInsId;

	private string activityID = string.Empty;

	public int useMoney;

	public int useBlood;

	public int useExp;

	private PlayerStatus ps;

	[NonSerialized]
	public static string[] taskLeixingStrs;

	public YuanTable teamyt = new YuanTable("PlayerTeam", "PlayerID");

	public YuanTable teamyt1 = new YuanTable("PlayerTeamssss", "PlayerID");

	public Transform ButtonTopRight;

	public GameObject ButtonYaoQing;

	private TMonsterControl tmcl;

	public Transform TransKuaiJie;

	public Transform ButtonTiaoGuo;

	public ButtonsActive[] buttonsActive;

	public ButtonsActive[] buttonsGroundActive;

	[NonSerialized]
	public static int oldLevel;

	[NonSerialized]
	public static string[] oldTsk;

	public GameObject lookShouZhuButtonAll;

	public GameObject lookShouZhuGroundButtonAll;

	public GameObject[] ButtonsShowZhu;

	public GameObject[] ButtonsGroundShowZhu;

	public int startButtonTime = 0;

	public BenefitsType[] ButtonsTypeShowZhu;

	public BenefitsType[] ButtonsTypeAllGroundShowZhu;

	public bool[] BoolButtonWasOpen;

	public ButtonsZhuControl buttonsZC;

	[NonSerialized]
	public static bool Opendoor;

	public GameObject TeamGround;

	public bool TuoLi;

	public YuanTimeSpan st;

	public Transform StartPoint;

	public UISprite SpriteOutOfCD;

	public string StrTim;

	public int hours = 0;

	public int minutes = 0;

	public int seconds = 0;

	public bool isZhao;

	public bool isInTeam = false;

	public string MyTeamHeadID;

	public UISprite SpriteMyTeamHeadID;

	public GameObject TeamAllObj;

	public GameObject[] TeamHeadObj;

	public string OnSelectTeamPlayerID;

	public GameObject[] UITeam;

	private int ptime = 0;

	private bool ServerConnected = false;

	public UISprite SpriteXunLianGuang;

	public float ttime = 0f;

	public UILabel LabelTMHealth;

	public float tmTime;

	public int xuepingcdTimes = 3;

	private int DoorTime = 0;

	private float TGTime = 0f;

	public float PCDTime = 3f;

	public float CDtime = 3f;

	public UIFilledSprite SpriteYaoCD;

	public UIXuePingControl UpXuePing;

	public UISprite SpriteYaoShui;

	public InventoryControl invcl;

	public UISprite SpriteXuePing;

	public UILabel LabelXuePing;

	public DungeonControl dungcl;

	public bool ISbool = false;

	public int useBloodXue = 1;

	private int costGold = 0;

	public float ctime = 0f;

	public bool isTaskGroundBack = false;

	public TweenPosition TweenTaskGround1;

	public TweenPosition TweenTaskGround2;

	public GameObject GroundLiaoTian;

	public UIPanel LiaoTian;

	public GameObject yuanInputCtrl;

	public GameObject ScroBvCtrl;

	public Transform TransBag;

	public Transform TransInvInfo;

	public Transform TransXunLian;

	public bool isXunLian = false;

	public UIPanel xunPanel;

	public WaKControl wkcl;

	public ButtonsZhuControl ButtonZhuCL;

	public Transform[] TransWenhao;

	private bool bb = true;

	public UISprite SpritePlayer;

	public UISprite SpritePlayerTIao;

	public UISprite SpritePlayerTIao1;

	public UISprite SpritePlayerAttack;

	public UILabel[] LabelJiNeng;

	public string[] JiNengText1;

	public string[] JiNengText2;

	public string[] JiNengText3;

	public TweenPosition TweenTask;

	public UILabel LabeltaskNPC;

	public UILabel Labeltasktitle;

	public UILabel LabeltaskPlayer;

	public TaskNowControl TaskNCL;

	public UISprite SpriteNPC;

	public UILabel LabelButtonStep;

	public MainTask DoingTask;

	public GameObject ShowFindWayButton;

	private bool NextTaskKuangOn = false;

	public TaskNpcItem[] NPCtaskItem;

	public Transform[] NPCGroup;

	private MainPersonStatus MainPlayerS;

	public bool canOpenNPCTaskGO = false;

	public string NowNPCID;

	public npcAI nowNPC;

	public NPCControl npcl;

	public UILabel LabelNPCTalk;

	public GameObject parentTaskInfo;

	public GameObject ButtonNextStep;

	public GameObject rewardObj;

	public GameObject ButtonGo;

	public UILabel LabelNPCTalk1;

	public string[] NpcTypeName;

	public UILabel LableNPCName;

	public UILabel LableNPCTitleName;

	public UILabel LabelNPCTouXiangName;

	public NPCFunctions nowNPCType;

	public GameObject NPCFunctionsButton;

	public RefreshOnePVPList refOnePvp;

	public Transform ButtonJingJi;

	public Transform ButtonZhanChang;

	public GameObject OnePvpList;

	public GameObject Battlefield1;

	public GameObject Battlefield2;

	public BtnGameManager BtnGM;

	public GameObject Ylist1;

	public GameObject Ylist2;

	private string pvpstr;

	public PVPControl pvpcl;

	public bool DoorWasOpen = false;

	[NonSerialized]
	public static string otherTeam = null;

	[NonSerialized]
	public static string myTeamInfo = null;    //玩家队伍信息

	[NonSerialized]
	public static String myTeamHeadID;

	[NonSerialized]
	public static string arenaType;

	[NonSerialized]
	public static YuanRow Battlefieldrows;

	[NonSerialized]
	public static string BattlefieldID = string.Empty;

	[NonSerialized]
	public static string BattlefieldOpenDoorTime = string.Empty;

	[NonSerialized]
	public static string BattlefieldEndTime = string.Empty;

	[NonSerialized]
	public static string BattlefieldinstanceID = string.Empty;

	[NonSerialized]
	public static string BattlefieldStarTime = string.Empty;

	[NonSerialized]
	public static string ArenaID = string.Empty;

	/// <summary>
	/// Reset to false in every Awake.
	/// </summary>
	[NonSerialized]
	public static bool nowIsPVPGO = false;

	[NonSerialized]
	public static YuanTable ytFuben = new YuanTable("ytFuben", "PlayerID");

	[NonSerialized]
	public static YuanTable ytPVP = new YuanTable("ytFuben", "PlayerID");

	[NonSerialized]
	public static int GuildLevel = -1;

	[NonSerialized]
	public static int InviteGoPVEID;

	public GameObject ObjStoreButton1;

	public GameObject ObjStoreButton2;

	public GameObject ObjStoreButton3;

	public GameObject ObjStoreButton4;

	public Transform[] TransStores;

	public Transform TransMiddle;

	public float[] PosStores;

	public bool isStore = false;

	public int isStoreInt = 0;

	public Transform transEquep;

	private TaskinfoParent useTaskInfo;

	public Transform infoParent;

	public TaskInfoList TinfoList;

	public GameObject ObjBuyStore;

	public Transform ObjBuyStorePar;

	public bool isShow = true;

	public int isNum = 0;

	public int yieldTimes = 0;

	public TweenPosition mainTween;

	public bool isGo = false;

	public GameObject Objshulan;

	public GameObject Objdiban;

	public Transform ButtonZhu;

	public UIPanel ButtonZhuP;

	public Transform ButtonJineng;

	public Transform buttonJinengParent;

	public UIPanel buttonJinengP;

	public bool boolisBag = false;

	public float mTime = 0f;

	public Transform TransMainUI;

	public GameObject objMainUI;

	public bool MainUIOn = false;

	public UIPanel NPCPanel1;

	public UIPanel NPCPanel2;

	public ParticleSystem ObjBackGroundPar;

	public TransactionParameters TP;

	public ButtonForwardInfo BFI;

	public BtnGameManagerBack BtnGameManaB;

	public string TagetName;

	public string TagetID;

	public string TagetPro;

	public TransactionControl TransactionC;

	public TweenPosition tween;

	[NonSerialized]
	public static bool isYtFuben = false;

	private string FStr = ";";

	private string[] useFstrs;

	[NonSerialized]
	public static bool PVP321 = false;

	public YuanTable ytGuild = new YuanTable("ytGuildxxx", "id");

	public bool boolNoWait = false;

	public TeamItem tmItem;

	public TeamItem[] tmItemArray;

	public Transform tmParent;

	public UIGrid tmGID;


	public String[] usetmID;


	public Transform TransTeamParentSay;

	public PlayerStatus[] scenePS;

	private int teamTimesUp;

	public Transform TransTeamMessageUp;

	public UILabel LabelTeamUp;

	public UISprite SpriteTeamUp;

	private int teamTimesDown;

	public Transform TransTeamMessageDown;

	public UILabel LabelTeamDown;

	public UISprite SpriteTeamDown;

	private InventoryItem tipsInv;

	public bool contShowCategoryTips = true;

	public TweenPosition[] TweenDaoHang;

	public UISprite[] ButtonDaoHang;

	public GameObject bagAllParent;

	public GameObject[] ParentYuan;

	public GameObject[] PreYuan;

	public string[] PreYuanStr;

	public Transform AllParent;

	public GameObject TeamObj;

	public Transform[] TransformButtonPart;

	public Transform[] TransPlayerInfo;

	public UISprite[] SpritePlayerInfo;

	public Transform[] TransPlayerDetails;

	public UISprite SpritePlayerDetailsButton;

	private bool boolPlayerInfoDetails = false;

	public GameObject infoPlayerObj;

	private bool boolinfoPlayerObj = false;

	public Transform[] TransPlayerRide;

	public UISprite SpritePlayerRideButton;

	private bool boolPlayerInfoRide = false;

	private float bTime = 0f;

	public Transform OtherShowDuelParent1;

	public Transform OtherShowDuelParent2;

	public Transform OtherShowDuelParent3;

	public GameObject OtherObjPVP;

	public bool boolShowPVPInfo = false;

	public Dictionary<string, string> DicPvpInfo;

	private BattlefieldCityItem ActivityBoos;

	public PassiveSkill PSkill;

	public ActiveSkill ASkill;

	public SkillItem[] STitem;

	public SkillItem skim1;

	public SkillItem skim2;

	public SkillItem skim3;

	public SkillItem skim4;

	public GameObject secObj;

	public bool isWayAddTask = false;

	public string StrID;

	private npcAI[] nowNPCs;

	public GameObject buttonNpcTalk;

	public UISprite npcTalkShan;

	public bool isOpenNpcTalk = false;

	public Transform joystick;

	public GameObject charB;

	[NonSerialized]
	public static Dictionary<string, string> dicGetResult1;

	[NonSerialized]
	public static Dictionary<string, string> dicGetResult2;

	[NonSerialized]
	public static Dictionary<string, string> dicGetResult3;

	[NonSerialized]
	public static Dictionary<string, string> dicGetResult4;

	public string[] TDPurchaseName;

	private GameObject objSection;

	public Transform parentSection;

	public GameObject BtnJumpNext;
	
	public TalkControl talkControl;

	[NonSerialized]
	public static bool isPGetOutOf = false;

	public GameObject Bottom;	//副本挑战时，隐藏底部UI

	public GameObject TextThree;

	public GameObject TextTwo;

	public GameObject TextOne;

	public GameObject TextZero;

	public GameObject objStone;

	[NonSerialized]
	public static bool boolTeamHeadYes;

	public bool isTempHead = false;

	[NonSerialized]
	public static int tempTeammapInstensID;

	[NonSerialized]
	public static string tempTeamPlayerGoMapID = string.Empty;

	[NonSerialized]
	public static string TeamHeadYesOKmapid = string.Empty;

	[NonSerialized]
	public static int nowSelectChannel;

	[NonSerialized]
	public static int towerNum;

	public MonsterSpawn[] MonsterSp;

	[NonSerialized]
	public static int ActivityBossHPMax;

	public UIPanel StorageSpr;

	public int nowmapState = 0;

	/// <summary>
	/// Runs as each scene's UI loads. Order matters: the statics and AllManage links are set before
	/// the map type is worked out, and the map type must be known before ActionCube is removed.
	/// </summary>
	public override void Awake()
	{
		// Makes sure the MonsterHandler singleton exists before anything else in the scene uses
		// it.
		MonsterHandler.GetInstance();
		nowIsPVPGO = false;
		UICamStatic = UICam;
		// Only the first Awake in the process adds tili, because the static flag stays set after
		// that.
		if (!isLoadScene)
		{
			InRoom.GetInRoomInstantiate().addtili();
			isLoadScene = true;
		}
		// Registers this instance as the global UI controller and hands its GameObject to the
		// back-button manager.
		AllManage.UICLStatic = this;
		AllManage.btnGMBStatic.UICL = gameObject;
		DungeonControl.DungeonJiSha = 0;
		// Fourth character of the level name picks the category, e.g. "Map200" gives "2" and lands
		// in the fuben branch. A name shorter than four characters makes Substring throw.
		string text = Application.loadedLevelName.Substring(3, 1);
		// Default layout: the benefit buttons shown at y 0 and the invite button parked off-screen
		// at x -3000. The branches below change this per map type.
		Vector3 localPosition = lookShouZhuButtonAll.transform.localPosition;
		localPosition.y = 0f;
		lookShouZhuButtonAll.transform.localPosition = localPosition;
		localPosition = ButtonYaoQing.transform.localPosition;
		localPosition.x = -3000f;
		ButtonYaoQing.transform.localPosition = localPosition;
		Vector3 position;
		// Panels made by an earlier MakePre* call on this instance are destroyed; the bool cast
		// tests whether the Unity object is still alive.
		if ((bool)ObjJingji)
		{
			UnityEngine.Object.Destroy(ObjJingji);
		}
		if ((bool)ObjDead)
		{
			UnityEngine.Object.Destroy(ObjDead);
		}
		if ((bool)ObjWin)
		{
			UnityEngine.Object.Destroy(ObjWin);
		}
		// A "1" scene is the zhucheng map: team info, the Loading retry count and the fuben flag
		// are reset.
		if (text == "1")
		{
			isYtFuben = false;
			myTeamInfo = string.Empty;
			Loading.AgainTimes = 0;
			mapType = MapType.zhucheng;
		}
		else if (text == "3" || text == "4")
		{
			// Arena scenes ("3" or "4") hide the bottom bar, benefit buttons and auto-play button
			// by moving them far off-screen. They also raise the potion cooldown from 3 to 60 and
			// move the PVP button into view.
			localPosition = Bottom.transform.localPosition;
			localPosition.y = 5000f;
			Bottom.transform.localPosition = localPosition;
			xuepingcdTimes = 60;
			CDtime = 60f;
			localPosition = lookShouZhuButtonAll.transform.localPosition;
			localPosition.y = 3000f;
			lookShouZhuButtonAll.transform.localPosition = localPosition;
			position = buttonAutoPlay.position;
			position.y = 3000f;
			buttonAutoPlay.position = position;
			localPosition = ButtonShowPVP.localPosition;
			localPosition.y = -29.91943f;
			ButtonShowPVP.localPosition = localPosition;
			mapType = MapType.jingjichang;
			// A PVP start flagged before the load begins once the arena scene is up.
			if (PVP321)
			{
				StartCoroutine_Auto(YesStartPVP());
			}
		}
		else if ((text == "7" || text == "8") && Application.loadedLevelName != "Map721")
		{
			// Field scenes ("7" or "8", Map721 excluded) hide the same widgets and clear the team
			// info.
			localPosition = Bottom.transform.localPosition;
			localPosition.y = 5000f;
			Bottom.transform.localPosition = localPosition;
			localPosition = lookShouZhuButtonAll.transform.localPosition;
			localPosition.y = 3000f;
			lookShouZhuButtonAll.transform.localPosition = localPosition;
			position = buttonAutoPlay.position;
			position.y = 3000f;
			buttonAutoPlay.position = position;
			myTeamInfo = string.Empty;
			mapType = MapType.yewai;
		}
		else
		{
			// Every other scene counts as fuben: the bottom bar and auto-play are hidden, and the
			// second auto-play button is shown at y 0.
			localPosition = Bottom.transform.localPosition;
			localPosition.y = 5000f;
			Bottom.transform.localPosition = localPosition;
			localPosition = lookShouZhuButtonAll.transform.localPosition;
			localPosition.y = 3000f;
			lookShouZhuButtonAll.transform.localPosition = localPosition;
			position = buttonAutoPlay.position;
			position.y = 3000f;
			buttonAutoPlay.position = position;
			localPosition = buttonAutoPlay1.localPosition;
			localPosition.y = 0f;
			buttonAutoPlay1.localPosition = localPosition;
			mapType = MapType.fuben;
			localPosition = ButtonYaoQing.transform.localPosition;
			// The invite button is shown only if invites are allowed, the scene is not Map200 and
			// place "511" has been reached. Otherwise it stays at x -3000.
			if (PlayerInfo.canInviteGoPVE && Application.loadedLevelName != "Map200" && AllManage.AllMge.IsGetPlace("511"))
			{
				localPosition.x = 0f;
			}
			else
			{
				localPosition.x = -3000f;
			}
			ButtonYaoQing.transform.localPosition = localPosition;
		}
		// Map721 is kept out of the field branch by the condition above, so it gets the fuben
		// layout here, with the same invite-button rule.
		if (Application.loadedLevelName == "Map721")
		{
			localPosition = Bottom.transform.localPosition;
			localPosition.y = 5000f;
			Bottom.transform.localPosition = localPosition;
			localPosition = lookShouZhuButtonAll.transform.localPosition;
			localPosition.y = 3000f;
			lookShouZhuButtonAll.transform.localPosition = localPosition;
			position = buttonAutoPlay.position;
			position.y = 3000f;
			buttonAutoPlay.position = position;
			localPosition = buttonAutoPlay1.localPosition;
			localPosition.y = 0f;
			buttonAutoPlay1.localPosition = localPosition;
			mapType = MapType.fuben;
			localPosition = ButtonYaoQing.transform.localPosition;
			if (PlayerInfo.canInviteGoPVE && Application.loadedLevelName != "Map200" && AllManage.AllMge.IsGetPlace("511"))
			{
				localPosition.x = 0f;
			}
			else
			{
				localPosition.x = -3000f;
			}
			ButtonYaoQing.transform.localPosition = localPosition;
		}
		// ActionCube is kept only in the zhucheng map.
		if (mapType != MapType.zhucheng)
		{
			UnityEngine.Object.Destroy(ActionCube.gameObject);
		}
		// Copies the static map type into a per-instance field.
		LookMapType = mapType;
		showWenHao(true);
		// These two maps show and enable the skill box, whatever their category.
		if (Application.loadedLevelName == "Map811" || Application.loadedLevelName == "Map812")
		{
			ObjSkillBox.SetActive(true);
			ObjSkillBoxC.enabled = true;
		}
	}

	/// <summary>
	/// Plays the win sound on every call, but the win panel is only built the first time. After
	/// that PreWin is no longer null, so later calls leave the panel alone.
	/// </summary>
	public virtual void MakePreWin()
	{
		WinSource.enabled = true;
		WinSource.Play();
		if (PreWin == null)
		{
			// Loaded from Resources by name and parented under ParentWin at local position (1,1,1)
			// with unit scale.
			PreWin = (GameObject)Resources.Load("Anchor - Win", typeof(GameObject));
			ObjWin = (GameObject)UnityEngine.Object.Instantiate(PreWin);
			ObjWin.transform.parent = ParentWin;
			ObjWin.transform.localPosition = Vector3.one;
			ObjWin.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Builds the death panel once per instance; the loaded prefab in PreDead blocks a second
	/// instantiation. Awake destroys the panel on the next scene start.
	/// </summary>
	public virtual void MakePreDead()
	{
		if (PreDead == null)
		{
			PreDead = (GameObject)Resources.Load("Anchor - Dead", typeof(GameObject));
			ObjDead = (GameObject)UnityEngine.Object.Instantiate(PreDead);
			ObjDead.transform.parent = ParentDead;
			ObjDead.transform.localPosition = Vector3.one;
		}
	}

	public virtual void MakePreArena()
	{
		// Same guard: one arena panel per UIControl instance. Its Awake takes the death panel,
		// which the arena's end closes: that panel is made first.
		if (PreJingji == null)
		{
			MakePreDead();
			PreJingji = (GameObject)Resources.Load("Anchor - Arena", typeof(GameObject));
			ObjJingji = (GameObject)UnityEngine.Object.Instantiate(PreJingji);
			ObjJingji.transform.parent = ParentJingji;
			ObjJingji.transform.localPosition = Vector3.one;
		}
	}

	/// <summary>
	/// Moves the team head to their stored map if its fourth character is not 1, 3, 4 or 7, e.g.
	/// "Map512" gives "5" and TeamHeadIn is called. An empty name does nothing.
	/// </summary>
	public virtual void DuiZHangGoFB()
	{
		if (!(teamHeadMapName == string.Empty))
		{
			string text = teamHeadMapName.Substring(3, 1);
			if (text != "1" && text != "3" && text != "4" && text != "7")
			{
				InRoom.GetInRoomInstantiate().TeamHeadIn(teamHeadMapName);
			}
			// Cleared in either case, so each stored map name is used at most once.
			teamHeadMapName = string.Empty;
		}
	}

	/// <summary>
	/// objs[0] is the invite string (coerced to string if needed) and objs[1] is the boxed map
	/// instance id. A string of three characters or fewer is ignored.
	/// </summary>
	public virtual void DuiYuanGoFB(object[] objs)
	{
		string text = string.Empty;
		object obj = objs[0];
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		text = (string)obj;
		// Strings longer than three characters must hold at least seven, since characters 0–5 and
		// 6 are cut out below.
		if (text.Length > 3)
		{
			usemTeamMapInsId = RuntimeServices.UnboxInt32(objs[1]);
			strGoFB = text.Substring(0, 6);
			strGoND = text.Substring(6, 1);
			if (text.Length > 7)
			{
				activityID = text.Substring(7);
			}
			else
			{
				activityID = string.Empty;
			}
			int num = 0;
			// Characters 3–4 pick the naming table, e.g. "Map7213" gives 72, so GetMapName1 gets
			// 21 from characters 4–5. "Map1523" gives 15 < 70, so GetMapName gets 15 and the
			// difficulty is "3".
			num = UnityBuiltins.parseInt(text.Substring(3, 2));
			if (num < 70)
			{
				// The dialog gets this GameObject and the names DuiYuanGenYes and DuiYuanGenNo for
				// the two answers, and its text is a localized prefix plus the map name.
				AllManage.qrStatic.ShowQueRen1(base.gameObject, "DuiYuanGenYes", "DuiYuanGenNo", RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info607"), MainTW.taskMapCont.GetMapName(num)));
			}
			else
			{
				AllManage.qrStatic.ShowQueRen1(base.gameObject, "DuiYuanGenYes", "DuiYuanGenNo", RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info607"), MainTW.taskMapCont.GetMapName1(UnityBuiltins.parseInt(text.Substring(4, 2)))));
			}
		}
	}

	/// <summary>
	/// Accept path of the confirm dialog; it uses the fields DuiYuanGoFB filled, so that method has
	/// to run first.
	/// </summary>
	public virtual IEnumerator DuiYuanGenYes()
	{
		if (activityID != string.Empty)
		{
			InRoom.GetInRoomInstantiate().JoinActivity(activityID);
		}
		else
		{
			// Loading's statics tell the loading scene which level and difficulty to open.
			mTeamMapInsId = usemTeamMapInsId;
			Loading.Level = strGoFB;
			Loading.nandu = strGoND;
			DungeonControl.NowMapLevel = UnityBuiltins.parseInt(strGoND);
			// Leaving from the zhucheng map records it as the return level.
			if (mapType == MapType.zhucheng)
			{
				DungeonControl.ReLevel = Application.loadedLevelName;
			}
			// alljoy.DontJump is set, and set again after a frame, before the room is left. Then
			// the Photon message queue is paused while "Loading 1" loads.
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
			alljoy.DontJump = true;
			yield return null;
			alljoy.DontJump = true;
			yield return null;
			PhotonNetwork.LeaveRoom();
			InRoom.isMessageQueueRunning = false;
			StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		}
	}

	//创建副本队长及队员进副本操作
	public virtual IEnumerator CZGoLinShiFuBen(object[] objs)
	{
		string map = null;
		int nandu = 0;
		int instensid = 0;
		int team = RuntimeServices.UnboxInt32(objs[0]);
		object obj = objs[1];
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		map = (string)obj;
		nandu = RuntimeServices.UnboxInt32(objs[2]);
		instensid = RuntimeServices.UnboxInt32(objs[3]);
		mTeamMapInsId = instensid;
		// Team 12 and map "152" give TeamID "12fuben" and Level "Map152".
		Loading.TeamID = RuntimeServices.op_Addition((object)team, "fuben");
		Loading.Level = RuntimeServices.op_Addition("Map", map);
		Loading.nandu = nandu.ToString();
		DungeonControl.NowMapLevel = nandu;
		if (mapType == MapType.zhucheng)
		{
			DungeonControl.ReLevel = Application.loadedLevelName;
		}
		// Here the message queue is paused before the room is left, one frame after DontJump is
		// set.
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		alljoy.DontJump = true;
		yield return null;
		InRoom.isMessageQueueRunning = false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// Decline path of the confirm dialog. It only does anything inside a fuben whose NowMapLevel
	/// is 5: the player is then sent back to ReLevel.
	/// </summary>
	public virtual IEnumerator DuiYuanGenNo()
	{
		if (mapType == MapType.fuben && DungeonControl.NowMapLevel == 5)
		{
			Loading.Level = DungeonControl.ReLevel;
			// Before leaving, the player's PVP invite, PVP team, team list and temp team are
			// cleared.
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
			InRoom.GetInRoomInstantiate().PVP1InviteRemove();
			InRoom.GetInRoomInstantiate().PVPTeamDissolve();
			AllManage.UICLStatic.RemoveAllTeam();
			if (mapType == MapType.jingjichang)
			{
				InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
				InRoom.GetInRoomInstantiate().ActivityPVPRemove();
			}
			InRoom.GetInRoomInstantiate().RemoveTempTeam();
			alljoy.DontJump = true;
			yield return null;
			PhotonNetwork.LeaveRoom();
			if (mapType == MapType.jingjichang)
			{
				InRoom.GetInRoomInstantiate().BattlefieldExit();
			}
			InRoom.isMessageQueueRunning = false;
			StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		}
	}

	/// <summary>
	/// In an arena scene, opens the jingjichang or zhanchang panel by ArenaControl.areType and
	/// turns on the card object. Any other arena type does nothing. Outside the arena the show20
	/// coroutine runs instead.
	/// </summary>
	public virtual void ButtonsPVP()
	{
		if (mapType == MapType.jingjichang)
		{
			if (ArenaControl.areType == ArenaType.jingjichang)
			{
				AllManage.UIALLPCStatic.show13();
				AllManage.areCLStatic.cardCLobj.SetActiveRecursively(true);
			}
			else if (ArenaControl.areType == ArenaType.zhanchang)
			{
				AllManage.UIALLPCStatic.show14();
				AllManage.areCLStatic.cardCLobj.SetActiveRecursively(true);
			}
		}
		else
		{
			StartCoroutine_Auto(AllManage.UIALLPCStatic.show20());
		}
	}

	/// <summary>
	/// Charges for a benefit. The player status is cached from the main character on the first
	/// call, so one must exist then.
	/// </summary>
	public virtual void Cost()
	{
		if (ps == null && (bool)PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		}
		AllManage.AllMge.UseNewMoney(UseMoneyType.BenefitsType, useMoney, useBlood, string.Empty, base.gameObject, string.Empty);
		// Integer division sets the serving-money change: useBlood 25 gives -2, and any useBlood
		// below 10 gives 0.
		StartCoroutine_Auto(ps.AddServingMoney(-1 * (useBlood / 10)));
		// VIP level is re-read once both charges are made.
		invcl.ReadVIPLevel();
	}
}
