/*
 * Holds the player's inventory, equipment strings, static data tables and many UI references, and
 * handles scene entry and the Map200 detour. Awake registers this instance in AllManage. On Map200
 * it copies the first row of the static player table into a private table, overwrites level,
 * equipment and skill columns by profession, and swaps that table into the static yt while keeping
 * the real one. RetrunYT reverses the swap, leaves the Photon room and loads the loading scene, so
 * it depends on Awake having run on Map200 first. Start launches the map-entry coroutine and then
 * polls each frame until Map200 times out or the player info reports ID 0.
 */
using System;
using System.Collections;

using UnityEngine;

using UnityScript.Lang;
using Boo.Lang.Runtime;

using yuan;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

[Serializable]
public partial class InventoryControl : Song {

	// Player inventory
	public InventoryItem[] bagInventorys;
	public int[] equepmentIDs;

	// Player Id on server
	public string PlayerId;

	// Solution or medical kit
	public int maxSolutionNum;
	public int maxXuePingNum;

	// User vip level
	public int vipLevel;

	// Main task update
	public MainTaskWork mtw;

	public InventoryItem[] inv;

	// A player's profession class
	[NonSerialized]
	public static ProfessionType PlayerProfession;

	// Player status
	[NonSerialized]
	public static PlayerStatus Plys;

	// Display users' classification
	public UILabel ProfessionLabel;

	public YuanUnityPhoton yuanPhoton;

	// UIControl is class that control UI Panels
	public UIControl UICL;

	[NonSerialized]
	public static bool www = true;
	[NonSerialized]
	public static YuanTable yt = new YuanTable("PlayerInfo", "PlayerID");
	[NonSerialized]
	public static bool ytLoad;

	// Separator string ";"
	private string Fstr = ";";

	// Player's backpack with different branches
	public string Inventory1;
	public string Inventory2;
	public string Inventory3;
	public string Inventory4;

	// User equipments
	public string EquipItemStr;
	public string DaoJuItemStr;
	public string RideItemStr;

	// Player information
	[NonSerialized]
	public static string PlayerSelect;

	// Player ID
	[NonSerialized]
	public static string PlayerID;

	public GameObject btnsd;

	// Server address and server application
	public string ServerAddress;
	public string ServerApplication;

	[NonSerialized]
	public static int xingdongzhi;

	// Vip information
	public int VipYaoPing;
	public int VipYaoPingLevel;
	public string VipInventoryUpdate;
	public int VipMaxPower;

	[NonSerialized]
	public static YuanTable VIpTable = new YuanTable("nnn", "PlayerID");

	// Daoju String
	public string[] DaojuStr;
	[NonSerialized]
	public static int PlayerInventoryNum;
	[NonSerialized]
	public static int PlayerBankInventoryNum;
	public string SpeakComplete;
	public string[] useSpeakComplete;

	[NonSerialized]
	public static YuanTable BattlefieldTable = new YuanTable("BattlefieldTableID","id");
	[NonSerialized]
	public static YuanTable GameItem = new YuanTable("GameItem1","id");
	[NonSerialized]
	public static YuanTable TablePacks = new YuanTable("Packs","id");
	[NonSerialized]
	public static YuanTable Blueprint = new YuanTable("Blueprint1","id");
	[NonSerialized]
	public static YuanTable PlayerTitle = new YuanTable("PlayerTitle1","id");
	[NonSerialized]
	public static YuanTable TaskItem = new YuanTable("TaskItem1","id");
	[NonSerialized]
	public static YuanTable PlayerPet = new YuanTable("PlayerPet1","id");
	[NonSerialized]
	public static String timeShangXian = String.Empty;
	[NonSerialized]
	public static String timePowerShangXian = String.Empty;

	// VIP card information
	public int TimeGOWCard;
	public int TimeDoubleCard;

	// Fishing, Mining, Cooking and Make exp
	public int expFishing;
	public int expMining;
	public int expCooking;
	public int expMake;

	// Displaying user VIP and Hp settings
	public UILabel LabelVIP;
	public UILabel LabelHP;

	/// <summary>
	/// Receives the edited copy of the player row in Awake on Map200 and then becomes the static
	/// yt.
	/// </summary>
	private YuanTable useYT = new YuanTable("usePlayerInfo", "PlayerID");
	/// <summary>
	/// Set only in Awake on Map200, to the table yt held before the swap; RetrunYT writes this
	/// value back into yt as it stands.
	/// </summary>
	private YuanTable useYT2;

	public bool sendACT_PlaySynAttr = true;
	/// <summary>
	/// Filled in Awake with 14 values from Random.Range(1,6), which for ints gives 1 to 5 because
	/// the upper bound is exclusive.
	/// </summary>
	private int[] addint;
	private string FStr = ";";
	public string EquipItemSoul;
	public GameObject btnBattleSelect;
	public string[] yanseLevel;
	public InventoryItem[] soulEqueps;
	private string JStr = "#";
	private string QStr = "@";
	public RealSoul rs = new RealSoul();
	public Transform peson;
	public InventoryItem soulPetInv;
	public bool UpdatePetbool;
	public string EquepPetStr;
	public UISprite SpriteShan;
	public string[] StrPlayerProfession;
	[NonSerialized]
	public static bool shangxian;
	private int ShangXianValue;
	public HangUp hongU;
	public UISprite[] ButtonsBag;
	public UILabel FuFishLabel;
	public UILabel FuMiningLabel;
	public UILabel FuCookingLabel;
	public UILabel FuMakeLabel;
	private string Dstr = ",";
	public string[] UseDaojuIDs;
	public UIGrid DaojuGrid;
	public GameObject DaojuPre;
	public GameObject[] ObjArray;
	public EquepmentItemInfo EquepInfo;
	public PlayerDead plyDead;
	private string useItemAttr = String.Empty;
	private string str;
	public UILabel LabelBlood;
	public UILabel LabelGold;
	public UILabel LabelBlood1;
	public UILabel LabelGold1;
	public UILabel LabelBlood2;
	public UILabel LabelGold2;
	public UILabel LabelTime;
	private string st1;
	private string st2;
	private string st3;
	public int intMaster;
	public int Ltime;
	private TimeSpan timeSpawn;
	public Transform buttonShowSkill;
	private InventoryItem usePrivateInv;
	public int Atime;
	public bool isGOWCard;
	public BagItem[] EquipIt;
	public SlotType[] useEquipType;
	public InventoryItem[] Equeipitems;
	private int intShua;
	public int useGoldShua;
	public UISlicedSprite[] SpriteQieHuanBag;
	public Transform[] TransQieHuanBag;
	public UIPanel PanelDaoJu;
	public Transform TransQieHuanParentEquep;
	public bool isCangku;
	public bool isShangdian;
	public Transform buttonsBagCangKu;
	public UISprite SpriteCangku;
	public UISprite SpriteShangdian;
	public UILabel LabelCangku;
	public UISlicedSprite[] SpriteQieHuanEquep;
	public Transform[] TransQieHuanEquep;
	public rendercamerapic randCam;
	public GameObject invinfoOBj;
	public UILabel[] LabelEquepShuXing;
	public bool isUpdatePhoton = true;
	public int OpenBagMoney;
	public int BagID = 1;
	public UISprite[] bagButtons;
	public UISprite[] SelectBagGuangs;
	public string[] useInvID;
	public bool showCanEquepThisItem;
	public BagItem showCanEquepThisItemEqu;
	public BagItem showCanEquepThisItembag;
	public InventoryItem showCanEquepThisItemInv;
	public GameObject eqInfoObj;
	public UnityScript.Lang.Array ArrayCanEquep = new UnityScript.Lang.Array();
	public SlotType[] useZhuangBeiType;
	private MainPersonStatus mainPS;
	public BagItem[] BagIt;
	private string yuseInventoryBagID;
	private bool DontUpdate;
	public ThirdPersonWeapon TPWeapon;
	public SkillItem[] skillit;
	public PersonEquipment[] NewPes;
	public PersonEquipment[] PES;
	public PlayerStatus ps;
	public UISprite SpriteWeapon;
	public UISprite SpriteWeapon1;
	public SoulControl soucl;
	public int[] EquipStatus;
	public float[] attrXiuZheng;
	public float[] itemXiuZheng;
	public PersonEquipment usePes;
	private float EquipBei;
	public Transform bagParent;
	public UILabel LabelExp;
	public UILabel LabelHp;
	public UILabel LabelMana;
	public UILabel LabelAtk;
	public UILabel LabelAtkM;
	public UILabel LabelBaoJi;
	public UILabel LabelJingZhun;
	public UILabel LabelHuJia;
	public UILabel LabelFangYu;
	public UILabel LabelShanBi;
	public UILabel LabelFangYuMo;
	public UILabel LabelPianXie;
	public UILabel LabelNaiLi;
	public UILabel LabelLiLiang;
	public UILabel LabelMinJie;
	public UILabel LabelZhiLi;
	public UILabel LabelZhuanZhu;
	public UILabel LabelCombat;
	public UIFilledSprite BarExp;
	public UILabel PlayerInfoRightOtherLabelHuJia;
	public UILabel PlayerInfoRightOtherLabelFangYuMo;
	public UILabel PlayerInfoRightOtherLabelAtk;
	public UILabel PlayerInfoRightOtherLabelAtkM;
	public UILabel PlayerInfoRightOtherLabelLevel;
	public UILabel PlayerInfoRightOtherLabelhp;
	public UILabel PlayerInfoRightOtherLabelnv;
	public UILabel PlayerInfoRightOtherLabelName;
	public UILabel PlayerInfoRightOtherLabelVIP;
	public UILabel PlayerInfoRightOtherLabelHealthP;
	public UILabel PlayerInfoRightOtherLabelPrestige;
	public UILabel PlayerInfoRightOtherLabelPVPPoint;
	public UILabel OtherLabelConquest;
	public UILabel OtherLabelHero;
	public int ComBatLabel;
	private float Pfloat1;
	private float Pfloat2;
	private float Pfloat3;
	private float Pfloat4;
	public UIFilledSprite fsHP;
	public UIFilledSprite fsNU;
	public UILabel LabelExpNew1;
	public UILabel LabelExpNew2;
	public UIFilledSprite fsEXP1;
	public UIFilledSprite fsEXP2;
	public UILabel SeOtherLabelHp;
	public UILabel SeOtherLabelMana;
	public UILabel SeOtherLabelAtk;
	public UILabel SeOtherLabelAtkM;
	public UILabel SeOtherLabelBaoJi;
	public UILabel SeOtherLabelJingZhun;
	public UILabel SeOtherLabelHuJia;
	public UILabel SeOtherLabelFangYu;
	public UILabel SeOtherLabelShanBi;
	public UILabel SeOtherLabelFangYuMo;
	public UILabel SeOtherLabelPianXie;
	public UILabel SeOtherLabelNaiLi;
	public UILabel SeOtherLabelLiLiang;
	public UILabel SeOtherLabelMinJie;
	public UILabel SeOtherLabelZhiLi;
	public UILabel SeOtherLabelZhuanZhu;
	public UILabel PlayerInfoOtherLabelHp;
	public UILabel PlayerInfoOtherLabelMana;
	public UILabel PlayerInfoOtherLabelAtk;
	public UILabel PlayerInfoOtherLabelAtkM;
	public UILabel PlayerInfoOtherLabelBaoJi;
	public UILabel PlayerInfoOtherLabelJingZhun;
	public UILabel PlayerInfoOtherLabelHuJia;
	public UILabel PlayerInfoOtherLabelFangYu;
	public UILabel PlayerInfoOtherLabelShanBi;
	public UILabel PlayerInfoOtherLabelFangYuMo;
	public UILabel PlayerInfoOtherLabelPianXie;
	public UILabel PlayerInfoOtherLabelNaiLi;
	public UILabel PlayerInfoOtherLabelLiLiang;
	public UILabel PlayerInfoOtherLabelMinJie;
	public UILabel PlayerInfoOtherLabelZhiLi;
	public UILabel PlayerInfoOtherLabelCombat;
	public UILabel PlayerInfoOtherLabelZhuanZhu;
	public UILabel OtherLabelHp;
	public UILabel OtherLabelMana;
	public UILabel OtherLabelAtk;
	public UILabel OtherLabelAtkM;
	public UILabel OtherLabelBaoJi;
	public UILabel OtherLabelJingZhun;
	public UILabel OtherLabelHuJia;
	public UILabel OtherLabelFangYu;
	public UILabel OtherLabelShanBi;
	public UILabel OtherLabelFangYuMo;
	public UILabel OtherLabelPianXie;
	public UILabel OtherLabelNaiLi;
	public UILabel OtherLabelLiLiang;
	public UILabel OtherLabelMinJie;
	public UILabel OtherLabelZhiLi;
	public UILabel OtherLabelZhuanZhu;
	public OpenBox opBox;
	public string[] UseRideIDs;
	public UIGrid RideGrid;
	public GameObject RidePre;
	public GameObject[] ObjRideArray;
	public ItemRide NowRideItem;
	public Transform ParentRideDown;
	public UISprite NowRideItemIcon;
	public UILabel NowRideItemName;
	public UILabel NowRideItemInfo;
	public UISprite NowRideItemBianKuang;
	public UISprite SpriteRideButton;
	public UISprite SpriteRideButton1;
	public GameObject SpriteRideButtonPar;
	private InventoryItem pInv;
	private InventoryItem[] invStacking;
	private InventoryItem useInvSoul;
	private YuanTable useYT1 = new YuanTable("usePlayerInfo11", "PlayerID");
	private YuanTable useYTTwo = new YuanTable("usePlayerInfo22", "PlayerID");
	private YuanTable useYT3 = new YuanTable("usePlayerInfo33", "PlayerID");
	public string[] Equeps;
	private string UitemID;
	private UISprite UitemIcon;
	private UISprite UitemBox;
	private UILabel UlblNum;

	/// <summary>
	/// Runs before Start and performs the Map200 table swap, so yt already points at the edited
	/// table when the map-entry coroutine starts.
	/// </summary>
	public override void Awake()
	{
		// A flag raised by SkipTraining just before the reload is cleared here, on the next Awake.
		if(isSkipTraining)
			isSkipTraining=false;
		// Twelve empty slots; ToBuiltin turns the UnityScript array into a typed InventoryItem
		// array whose entries are all null.
		Equeipitems = (InventoryItem[])new UnityScript.Lang.Array(12).ToBuiltin(typeof(InventoryItem));
		
		Loading.returnTimes=0;
		// Publishes this instance as the shared static so other code that goes through AllManage
		// can reach it.
		AllManage.InvclStatic= this;
		// Any exception from this lookup is swallowed, so Awake continues even when the button
		// manager or resource holder is not yet set.
		try{
			PanelStatic.StaticBtnGameManager.InvMake = AllResources.InvmakerStatic.gameObject;
		}catch(Exception e){}
		// Only Map200 gets an edited copy of the player row; every other level keeps yt unchanged.
		if(UnityEngine.Application.loadedLevelName=="Map200")
		{
			YuanRow ytr;
			// parseInt(5).ToString() yields "5", which is sent together with the LoadMap200
			// behaviour type.
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.LoadMap200,UnityBuiltins.parseInt(5).ToString());
			ytr=null;
			// The first row is passed through CopyTo and the result is added to useYT, so the
			// column writes below go to useYT's row and not to the row in yt.
			ytr = InventoryControl.yt.Rows[0].CopyTo();
			useYT.Add(ytr);
			// Level is forced to 80 whatever the copied row held.
			useYT.Rows[0]["PlayerLevel"].YuanColumnText="80";
			// Only ProID values "1", "2" and "3" get preset equipment and skills; any other value
			// keeps the copied columns apart from level and PlayerID.
			if(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText=="1")
			{
				// Twelve item codes, each followed by ';'; the skill list holds 23 two-digit
				// entries and the position list four comma-separated triples.
				useYT.Rows[0]["EquipItem"].YuanColumnText="1260822421222003000000000;1160831421222005000000000;4960831423252005000000000;4960831423252005000000000;4460831325222005000000000;4560831325222005000000000;4260831325222005000000000;4660822124282005000000000;4860831423252005000000000;4760831325222005000000000;4160831325222005000000000;4360831325222005000000000;";
				useYT.Rows[0]["SkillsBranch"].YuanColumnText="2";
				useYT.Rows[0]["Skill"].YuanColumnText="30;30;30;00;00;00;00;00;00;30;30;30;30;30;30;30;30;00;00;00;00;00;00;";
				useYT.Rows[0]["SkillsPostion"].YuanColumnText="15,11,ProID_111;30,12,ProID_112;6,03,ProID_103;12,02,ProID_102;";
				    
			}//会送Skill和SkillsPostion
			else if(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText=="2")
			{
				useYT.Rows[0]["EquipItem"].YuanColumnText="2160822421321002000000000;2260813431221002000000000;5960813421222005000000000;5960813421222005000000000;5460813824212005000000000;5560813824212005000000000;5260813824212005000000000;5660813124282005000000000;5860813824212005000000000;5760813824212005000000000;5160813824212005000000000;5360813824212005000000000;";
				useYT.Rows[0]["SkillsBranch"].YuanColumnText="1";
				useYT.Rows[0]["Skill"].YuanColumnText="30;30;20;22;20;21;21;12;12;10;10;10;00;00;00;20;20;20;10;10;00;00;00;";
				useYT.Rows[0]["SkillsPostion"].YuanColumnText="12,06,ProID_206;15,07,ProID_207;6,04,ProID_204;30,08,ProID_208;";
				// Professions 2 and 3 also get Stamina 1300, while profession 1 keeps the copied
				// stamina.
				useYT.Rows[0]["Stamina"].YuanColumnText="1300";
			}//会送Skill和SkillsPostion
			else if(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText=="3")
			{
				useYT.Rows[0]["EquipItem"].YuanColumnText="3260813421222005000000000;3160831421222003000000000;6960813421371005000000000;6960813421371005000000000;6460813822212005000000000;6560813822212005000000000;6260813822212005000000000;6660813122282005000000000;6860813421361005000000000;6760813822212005000000000;6160813822212005000000000;6360813822212005000000000;";
				useYT.Rows[0]["SkillsBranch"].YuanColumnText="2";
				useYT.Rows[0]["Skill"].YuanColumnText="30;30;30;00;00;00;00;00;00;30;30;30;30;30;30;30;30;00;00;00;30;30;30;";
				useYT.Rows[0]["SkillsPostion"].YuanColumnText="12,13,ProID_313;24,14,ProID_314;18,03,ProID_303;12,15,ProID_315;";
				useYT.Rows[0]["Stamina"].YuanColumnText="1300";
			}//会送Skill和SkillsPostion
			// The edited row is marked with PlayerID "-1" so it is not the real player's ID.
			useYT.Rows[0]["PlayerID"].YuanColumnText="-1";
			// The real table must be saved before yt is overwritten on the next line; in the
			// reverse order useYT2 would receive the edited table and RetrunYT could not restore
			// the original.
			useYT2=InventoryControl.yt;
			InventoryControl.yt = useYT;
			
		}
		
		// Holds 14 random ints, each from 1 to 5.
		addint=(int[])new UnityScript.Lang.Array(14).ToBuiltin(typeof(int));
		int i;
		for(i=0;i<14;i++)
			addint[i] = UnityEngine.Random.Range(1,6);
	}

	/* Player return to the main scene
	 */
	public virtual void RetrunYT()
	{
		// Puts back the table saved by Awake on Map200 and sets "Map111" as the level the loading
		// scene will open next.
		InventoryControl.yt = useYT2;
		Loading.Level = "Map111";
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		AllManage.UICLStatic.RemoveAllTeam();
		

		alljoy.DontJump = true;
		// The room is left and the instance message queue flag is cleared before the loading scene
		// starts.
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning = false;
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	[NonSerialized]
	public static bool isSkipTraining=false;

	/// <summary>
	/// Raises the static skip flag and leaves through RetrunYT; the next Awake clears the flag.
	/// </summary>
	public virtual void SkipTraining()
	{
		isSkipTraining=true;
		RetrunYT();
	}

	/// <summary>
	/// Waits frame by frame while this client is master, then destroys every networked object owned
	/// by the local player.
	/// </summary>
	public virtual IEnumerator desP()
	{
		while(PhotonNetwork.isMasterClient)
			yield return null;

		PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
	}

	/// <summary>
	/// The map-entry coroutine is started first and runs alongside the polling loop below.
	/// </summary>
	public override IEnumerator Start() {
		// The map entry (MapEntryGenerator): tables, bags and equipment from the player's row, then the player.
		StartCoroutine_Auto(new MapEntryGenerator(this).GetEnumerator());
		long forLoop = 0L;
		while(true) {
			forLoop += 1;
			// On Map200 both message queues are paused, then after one 7.2-second wait RetrunYT is
			// called and the loop ends.
			if (UnityEngine.Application.loadedLevelName == "Map200") { PhotonNetwork.isMessageQueueRunning = false; InRoom.isMessageQueueRunning = false;
			
				yield return new WaitForSeconds(7.2F);
				RetrunYT(); break;
			}
			
			try{
			// string.Empty + 0 is "0", so the loop stops once the player info reports ID 0; any
			// exception, such as a null yuanPhoton or a missing key, is swallowed and polling
			// continues next frame.
			if( (string.Empty + 0) == yuanPhoton.qplayerInfo["PlayerID"]){ break; }}catch(Exception e){}
			
			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}

	/// <summary>
	/// Takes the "Serving" value from GetBDInfoInt with a default of 0, finds the VIP row whose
	/// VIPType equals it, splits InventoryUpdate on ';' and parses the first part; for example
	/// "3;…" gives 3. Any exception, such as no matching row or an unparsable value, returns 1.
	/// </summary>
	public virtual int GetVIPBagNum()
	{
		try{
			return UnityBuiltins.parseInt(VIpTable.SelectRowEqual("VIPType",GetBDInfoInt("Serving",0).ToString() )["InventoryUpdate"].YuanColumnText.Split(Fstr.ToCharArray())[0]);
		}catch(Exception e){
			return 1;
		}
	}

	// Normalize the IDs in the daoju string
	public virtual void DaoJuNoBug()
	{
		// Splits the stored string on ';' into UseDaojuIDs, which then holds the IDs that are
		// rewritten below.
		UseDaojuIDs = DaoJuItemStr.Split(Fstr.ToCharArray());
		int ui;
		for(ui = 0; ui < UnityScript.Lang.Extensions.get_length(UseDaojuIDs); ui++){
			// Only IDs of 5 or 6 characters are rewritten; a 6-character ID such as 123456 becomes
			// 1234506, with "0" inserted before its last character.
			if(UseDaojuIDs[ui].Length < 7 && UseDaojuIDs[ui].Length > 4)
				UseDaojuIDs[ui] = UseDaojuIDs[ui].Substring(0, 5) + "0" + UseDaojuIDs[ui].Substring(5, 1);
		}
		// The string is rebuilt from the array in order, with ';' appended after each entry.
		DaoJuItemStr = String.Empty;
		for(ui = 0; ui < UnityScript.Lang.Extensions.get_length(UseDaojuIDs); ui++){
			DaoJuItemStr += UseDaojuIDs[ui] + Fstr;
		}
	}
}
