/*
 * Runs one dungeon scene from start to reward. On scene start it works out the difficulty
 * (NowMapLevel). It then reads the map, item, NPC and skill tables from the YuanUnityPhoton
 * singleton and assigns a monster type to every MonsterSpawn point. Which points and whether the
 * whole run are finished is shared through the Photon room custom properties, mirrored in the
 * static staticRoomSP table. Clear checks (LookBoss, LookTowerMonster) lead to wanchengFuBen,
 * which either offers the next map on difficulty 5 or plays Showwin and reaches DoneCard; DoneCard
 * sends the run to the server, and returnDoneCard animates the reply. DoneDungeon scores a run
 * locally into stars, and the open/QRopen methods roll chest rewards into the bag.
 */
using System;
using yuan;
using yuan.YuanMemoryDB;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using yuan.YuanPhoton;
using UnityScript.Lang;

/// <summary>
/// MonoBehaviour-style component (through Song) that most dungeon systems reach through
/// AllManage.dungclStatic.
/// </summary>
[Serializable]
public class DungeonControl : Song
{
	/// <summary>
	/// Skill list rebuilt by AddAllSkiss, one GameSkill per TableGameSkill row; static, so every
	/// instance shares it and it keeps its contents across scene loads.
	/// </summary>
	[NonSerialized]
	public static GameSkill[] AllSkiss;
	[NonSerialized]
	public static string MapName;
	public MainTaskWork mtw;
	public MonsterSpawn[] MonsterSp;
	public SceneTaskObjectMaker[] MonsterPrd;
	public bool allClear;
	public int DungeonTime;
	[NonSerialized]
	public static int DungeonJiSha;
	/// <summary>
	/// Raised by OneDead; each death takes 500 off FenXiaohao when the run is scored.
	/// </summary>
	public int TimesDead;
	/// <summary>
	/// Raised by OneXuePing; each one takes 100 off FenXiaohao when the run is scored.
	/// </summary>
	public int TimesXuePing;
	public YuanTimeSpan st;
	public YuanTable yt;
	public YuanTable StoreItem;
	public YuanTable NPCInfo;
	public YuanTable TableGameSkill;
	public string BDboss1;
	public string BDboss2;
	public string BDEnemy1;
	public string BDEnemy2;
	public string BDEnemy3;
	public string BDEnemy4;
	/// <summary>
	/// The four probabilities are relative weights, not percentages: StartSetAttr divides the spawn
	/// points between Enemy1 to Enemy4 in proportion to them.
	/// </summary>
	public float BDEnemy1Probability;
	public float BDEnemy2Probability;
	public float BDEnemy3Probability;
	public float BDEnemy4Probability;
	public bool mmo;
	public string[] rewardItemStr;
	[NonSerialized]
	public static string[] rewardItemStr1;
	[NonSerialized]
	public static int level;
	[NonSerialized]
	public static int NowMapLevel;
	[NonSerialized]
	public static string ItemStone;
	[NonSerialized]
	public static string ItemStoneLevel;
	[NonSerialized]
	public static string ItemStoneName;
	[NonSerialized]
	public static string ItemStone1;
	[NonSerialized]
	public static string ItemStoneLevel1;
	[NonSerialized]
	public static string ItemStoneName1;
	[NonSerialized]
	public static string ItemYu;
	[NonSerialized]
	public static string ItemYuLevel;
	[NonSerialized]
	public static string ItemYuName;
	public UILabel LabelMap;
	NPCControl npccl;
	PlayerStatus ps;
	public string RanItem;
	public int RanItemProbability;
	[NonSerialized]
	public static ExitGames.Client.Photon.Hashtable staticRoomSP = new ExitGames.Client.Photon.Hashtable();
	[NonSerialized]
	public static bool Kpower;
	public string TimeStart;
	public string TimeEnd;
	public YuanTable yt1;
	public MonsterSpawn[] DotaSpawn1;
	public MonsterSpawn[] DotaSpawn2;
	public bool alreadySetYu;
	public bool readedRoomSP;
	public bool rewardIsDone;
	public bool isAlready;
	public string mtwMapID;
	GameObject Monsterprefab1;
	GameObject Monsterprefab2;
	GameObject Monsterprefab3;
	GameObject Monsterprefab4;
	GameObject Monsterprefab5;
	GameObject Monsterprefab6;
	GameObject fbxPrefab1;
	GameObject fbxPrefab2;
	public string useNextMap;
	public GameObject useNextTrigger;
	public GameObject useEnd;
	[NonSerialized]
	public static string ReLevel;
	public bool DungeonIsDone;
	public UIFilledSprite fsNU;
	public bool selectLater;
	public GameObject parentTanKuang;
	public UIPanel WinBordUI;
	public TweenScale WinBord;
	public TweenScale TweenWin;
	public TweenPosition TweenDun;
	public ParticleEmitter[] emits;
	[NonSerialized]
	public static bool alreadyRewards;
	public int Rtime;
	/// <summary>
	/// Set by DoneCard and consumed by returnDoneCard, so a server reply with no request
	/// outstanding is ignored.
	/// </summary>
	public bool nowWillDoneCard;
	/// <summary>
	/// Whole-second time at which Update next repeats the next-map prompt.
	/// </summary>
	public int Gtime;
	public bool isHeroDungeonGo;
	public int pickGold;
	public int pickBlood;
	public PlayerStatus[] pss;
	public float enemyClear;
	public InventoryItem[] donecardinvs;
	public AudioSource EndAudio;
	public UILabel LabelJiSha;
	public UILabel LabelTime1;
	public UILabel LabelTime2;
	public UILabel LabelTime3;
	public UILabel LabelXiaoHao;
	public UILabel LabelJiQiao;
	public UILabel LabelZongFen;
	public UILabel LabelHoreStone;
	public UILabel LabelExp;
	public UILabel LabelGold;
	public UILabel LabelBlood;
	public UISprite SpriteBlood;
	public UILabel LabelSoul;
	public GameObject ObjSoulGroup;
	public GameObject ObjHeroGroup;
	public TweenPosition TweenDC;
	public UISprite[] SpriteStars;
	public int GetGold;
	public int GetBlood;
	public int JiangLiRandom;
	public TimeSpan timeSpawn;
	public UnityEngine.Transform ObjDangBan;
	public int TeamGold;
	public int TeamExp;
	public ParticleEmitter[] ParticleXingXings;
	/// <summary>
	/// Level-difference part of the score: (map level minus player level) times 100 plus 500,
	/// clamped to 0..1000.
	/// </summary>
	public int useInt = 0;
	/// <summary>
	/// Consumption part of the score: 1000 minus 500 per death minus 100 per TimesXuePing, clamped
	/// to 0..1000.
	/// </summary>
	public int FenXiaohao = 0;
	/// <summary>
	/// Total score; divided by float1 to give bili.
	/// </summary>
	public float Fzongfen = 0;
	public int FenTime = 0;
	/// <summary>
	/// Divisor that turns the total score into bili; a total of 2000 gives bili 1.0, the five-star
	/// threshold in DoneDungeon.
	/// </summary>
	public float float1 = 2000;
	public float bili = 0;
	/// <summary>
	/// Star count from 1 to 5; DoneCard and DoneDungeon use it as the number of star tweens to
	/// reset and play.
	/// </summary>
	public int xingxing = 0;
	public int FenExp;
	/// <summary>
	/// Fstr separates the entries of a star record string, and Dstr separates an entry's key from
	/// its value.
	/// </summary>
	string Fstr = ";";
	string Dstr = ",";
	public string UseXXStr;
	/// <summary>
	/// Set by ShowOneValuePlus when a counter reaches its target; every counting loop resets it to
	/// false and spins until it is set, so only one loop should run at a time.
	/// </summary>
	bool useBool;
	public TweenScale[] TweenXings;
	public UISprite[] TweenXingsIcon;
	public int showJiSha;
	public int showTime1;
	public int showTime2;
	public int showTime3;
	public int showXiaoHao;
	public int showJiQiao;
	public int showZongFen;
	public int showExp;
	public int showGold;
	public int showPVE;
	public int showTeamGold;
	public int ShowTeamExp;
	public GameObject GroundReward;
	public GameObject[] ObjBaoXiang;
	public InventoryControl invcl;
	public OpenBox OpenB;
	public int newRanInt;
	DungeonOpenBox DungOpenB;
	UILabel LabelBoxCostBlood1;
	UILabel LabelBoxCostBlood2;
	UILabel LabelBoxCostBlood3;
	public UnityEngine.Transform DoneButtons1;
	public UnityEngine.Transform DoneButtons2;
	public UILabel LabelTimesSaoDang;
	public UnityEngine.Transform ParentDungeonUse;
	public UILabel LabelPVEPoint;

	/// <summary>
	/// Starts with placeholder tables; StartSetAttr replaces yt1, StoreItem, NPCInfo and
	/// TableGameSkill with the shared ones from YuanUnityPhoton.
	/// </summary>
	public DungeonControl ()
	{
		this.yt = new YuanTable("MapLevel", "id");
		this.StoreItem = new YuanTable("GameItem", "id");
		this.NPCInfo = new YuanTable("NPCInfo", "id");
		this.TableGameSkill = new YuanTable("TableGameSkill", "id");
		this.RanItem = string.Empty;
		this.TimeStart = string.Empty;
		this.TimeEnd = string.Empty;
		this.yt1 = new YuanTable(string.Empty, string.Empty);
	}

	/// <summary>
	/// Defaults level and NowMapLevel to 1 and the item strings to empty, so reads made before
	/// StartSetAttr runs see valid values.
	/// </summary>
	static DungeonControl()
	{
		level = 1;
		NowMapLevel = 1;
		ItemStone = string.Empty;
		ItemStoneLevel = string.Empty;
		ItemStoneName = string.Empty;
		ItemStone1 = string.Empty;
		ItemStoneLevel1 = string.Empty;
		ItemStoneName1 = string.Empty;
		ItemYu = string.Empty;
		ItemYuLevel = string.Empty;
		ItemYuName = string.Empty;
		ReLevel = string.Empty;
	}

	/// <summary>
	/// Publishes this instance so other components can reach it; wanchengFuBen also calls
	/// SetMonsterStaticRoom through this reference.
	/// </summary>
	public override void Awake()
	{
		AllManage.dungclStatic = this;
	}

	/// <summary>
	/// Copies the yt1 rows whose MapID equals id into a scratch table and returns the MapName of
	/// the first one.
	/// </summary>
	public virtual string getMapName(string id)
	{
		YuanTable yuanTable = new YuanTable("123", "1233");
		yuanTable.Add(this.yt1.SelectRowEqual("MapID", id));
		return yuanTable.Rows[0]["MapName"].YuanColumnText;
	}

	/// <summary>
	/// Performs the same select-and-copy as getMapName but reads no row. It returns false only when
	/// selecting or copying throws, so it does not tell whether a matching row exists.
	/// </summary>
	public virtual bool getMapNameIsNull(string id)
	{
		try
		{
			YuanTable yuanTable = new YuanTable("123", "1233");
			yuanTable.Add(this.yt1.SelectRowEqual("MapID", id));
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public virtual string getMapInfo(string id)
	{
		YuanTable yuanTable = new YuanTable("123", "1233");
		yuanTable.Add(this.yt1.SelectRowEqual("MapID", id));
		return yuanTable.Rows[0]["MapInfo"].YuanColumnText;
	}

	/// <summary>
	/// The column name is built from the difficulty; for example, nandu 3 reads "MapLevel3".
	/// </summary>
	public virtual string getMapLevel(string id, int nandu)
	{
		YuanTable yuanTable = new YuanTable("123", "1233");
		yuanTable.Add(this.yt1.SelectRowEqual("MapID", id));
		return yuanTable.Rows[0]["MapLevel" + nandu]
			.YuanColumnText;
	}

	/// <summary>
	/// Reads the shared ytMapLevel table instead of yt1. If the difficulty column can't be read or
	/// parsed, it falls back to the MapLevel1 value.
	/// </summary>
	public virtual int GetMapLevelAsMapID(string mapID, int nandu)
	{
		YuanTable yuanTable = new YuanTable("MapLevelytGet", "idytGet");
		yuanTable.Add(YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytMapLevel.SelectRowEqual("MapID", mapID));
		try
		{
			return UnityBuiltins.parseInt(yuanTable.Rows[0]["MapLevel" + nandu]
				.YuanColumnText);
		}
		catch (Exception)
		{
			return UnityBuiltins.parseInt(yuanTable.Rows[0]["MapLevel1"]
				.YuanColumnText);
		}
	}

	/// <summary>
	/// Resets the per-run counters and flags, then works out NowMapLevel before starting
	/// StartSetAttr.
	/// </summary>
	public override IEnumerator Start()
	{
		this.pickGold = 0;
		this.pickBlood = 0;
		this.TimesDead = 0;
		this.TimesXuePing = 0;
		this.timeSpawn = default(TimeSpan);
		this.DungeonTime = 0;
		this.isAlready = false;
		this.DungeonIsDone = false;
		this.rewardIsDone = false;
		// The fourth character of the scene name decides first; for example, "Map111" has '1' at
		// index 3 and always runs at difficulty 1.
		if (Application.loadedLevelName.Substring(3, 1) == "1")
		{
			DungeonControl.NowMapLevel = 1;
		}
		else
		{
			if (Application.loadedLevelName == "Map441")
			{
				DungeonControl.NowMapLevel = PVPControl.PVPTaskNanDu;
			}
			else
			{
				if (Application.loadedLevelName == "Map200")
				{
					DungeonControl.NowMapLevel = 1;
				}
				else
				{
					// For the remaining maps the difficulty is the seventh character of the room
					// name; a room name starting "Map1113" gives 3. Names of six characters or
					// fewer keep the previous NowMapLevel, and a parse failure falls back to
					// Loading.useNandu.
					try
					{
						string text = null;
						text = Loading.nowRoomName;
						if (text.Length > 6)
						{
							DungeonControl.NowMapLevel = UnityBuiltins.parseInt(text.Substring(6, 1));
						}
					}
					catch (Exception)
					{
						DungeonControl.NowMapLevel = UnityBuiltins.parseInt(Loading.useNandu);
					}
				}
			}
		}
		// Copied before the coroutine starts because StartSetAttr selects this map's MapLevel row
		// by mtwMapID.
		this.mtwMapID = this.mtw.thisMapID;
		base.StartCoroutine_Auto(this.StartSetAttr());
		// Setup continues in the StartSetAttr coroutine, so this Start returns an empty enumerator
		// at once.
		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual IEnumerator StartSetAttr()
	{
		// Stored as text; DoneCard and DoneDungeon parse it back with DateTime.Parse and subtract
		// it from the server time to get the run length.
		this.TimeStart = InRoom.GetInRoomInstantiate().serverTime.ToString();
		DungeonControl.Kpower = true;
		this.st = new YuanTimeSpan();
		this.allClear = false;
		this.rewardItemStr = new string[3];
		DungeonControl.rewardItemStr1 = new string[3];
		this.yt1 = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytMapLevel;
		// Without the shared map table, nothing else can be set up, so the coroutine ends before
		// any spawn or reward work.
		if (this.yt1 == null)
		{
			yield break;
		}
		// Empties yt before filling it with this map's rows, so a rerun through YieldStartSetAttr
		// does not add a second copy of the row.
		if (this.yt.Count != 0)
		{
			this.yt = new YuanTable("MapLevel", "id");
		}
		if (this.yt.Count == 0)
		{
			this.yt.Add(this.yt1.SelectRowEqual("MapID", this.mtwMapID));
		}
		this.StoreItem = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytGameItem;
		this.NPCInfo = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytNPCInfo;
		this.TableGameSkill = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytGameSkill;
		// Map settings are copied only when the map row, items and NPCs are all loaded; otherwise
		// the BD fields keep their earlier values and mmo is left unchanged.
		if (this.yt.Count > 0 && this.StoreItem.Count > 0 && this.NPCInfo.Count > 0)
		{
			DungeonControl.MapName = this.yt.Rows[0]["MapName"].YuanColumnText;
			try
			{
				// For example, difficulty 2 reads "MapLevel2"; a missing or non-numeric column
				// falls back to "MapLevel1".
				DungeonControl.level = UnityBuiltins.parseInt(this.yt.Rows[0]["MapLevel" + DungeonControl.NowMapLevel]
					.YuanColumnText);
			}
			catch (Exception)
			{
				DungeonControl.level = UnityBuiltins.parseInt(this.yt.Rows[0]["MapLevel1"]
					.YuanColumnText);
			}
			this.BDboss1 = this.yt.Rows[0]["Boss1"].YuanColumnText;
			this.BDboss2 = this.yt.Rows[0]["Boss2"].YuanColumnText;
			this.BDEnemy1 = this.yt.Rows[0]["Enemy1"].YuanColumnText;
			this.BDEnemy2 = this.yt.Rows[0]["Enemy2"].YuanColumnText;
			this.BDEnemy3 = this.yt.Rows[0]["Enemy3"].YuanColumnText;
			this.BDEnemy4 = this.yt.Rows[0]["Enemy4"].YuanColumnText;
			this.BDEnemy1Probability = this.GetBDInfoInt("Enemy1Probability", 0);
			this.BDEnemy2Probability = this.GetBDInfoInt("Enemy2Probability", 0);
			this.BDEnemy3Probability = this.GetBDInfoInt("Enemy3Probability", 0);
			this.BDEnemy4Probability = this.GetBDInfoInt("Enemy4Probability", 0);
			this.RanItem = this.yt.Rows[0]["RanItem"].YuanColumnText;
			this.RanItemProbability = this.GetBDInfoInt("RanItemProbability", 0);
			// Difficulty 5 uses the ArcRanItem column and five times the drop weight; for example,
			// a RanItemProbability of 40 becomes 200.
			if (DungeonControl.NowMapLevel == 5)
			{
				this.RanItem = this.yt.Rows[0]["ArcRanItem"].YuanColumnText;
				this.RanItemProbability *= 5;
			}
			this.mmo = true;
		}
		// isAlready is set only at the end of this coroutine, so the stone and Yu items are chosen
		// once per instance even if setup runs again.
		if (!this.isAlready)
		{
			// The tier is 10 * level / 80 + 1 with integer division, clamped to 1..10; level 45
			// gives 450 / 80 = 5, so tier 6. Range(3, 5) on ints yields 3 or 4 as the item type.
			DungeonControl.ItemStone = this.GetItemIDAsLevelAndType(Mathf.Clamp(10 * DungeonControl.level / 80 + 1, 1, 10).ToString(), UnityEngine.Random.Range(3, 5).ToString());
			// Needs at least four characters because the next lines keep character 0 and
			// characters 2–3, replacing character 1 with 4 and 5; an id "7312" becomes "7412" and
			// "7512".
			if (DungeonControl.ItemStone.Length > 3)
			{
				DungeonControl.ItemStone = DungeonControl.ItemStone.Substring(0, 1) + "4" + DungeonControl.ItemStone.Substring(2, 2);
				DungeonControl.ItemStone1 = DungeonControl.ItemStone.Substring(0, 1) + "5" + DungeonControl.ItemStone.Substring(2, 2);
				DungeonControl.ItemStoneName = this.GetItemNameAsID(DungeonControl.ItemStone);
				DungeonControl.ItemStoneLevel = this.GetItemLevelAsID(DungeonControl.ItemStone);
				DungeonControl.ItemStoneName1 = this.GetItemNameAsID(DungeonControl.ItemStone1);
				DungeonControl.ItemStoneLevel1 = this.GetItemLevelAsID(DungeonControl.ItemStone1);
				DungeonControl.ItemYu = this.GetItemIDAsLevelAndType(Mathf.Clamp(10 * DungeonControl.level / 80 + 1, 1, 10).ToString(), "1");
				DungeonControl.ItemYuName = this.GetItemNameAsID(DungeonControl.ItemYu);
				DungeonControl.ItemYuLevel = this.GetItemLevelAsID(DungeonControl.ItemYu);
			}
		}
		this.alreadySetYu = true;
		// A prefab is loaded only when the id parses to a positive number and its NPCID is longer
		// than two characters. The resource name is "5" plus NPCID characters 1–2 plus "00"; an
		// NPCID "21804" loads "51800".
		if (UnityBuiltins.parseInt(this.BDEnemy1) > 0 && this.GetNPCIDAsID(this.BDEnemy1).Length > 2)
		{
			this.Monsterprefab1 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy1).Substring(1, 2) + "00", typeof(GameObject));
		}
		if (UnityBuiltins.parseInt(this.BDEnemy2) > 0 && this.GetNPCIDAsID(this.BDEnemy2).Length > 2)
		{
			this.Monsterprefab2 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy2).Substring(1, 2) + "00", typeof(GameObject));
		}
		if (UnityBuiltins.parseInt(this.BDEnemy3) > 0 && this.GetNPCIDAsID(this.BDEnemy3).Length > 2)
		{
			this.Monsterprefab3 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy3).Substring(1, 2) + "00", typeof(GameObject));
		}
		if (UnityBuiltins.parseInt(this.BDEnemy4) > 0 && this.GetNPCIDAsID(this.BDEnemy4).Length > 2)
		{
			this.Monsterprefab4 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy4).Substring(1, 2) + "00", typeof(GameObject));
		}
		if (UnityBuiltins.parseInt(this.BDboss1) > 0 && this.GetNPCIDAsID(this.BDboss1).Length > 2)
		{
			this.Monsterprefab5 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDboss1).Substring(1, 2) + "00", typeof(GameObject));
		}
		if (UnityBuiltins.parseInt(this.BDboss2) > 0 && this.GetNPCIDAsID(this.BDboss2).Length > 2)
		{
			this.Monsterprefab6 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDboss2).Substring(1, 2) + "00", typeof(GameObject));
		}
		this.AddAllSkiss();
		this.LabelMap.text = DungeonControl.MapName;
		AllManage.tsStatic.Show1(DungeonControl.MapName);
		float index = 0f;
		float count = 0f;
		float ratio = 0f;
		float total = 0f;
		// Running totals of the weights, cut to int. With weights 50, 30, 20 and 0, sum2 is 80,
		// and sum3 and sum4 are 100.
		int sum2 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability);
		int sum3 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability);
		int sum4 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability + this.BDEnemy4Probability);
		this.MonsterSp = (MonsterSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(MonsterSpawn));
		int teamIndex = 0;
		string roomState = string.Empty;
		// For each spawn point, reads its state from the room, or from staticRoomSP when there is
		// no room or the room has no entry. An existing state longer than one character marks
		// still-uncleared points "10" again; a missing state adds the "10" entry.
		for (int i = 0; i < this.MonsterSp.Length; i++)
		{
			if (PhotonNetwork.room != null)
			{
				object roomValue = PhotonNetwork.room.customProperties["sp" + this.MonsterSp[i].viewID];
				if (!(roomValue is string))
				{
					roomValue = RuntimeServices.Coerce(roomValue, typeof(string));
				}
				roomState = (string)roomValue;
			}
			else
			{
				roomState = null;
			}
			if (DungeonControl.staticRoomSP != null && roomState == null)
			{
				object staticValue = DungeonControl.staticRoomSP["sp" + this.MonsterSp[i].viewID];
				if (!(staticValue is string))
				{
					staticValue = RuntimeServices.Coerce(staticValue, typeof(string));
				}
				roomState = (string)staticValue;
			}
			if (roomState != null && roomState.Length > 1)
			{
				if (!this.MonsterSp[i].IsCleared())
				{
					DungeonControl.staticRoomSP["sp" + this.MonsterSp[i].viewID] = "10";
				}
			}
			else
			{
				DungeonControl.staticRoomSP.Add("sp" + this.MonsterSp[i].viewID, "10");
			}
		}
		// Only the master client writes the combined table back to the room, so the room is not
		// overwritten by every client.
		if (PhotonNetwork.connected && PhotonNetwork.isMasterClient)
		{
			PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
		}
		// On Map441 the points are split by DotaTeam into DotaSpawn1 and DotaSpawn2, which must
		// have room for every point of their team. Indices up to Length / 2 get the first monster
		// type: with a length of 6, indices 0–3 get Enemy1 and 4–5 get Enemy2.
		if (Application.loadedLevelName == "Map441")
		{
			teamIndex = 0;
			for (int i = 0; i < this.MonsterSp.Length; i++)
			{
				if (this.MonsterSp[i].DotaTeam == 0)
				{
					this.DotaSpawn1[teamIndex] = this.MonsterSp[i];
					if (teamIndex <= this.DotaSpawn1.Length / 2)
					{
						this.DotaSpawn1[teamIndex].SetMonsterAsID("xiaoguai", this.Monsterprefab1, this.GetNPCNameAsID(this.BDEnemy1), this.GetNMRowAsID(this.BDEnemy1));
					}
					else
					{
						this.DotaSpawn1[teamIndex].SetMonsterAsID("xiaoguai", this.Monsterprefab2, this.GetNPCNameAsID(this.BDEnemy2), this.GetNMRowAsID(this.BDEnemy2));
					}
					teamIndex++;
				}
			}
			teamIndex = 0;
			for (int i = 0; i < this.MonsterSp.Length; i++)
			{
				if (this.MonsterSp[i].DotaTeam == 1)
				{
					this.DotaSpawn2[teamIndex] = this.MonsterSp[i];
					if (teamIndex <= this.DotaSpawn2.Length / 2)
					{
						this.DotaSpawn2[teamIndex].SetMonsterAsID("xiaoguai", this.Monsterprefab3, this.GetNPCNameAsID(this.BDEnemy3), this.GetNMRowAsID(this.BDEnemy3));
					}
					else
					{
						this.DotaSpawn2[teamIndex].SetMonsterAsID("xiaoguai", this.Monsterprefab4, this.GetNPCNameAsID(this.BDEnemy4), this.GetNMRowAsID(this.BDEnemy4));
					}
					teamIndex++;
				}
			}
		}
		else
		{
			// ratio is the point's position over all spawn points, bosses included. With 10 points
			// and weights 50, 30, 20 and 0, points 0–4 (ratio below 0.5) get Enemy1, 5–7 (below
			// 0.8) get Enemy2 and 8–9 (below 1.0) get Enemy3. A type with zero weight leaves its
			// share of points without a monster.
			for (int i = 0; i < this.MonsterSp.Length; i++)
			{
				index = i;
				count = this.MonsterSp.Length;
				ratio = index / count;
				total = this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability + this.BDEnemy4Probability;
				if (this.MonsterSp[i].spType == SpawnPointType.Enemy)
				{
					if (!(ratio >= this.BDEnemy1Probability / total))
					{
						if (!(this.BDEnemy1Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab1, this.GetNPCNameAsID(this.BDEnemy1), this.GetNMRowAsID(this.BDEnemy1));
						}
					}
					else if (!(ratio >= sum2 / total))
					{
						if (!(this.BDEnemy2Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab2, this.GetNPCNameAsID(this.BDEnemy2), this.GetNMRowAsID(this.BDEnemy2));
						}
					}
					else if (!(ratio >= sum3 / total))
					{
						if (!(this.BDEnemy3Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab3, this.GetNPCNameAsID(this.BDEnemy3), this.GetNMRowAsID(this.BDEnemy3));
						}
					}
					else if (!(ratio > sum4 / total) && !(this.BDEnemy4Probability <= 0))
					{
						this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab4, this.GetNPCNameAsID(this.BDEnemy4), this.GetNMRowAsID(this.BDEnemy4));
					}
				}
				else if (this.MonsterSp[i].spType == SpawnPointType.boss1)
				{
					this.MonsterSp[i].SetMonsterAsID("boss", this.Monsterprefab5, this.GetNPCNameAsID(this.BDboss1), this.GetNMRowAsID(this.BDboss1));
				}
				else if (this.MonsterSp[i].spType == SpawnPointType.boss2)
				{
					this.MonsterSp[i].SetMonsterAsID("boss", this.Monsterprefab6, this.GetNPCNameAsID(this.BDboss2), this.GetNMRowAsID(this.BDboss2));
				}
			}
		}
		int chance = 0;
		// Reward items come from three tiers around 17 * level / 80, clamped to 1..17; level 40
		// gives 680 / 80 = 8, so tiers 8, 7 and 9. Each lookup takes the first GameItem row of
		// ItemType "5" with that LevelID, or an empty string.
		this.rewardItemStr[0] = this.GetRewardItemIDAsLevel(Mathf.Clamp(17 * DungeonControl.level / 80, 1, 17).ToString());
		this.rewardItemStr[1] = this.GetRewardItemIDAsLevel(Mathf.Clamp(17 * DungeonControl.level / 80 - 1, 1, 17).ToString());
		this.rewardItemStr[2] = this.GetRewardItemIDAsLevel(Mathf.Clamp(17 * DungeonControl.level / 80 + 1, 1, 17).ToString());
		// Range(0, 100) yields 0..99, so only 99 passes the > 98 test, a 1 % chance. On a pass,
		// the characters after the first two are replaced by a number from 18 to 24, so "0508" can
		// become "0521".
		chance = UnityEngine.Random.Range(0, 100);
		if (chance > 98 && this.rewardItemStr[0].Length > 1)
		{
			this.rewardItemStr[0] = this.rewardItemStr[0].Substring(0, 2) + UnityEngine.Random.Range(18, 25);
		}
		chance = UnityEngine.Random.Range(0, 100);
		if (chance > 98 && this.rewardItemStr[1].Length > 1)
		{
			this.rewardItemStr[1] = this.rewardItemStr[1].Substring(0, 2) + UnityEngine.Random.Range(18, 25);
		}
		chance = UnityEngine.Random.Range(0, 100);
		if (chance > 98 && this.rewardItemStr[2].Length > 1)
		{
			this.rewardItemStr[2] = this.rewardItemStr[2].Substring(0, 2) + UnityEngine.Random.Range(18, 25);
		}
		// The static copies get ",0" plus 1 or 2 appended, because the int Range(1, 3) never
		// returns 3.
		DungeonControl.rewardItemStr1[0] = this.rewardItemStr[0] + ",0" + UnityEngine.Random.Range(1, 3);
		DungeonControl.rewardItemStr1[1] = this.rewardItemStr[1] + ",0" + UnityEngine.Random.Range(1, 3);
		DungeonControl.rewardItemStr1[2] = this.rewardItemStr[2] + ",0" + UnityEngine.Random.Range(1, 3);
		// Waits one frame before looking up NPCControl and the SceneTaskObjectMaker objects, which
		// isDungeonClear needs.
		yield return null;
		this.npccl = (NPCControl)UnityEngine.Object.FindObjectOfType(typeof(NPCControl));
		if (this.npccl)
		{
			this.npccl.SetNPCName(this.NPCInfo);
		}
		yield return null;
		this.MonsterPrd = (SceneTaskObjectMaker[])UnityEngine.Object.FindObjectsOfType(typeof(SceneTaskObjectMaker));
		if (Application.loadedLevelName == "Map441")
		{
			PVPControl.PVPTaskNanDu = 1;
		}
		// Reads the DungeonDone flag in the same room-then-local order as the spawn states. "1"
		// means the run was already finished in this room, so wanchengFuBen runs at once for a
		// client joining late.
		if (PhotonNetwork.room != null)
		{
			object doneValue = PhotonNetwork.room.customProperties["DungeonDone"];
			if (!(doneValue is string))
			{
				doneValue = RuntimeServices.Coerce(doneValue, typeof(string));
			}
			roomState = (string)doneValue;
		}
		else
		{
			roomState = null;
		}
		if (DungeonControl.staticRoomSP != null && roomState == null)
		{
			object staticDone = DungeonControl.staticRoomSP["DungeonDone"];
			if (!(staticDone is string))
			{
				staticDone = RuntimeServices.Coerce(staticDone, typeof(string));
			}
			roomState = (string)staticDone;
		}
		if (roomState != null)
		{
			if (roomState == "1")
			{
				this.StartCoroutine_Auto(this.wanchengFuBen());
			}
		}
		else
		{
			// When no flag exists anywhere, it is seeded as "0". Hashtable.Add throws if the key
			// is already present, and that exception is ignored.
			try
			{
				DungeonControl.staticRoomSP.Add("DungeonDone", "0");
			}
			catch (Exception)
			{
			}
		}
		// Reads the flag back after seeding, so roomState holds the stored value rather than null.
		if (DungeonControl.staticRoomSP != null && roomState == null)
		{
			object staticDone = DungeonControl.staticRoomSP["DungeonDone"];
			if (!(staticDone is string))
			{
				staticDone = RuntimeServices.Coerce(staticDone, typeof(string));
			}
			roomState = (string)staticDone;
		}
		if (roomState == "1")
		{
			this.StartCoroutine_Auto(this.wanchengFuBen());
		}
		// Only the master client publishes the seeded DungeonDone flag together with the spawn
		// states.
		if (PhotonNetwork.connected && PhotonNetwork.isMasterClient)
		{
			PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
		}
		// Waits four frames and two seconds before readedRoomSP and isAlready report that setup is
		// complete.
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return new WaitForSeconds(2f);
		this.readedRoomSP = true;
		this.isAlready = true;
	}

	/// <summary>
	/// Reruns the whole setup, waits for it to finish, and only then asks the task worker to clear
	/// the dungeon.
	/// </summary>
	public virtual IEnumerator YieldStartSetAttr()
	{
		yield return base.StartCoroutine_Auto(this.StartSetAttr());
		AllManage.mtwStatic.ClearDungeon();
		yield break;
	}

	/// <summary>
	/// Only Map721 reconfigures monsters per floor. Every id is first reset to "0" so slots the
	/// floor does not use fail the "&gt; 0" check and load no prefab.
	/// </summary>
	public virtual void SetTowerMonsters(int towerNum)
	{
		if (this.isTowerMap())
		{
			this.BDboss1 = "0";
			this.BDboss2 = "0";
			this.BDEnemy1 = "0";
			this.BDEnemy2 = "0";
			this.BDEnemy3 = "0";
			this.BDEnemy4 = "0";
			this.allClear = false;
			yuan.YuanMemoryDB.YuanRow yuanRow = null;
			yuanRow = this.GetTowerTable(towerNum);
			string monsterList = yuanRow["monsterlist"].YuanColumnText;
			string bossId = yuanRow["bossid"].YuanColumnText;
			string[] monsters = null;
			float enemyCount = 0;
			DungeonControl.level = UnityBuiltins.parseInt(yuanRow["level"].YuanColumnText);
			// monsterlist is split on ';' into at most four enemy ids; bossid, when not empty,
			// becomes boss 1. Floors always run at difficulty 5 with the level from the floor row.
			monsters = monsterList.Split(";".ToCharArray());
			DungeonControl.NowMapLevel = 5;
			if (monsters.Length > 0)
			{
				enemyCount += 1f;
				this.BDEnemy1 = monsters[0];
			}
			if (monsters.Length > 1)
			{
				enemyCount += 1f;
				this.BDEnemy2 = monsters[1];
			}
			if (monsters.Length > 2)
			{
				enemyCount += 1f;
				this.BDEnemy3 = monsters[2];
			}
			if (monsters.Length > 3)
			{
				enemyCount += 1f;
				this.BDEnemy4 = monsters[3];
			}
			if (bossId != string.Empty)
			{
				this.BDboss1 = bossId;
			}
			// Each enemy weight is 100 divided by the number of listed monsters; two monsters give
			// each weight 50.
			this.BDEnemy1Probability = 100f / enemyCount;
			this.BDEnemy2Probability = 100f / enemyCount;
			this.BDEnemy3Probability = 100f / enemyCount;
			this.BDEnemy4Probability = 100f / enemyCount;
			if (UnityBuiltins.parseInt(this.BDEnemy1) > 0 && this.GetNPCIDAsID(this.BDEnemy1).Length > 2)
			{
				this.Monsterprefab1 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy1).Substring(1, 2) + "00", typeof(GameObject));
			}
			if (UnityBuiltins.parseInt(this.BDEnemy2) > 0 && this.GetNPCIDAsID(this.BDEnemy2).Length > 2)
			{
				this.Monsterprefab2 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy2).Substring(1, 2) + "00", typeof(GameObject));
			}
			if (UnityBuiltins.parseInt(this.BDEnemy3) > 0 && this.GetNPCIDAsID(this.BDEnemy3).Length > 2)
			{
				this.Monsterprefab3 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy3).Substring(1, 2) + "00", typeof(GameObject));
			}
			if (UnityBuiltins.parseInt(this.BDEnemy4) > 0 && this.GetNPCIDAsID(this.BDEnemy4).Length > 2)
			{
				this.Monsterprefab4 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDEnemy4).Substring(1, 2) + "00", typeof(GameObject));
			}
			if (UnityBuiltins.parseInt(this.BDboss1) > 0 && this.GetNPCIDAsID(this.BDboss1).Length > 2)
			{
				this.Monsterprefab5 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDboss1).Substring(1, 2) + "00", typeof(GameObject));
			}
			if (UnityBuiltins.parseInt(this.BDboss2) > 0 && this.GetNPCIDAsID(this.BDboss2).Length > 2)
			{
				this.Monsterprefab6 = (UnityEngine.GameObject)Resources.Load("5" + this.GetNPCIDAsID(this.BDboss2).Substring(1, 2) + "00", typeof(GameObject));
			}
			float index = default(float);
			float count = default(float);
			float ratio = default(float);
			float total = default(float);
			int sum2 = default(int);
			int sum3 = default(int);
			int sum4 = default(int);
			sum2 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability);
			sum3 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability);
			sum4 = (int)(this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability + BDEnemy4Probability);
			// Spawn points are found again and assigned with the same ratio bands as StartSetAttr,
			// using the floor's weights.
			this.MonsterSp = (MonsterSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(MonsterSpawn));
			for (int i = 0; i < this.MonsterSp.Length; i++)
			{
				index = i;
				count = this.MonsterSp.Length;
				ratio = index / count;
				total = this.BDEnemy1Probability + this.BDEnemy2Probability + this.BDEnemy3Probability + this.BDEnemy4Probability;
				if (this.MonsterSp[i].spType == SpawnPointType.Enemy)
				{
					if (!(ratio >= this.BDEnemy1Probability / total))
					{
						if (!(BDEnemy1Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab1, this.GetNPCNameAsID(this.BDEnemy1), this.GetNMRowAsID(this.BDEnemy1));
						}
					}
					else if (!(ratio >= sum2 / total))
					{
						if (!(BDEnemy2Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab2, this.GetNPCNameAsID(this.BDEnemy2), this.GetNMRowAsID(this.BDEnemy2));
						}
					}
					else if (!(ratio >= sum3 / total))
					{
						if (!(BDEnemy3Probability <= 0))
						{
							this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab3, this.GetNPCNameAsID(this.BDEnemy3), this.GetNMRowAsID(this.BDEnemy3));
						}
					}
					else if (!(ratio > sum4 / total) && !(BDEnemy4Probability <= 0))
					{
						this.MonsterSp[i].SetMonsterAsID("xiaoguai", this.Monsterprefab4, this.GetNPCNameAsID(this.BDEnemy4), this.GetNMRowAsID(this.BDEnemy4));
					}
				}
				else
				{
					if (this.MonsterSp[i].spType == SpawnPointType.boss1)
					{
						this.MonsterSp[i].SetMonsterAsID("boss", this.Monsterprefab5, this.GetNPCNameAsID(this.BDboss1), this.GetNMRowAsID(this.BDboss1));
					}
					else
					{
						if (this.MonsterSp[i].spType == SpawnPointType.boss2)
						{
							this.MonsterSp[i].SetMonsterAsID("boss", this.Monsterprefab6, this.GetNPCNameAsID(this.BDboss2), this.GetNMRowAsID(this.BDboss2));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the scene Map721 counts as the tower map.
	/// </summary>
	public virtual bool isTowerMap()
	{
		return Application.loadedLevelName == "Map721";
	}

	/// <summary>
	/// Looks up the ytBosstower row whose id equals the floor number as text.
	/// </summary>
	public virtual YuanRow GetTowerTable(int towerNum)
	{
		return YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBosstower.SelectRowEqual("id", towerNum.ToString());
	}

	/// <summary>
	/// Pushes staticRoomSP with no master-client check; wanchengFuBen calls it after setting
	/// DungeonDone to "1".
	/// </summary>
	public virtual void SetMonsterStaticRoom()
	{
		PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
	}

	/// <summary>
	/// Both effect prefabs are loaded before any row is added, because AddAS picks one of them by
	/// the skill's scope.
	/// </summary>
	public virtual void AddAllSkiss()
	{
		DungeonControl.AllSkiss = new GameSkill[0];
		this.fbxPrefab1 = (UnityEngine.GameObject)Resources.Load("MonsterSkillO1", typeof(GameObject));
		this.fbxPrefab2 = (UnityEngine.GameObject)Resources.Load("MonsterSkillO2", typeof(GameObject));
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.TableGameSkill.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			this.AddAS(yuanRow);
			UnityRuntimeServices.Update(enumerator, yuanRow);
		}
	}

	/// <summary>
	/// Copies the current entries into an array one slot longer and fills the new last slot from
	/// the row. Missing or non-numeric numeric columns become 0 through GetSKInfoInt.
	/// </summary>
	public virtual void AddAS(yuan.YuanMemoryDB.YuanRow rows)
	{
		GameSkill[] aSs = null;
		aSs = DungeonControl.AllSkiss;
		DungeonControl.AllSkiss = new GameSkill[aSs.Length + 1];
		for (int i = 0; i < aSs.Length; i++)
		{
			DungeonControl.AllSkiss[i] = aSs[i];
		}
		DungeonControl.AllSkiss[aSs
			.Length] = new GameSkill();
		DungeonControl.AllSkiss[aSs.Length].sName
			= rows["Name"].YuanColumnText;
		DungeonControl.AllSkiss[aSs.Length].skillType
			= this.GetSKInfoInt(rows, "Type", 0);
		DungeonControl.AllSkiss[aSs.Length].startID
			= this.GetSKInfoInt(rows, "StartID", 0);
		DungeonControl.AllSkiss[aSs.Length].middleID
			= this.GetSKInfoInt(rows, "MiddleID", 0);
		DungeonControl.AllSkiss[aSs.Length].endID
			= this.GetSKInfoInt(rows, "EndID", 0);
		DungeonControl.AllSkiss[aSs.Length].scope
			= this.GetSKInfoInt(rows, "Scope", 0);
		DungeonControl.AllSkiss[aSs.Length].damageValue
			= this.GetSKInfoInt(rows, "DamageValue", 0);
		DungeonControl.AllSkiss[aSs.Length].damageType
			= this.GetSKInfoInt(rows, "DamageType", 0);
		DungeonControl.AllSkiss[aSs.Length].buffID
			= this.GetSKInfoInt(rows, "BuffID", 0);
		DungeonControl.AllSkiss[aSs.Length].buffValue
			= this.GetSKInfoInt(rows, "BuffValue", 0);
		DungeonControl.AllSkiss[aSs.Length].buffTime
			= this.GetSKInfoInt(rows, "BuffTime", 0);
		DungeonControl.AllSkiss[aSs.Length].sType
			= this.GetSKInfoInt(rows, "SkillType", 0);
		DungeonControl.AllSkiss[aSs.Length].info
			= rows["Info"].YuanColumnText;
		DungeonControl.AllSkiss[aSs.Length].batterNum
			= this.GetSKInfoInt(rows, "BatterNum", 0);
		DungeonControl.AllSkiss[aSs.Length].CoolDown
			= this.GetSKInfoInt(rows, "CoolDown", 0);
		DungeonControl.AllSkiss[aSs.Length].Cost
			= this.GetSKInfoInt(rows, "Expend", 0);
		DungeonControl.AllSkiss[aSs.Length].skillTime
			= this.GetSKInfoInt(rows, "skillTime", 0);
		// Scopes 0–3 use the first effect prefab and scope 4 the second; any other scope leaves
		// fxobject unset.
		int scope = DungeonControl.AllSkiss[aSs.Length].scope;
		switch (scope)
		{
		case 0:
		case 1:
		case 2:
		case 3:
			DungeonControl.AllSkiss[aSs
				.Length].fxobject = fbxPrefab1;
			break;
		default:	
			if (scope == 4)
			{
				DungeonControl.AllSkiss[aSs.Length].fxobject = fbxPrefab2;
			}
			break;
		}
	}

	/// <summary>
	/// Returns the parsed column value, or the default it when reading or parsing throws.
	/// </summary>
	public virtual int GetSKInfoInt(yuan.YuanMemoryDB.YuanRow rows, string bd, int it)
	{
		int result = 0;
		try
		{
			result = UnityBuiltins.parseInt(rows[bd].YuanColumnText);
			return result;
		}
		catch (Exception)
		{
			return it;
		}
	}

	/// <summary>
	/// Scans NPCInfo in order and returns the first row whose id equals the given text, or null if
	/// none does; SetMonsterAsID receives that row.
	/// </summary>
	public virtual yuan.YuanMemoryDB.YuanRow GetNMRowAsID(string id)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.NPCInfo.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["id"].YuanColumnText == id)
			{
				return yuanRow;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first GameItem row's ItemID whose LevelID text equals level exactly, so "6" does
	/// not match "06"; returns an empty string when nothing matches.
	/// </summary>
	public virtual string GetItemIDAsLevel(string level)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["LevelID"].YuanColumnText == level)
			{
				return yuanRow["ItemID"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Like GetItemIDAsLevel, but only rows of ItemType "5" count.
	/// </summary>
	public virtual string GetRewardItemIDAsLevel(string level)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["ItemType"].YuanColumnText == "5" && yuanRow["LevelID"].YuanColumnText == level)
			{
				return yuanRow["ItemID"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	public virtual string GetItemIDAsLevelAndType(string level, string Type)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["LevelID"].YuanColumnText == level && yuanRow["ItemType"].YuanColumnText == Type)
			{
				return yuanRow["ItemID"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Compares only the first four characters of ID, so ids carrying a suffix such as ",01" still
	/// find their row.
	/// </summary>
	public virtual string GetItemNameAsID(string ID)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["ItemID"].YuanColumnText == ID.Substring(0, 4))
			{
				return yuanRow["Name"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	public virtual string GetItemLevelAsID(string ID)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["ItemID"].YuanColumnText == ID)
			{
				return yuanRow["LevelID"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Compares the first four characters, and skips the comparison for ids of three characters or
	/// fewer.
	/// </summary>
	public virtual string GetItemValueAsID(string ID)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.StoreItem.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (ID.Length > 3 && yuanRow["ItemID"].YuanColumnText == ID.Substring(0, 4))
			{
				return yuanRow["ItemValue"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Matches on the id column and returns NPCName; GetNPCNameAsbianhao returns the same column
	/// but matches on NPCID.
	/// </summary>
	public virtual string GetNPCNameAsID(string id)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.NPCInfo.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["id"].YuanColumnText == id)
			{
				return yuanRow["NPCName"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	public virtual string GetNPCNameAsbianhao(string id)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.NPCInfo.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["NPCID"].YuanColumnText == id)
			{
				return yuanRow["NPCName"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Maps an NPCInfo id to its NPCID, which the prefab resource name is built from.
	/// </summary>
	public virtual string GetNPCIDAsID(string id)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.NPCInfo.Rows);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is yuan.YuanMemoryDB.YuanRow))
			{
				current = RuntimeServices.Coerce(current, typeof(yuan.YuanMemoryDB.YuanRow));
			}
			yuanRow = (yuan.YuanMemoryDB.YuanRow)current;
			if (yuanRow["id"].YuanColumnText == id)
			{
				return yuanRow["NPCID"].YuanColumnText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Reads a numeric column from this map's row in yt; when there is no row, the column is
	/// missing or the value is not a number, it returns the default it.
	/// </summary>
	public virtual int GetBDInfoInt(string bd, int it)
	{
		int result = 0;
		try
		{
			result = UnityBuiltins.parseInt(this.yt.Rows[0][bd].YuanColumnText);
			return result;
		}
		catch (Exception)
		{
			return it;
		}
	}

	/// <summary>
	/// The result starts true only if the scene has at least one spawn point or task object, so an
	/// empty scene never counts as clear. Any uncleared boss point or unfinished task object makes
	/// it false; ordinary enemy points are not checked.
	/// </summary>
	public virtual bool isDungeonClear()
	{
		bool flag;
		flag = default(bool);
		int num = 0;
		if (this.MonsterSp.Length > 0 || this.MonsterPrd.Length > 0)
		{
			flag = true;
		}
		num = 0;
		while (num < this.MonsterSp.Length)
		{
			if (!this.MonsterSp[num].IsCleared()
				&& (this.MonsterSp[num].spType == SpawnPointType.boss1 || this.MonsterSp[num].spType == SpawnPointType.boss2))
			{
				flag = false;
			}
			num++;
		}
		num = 0;
		while (num < this.MonsterPrd.Length)
		{
			if (!this.MonsterPrd[num].clear)
			{
				flag = false;
			}
			num++;
		}
		return flag;
	}

	/// <summary>
	/// Same as isDungeonClear, except that every spawn point, ordinary enemies included, must be
	/// cleared.
	/// </summary>
	public virtual bool isAutoAttackDungeonClear()
	{
		bool flag;
		flag = default(bool);
		int num = 0;
		if (this.MonsterSp.Length > 0 || this.MonsterPrd.Length > 0)
		{
			flag = true;
		}
		num = 0;
		while (num < this.MonsterSp.Length)
		{
			if (!this.MonsterSp[num].IsCleared())
			{
				flag = false;
			}
			num++;
		}
		num = 0;
		while (num < this.MonsterPrd.Length)
		{
			if (!this.MonsterPrd[num].clear)
			{
				flag = false;
			}
			num++;
		}
		return flag;
	}

	/// <summary>
	/// Returns true while the dungeon is not yet clear.
	/// </summary>
	public virtual bool canBackTown()
	{
		int result;
		if (this.isDungeonClear())
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	/// <summary>
	/// Map200 never finishes, alreadyRewards blocks repeats, and Map911 and Map912 only open UI
	/// panel 48. Other maps start wanchengFuBen and report map state 1 to the server.
	/// </summary>
	public virtual void LookBoss()
	{
		this.allClear = this.isDungeonClear();
		if (this.allClear && Application.loadedLevelName != "Map200" && !DungeonControl.alreadyRewards)
		{
			if (Application.loadedLevelName != "Map911" && Application.loadedLevelName != "Map912")
			{
				base.StartCoroutine_Auto(this.wanchengFuBen());
				ServerRequest.requestChangeMapState(1);
			}
			else
			{
				base.StartCoroutine_Auto(AllManage.UIALLPCStatic.show48());
			}
		}
	}

	/// <summary>
	/// The win animation runs to the end before the floor is reported to the server and the tower
	/// UI continues.
	/// </summary>
	public virtual IEnumerator LookTowerMonster()
	{
		this.allClear = this.isAutoAttackDungeonClear();
		if (this.allClear)
		{
			yield return base.StartCoroutine_Auto(this.Showwin());
			ServerRequest.requestTowerFloorFinish(UIControl.towerNum);
			base.StartCoroutine_Auto(AllManage.UICLStatic.TowerFloorFinish());
		}
		yield break;
	}

	/// <summary>
	/// Marks the run done, pauses every MonsterAI and stops the player's auto attack before
	/// choosing how to finish.
	/// </summary>
	public virtual IEnumerator wanchengFuBen()
	{
		Debug.Log("K__________wanchengFuBen");
		this.DungeonIsDone = true;
		MonsterAI[] MAI = UnityEngine.Object.FindObjectsOfType(typeof(MonsterAI)) as MonsterAI[];
		int num = 0;
		int num2 = MAI.Length;
		while (num != num2)
		{
			MAI[num].gameObject.SendMessage("PauseAttack", true, SendMessageOptions.DontRequireReceiver);
			num++;
		}
		if (AllManage.pAIStatic)
		{
			AllManage.pAIStatic.StopAutoAttack();
		}
		// On difficulty 5, the next map id is the current one plus 1, so "112" leads to "113". If
		// yt1 has that map, after three seconds a trigger is placed at the "end" object and a
		// 5-second prompt appears; isHeroDungeonGo then makes Update repeat the prompt.
		if (DungeonControl.NowMapLevel == 5)
		{
			this.useNextMap = (UnityBuiltins.parseInt(this.mtw.thisMapID) + 1).ToString();
			if (!(this.yt1.SelectRowEqual("MapID", this.useNextMap) == null))
			{
				yield return new WaitForSeconds(3f);
				this.useEnd = GameObject.Find("end");
				GameObject gameObject = null;
				gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.useNextTrigger);
				gameObject.transform.position = this.useEnd.transform.position;
				base.StartCoroutine_Auto(AllManage.timeDJStatic.Show(base.gameObject, "lookIsNextMapLevel", "LaterDone", 5f, "messages025", "messages026", "messages027", false));
				this.isHeroDungeonGo = true;
			}
			else
			{
				base.StartCoroutine_Auto(this.ShowTanKuang());
			}
		}
		else
		{
			base.StartCoroutine_Auto(this.ShowTanKuang());
		}
		// Recording "1" and pushing it lets StartSetAttr on clients that join later finish the run
		// at once.
		DungeonControl.staticRoomSP["DungeonDone"] = "1";
		AllManage.dungclStatic.SetMonsterStaticRoom();
		yield break;
	}

	/// <summary>
	/// Callback of the next-map prompt: it pauses every Enemy-tagged object and sends the player
	/// toward the "end" object. It always returns false.
	/// </summary>
	public virtual bool lookIsNextMapLevel()
	{
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Enemy");
		int num = 0;
		GameObject[] array2 = array;
		while (num != array2.Length)
		{
			array2[num].SendMessage("PauseAttack", true, SendMessageOptions.DontRequireReceiver);
			num++;
		}
		if (this.useEnd)
		{
			AllManage.mtwStatic.FindWay(this.useEnd.transform.position);
		}
		return false;
	}

	/// <summary>
	/// Only the first call hands out rewards: it sets the static guard, plays Showwin, tells the
	/// task worker the map and difficulty are done, then runs DoneCard. Later calls go straight to
	/// FanHui.
	/// </summary>
	public virtual IEnumerator ShowTanKuang()
	{
		if (!DungeonControl.alreadyRewards)
		{
			this.DungeonIsDone = true;
			DungeonControl.alreadyRewards = true;
			yield return new WaitForSeconds(1f);
			yield return base.StartCoroutine_Auto(this.Showwin());
			this.mtw.DoneDungeon(this.mtw.thisMapID, DungeonControl.NowMapLevel);
			this.NowDone();
		}
		else
		{
			yield return new WaitForSeconds(1f);
			this.FanHui();
		}
		yield break;
	}

	/// <summary>
	/// Outside the main city (MapType.zhucheng), it closes the UI and starts a 20-second countdown
	/// whose callback is DungeonClose.
	/// </summary>
	public virtual void FanHui()
	{
		if (UIControl.mapType != MapType.zhucheng)
		{
			this.show0();
			base.StartCoroutine_Auto(AllManage.timeDJStatic.Show(base.gameObject, "DungeonClose", "LaterDone", 20f, "messages028", "messages029", "messages030", true));
			AllManage.UICLStatic.showDeadYield = false;
		}
	}

	/// <summary>
	/// Plays the win board over about 2.2 seconds plus two frames: board and shield tweens, sound
	/// at 0.3 s, win tween at 0.8 s, a 0.1 s particle burst at 1.1 s, and the board hidden one
	/// second after that.
	/// </summary>
	public virtual IEnumerator Showwin()
	{
		AllManage.UICLStatic.showDeadYield = true;
		AllManage.UICLStatic.MakePreWin();
		yield return null;
		yield return null;
		this.WinBordUI.enabled = true;
		this.WinBordUI.gameObject.SetActiveRecursively(true);
		this.TweenWin.gameObject.SetActiveRecursively(false);
		this.WinBord.Play(true);
		this.TweenDun.Play(true);
		yield return new WaitForSeconds(0.3f);
		if (this.WinBord)
		{
			this.WinBord.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		if (this.TweenWin)
		{
			this.TweenWin.Play(true);
		}
		if (this.TweenWin)
		{
			this.TweenWin.gameObject.SetActiveRecursively(true);
		}
		yield return new WaitForSeconds(0.3f);
		if (this.emits != null)
		{
			for (int i = 0; i < this.emits.Length; i++)
			{
				if (this.emits[i])
				{
					this.emits[i].emit = true;
				}
			}
		}
		this.TweenWin.audio.Play();
		yield return new WaitForSeconds(0.1f);
		if (this.emits != null)
		{
			for (int i = 0; i < this.emits.Length; i++)
			{
				if (this.emits[i])
				{
					this.emits[i].emit = false;
				}
			}
		}
		yield return new WaitForSeconds(1f);
		if (this.WinBordUI)
		{
			this.WinBordUI.gameObject.audio.Play();
		}
		if (this.WinBordUI)
		{
			this.WinBordUI.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// When Time.time passes Gtime during the next-map phase, the prompt is shown again and Gtime
	/// moves five seconds ahead; at 12.4 s Gtime becomes 17.
	/// </summary>
	public virtual void Update()
	{
		if (!(Time.time <= this.Gtime) && this.isHeroDungeonGo)
		{
			this.Gtime = (int)(Time.time + 5f);
			base.StartCoroutine_Auto(AllManage.timeDJStatic.Show(base.gameObject, "lookIsNextMapLevel", "LaterDone", 5f, "messages025", "messages026", "messages027", false));
		}
	}

	/// <summary>
	/// Prepares the result panel, computes the run's score parts and sends them to the server;
	/// returnDoneCard shows the reply.
	/// </summary>
	public virtual void DoneCard()
	{
		if (AllManage.UICLStatic.GroundLiaoTian)
		{
			AllManage.UICLStatic.GroundLiaoTian.SetActiveRecursively(false);
		}
		base.StartCoroutine_Auto(AllManage.UIALLPCStatic.show30());
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages054");
		AllManage.AllMge.Keys.Add(AllManage.mtwStatic.SaoDangTimes + string.Empty);
		AllManage.AllMge.SetLabelLanguageAsID(this.LabelTimesSaoDang);
		// In the main city both button groups are moved to y 3000 until btnShowEndCard brings the
		// second group back.
		if (UIControl.mapType == MapType.zhucheng)
		{
			Vector3 buttonsPos1 = this.DoneButtons1.localPosition;
			buttonsPos1.y = 3000f;
			this.DoneButtons1.localPosition = buttonsPos1;
			Vector3 buttonsPos2 = this.DoneButtons2.localPosition;
			buttonsPos2.y = 3000f;
			this.DoneButtons2.localPosition = buttonsPos2;
		}
		Vector3 usePos = this.ParentDungeonUse.localPosition;
		usePos.y = -22f;
		this.ParentDungeonUse.localPosition = usePos;
		// Resets the star tweens left from the previous xingxing value so the next result starts
		// with hidden stars.
		for (int i = 0; i < this.xingxing; i++)
		{
			this.TweenXings[i].gameObject.transform.localScale = new Vector3(120f, 120f, 1f);
			this.TweenXingsIcon[i].enabled = false;
		}
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		UIControl.isYtFuben = false;
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Enemy");
		int num5 = 0;
		GameObject[] array2 = array;
		while (num5 != array2.Length)
		{
			array2[num5].SendMessage("PauseAttack", true, SendMessageOptions.DontRequireReceiver);
			num5++;
		}
		this.timeSpawn = InRoom.GetInRoomInstantiate().serverTime - DateTime.Parse(this.TimeStart);
		// For example, one death and two potions give 1000 − 500 − 200 = 300.
		this.FenXiaohao = Mathf.Clamp(1000 - this.TimesDead * 500 - this.TimesXuePing * 100, 0, 1000);
		if (this.TimesDead != 0 || this.TimesXuePing != 0)
		{
			AllManage.isDie = true;
		}
		// A map at level 30 for a player at level 32 gives (30 − 32) × 100 + 500 = 300.
		this.useInt = (DungeonControl.level - UnityBuiltins.parseInt(AllManage.psStatic.Level)) * 100 + 500;
		this.useInt = Mathf.Clamp(this.useInt, 0, 1000);
		// Seconds left from DungeonTime, clamped to −480..480; a slower run gives a negative
		// value.
		this.FenTime = Mathf.Clamp((int)(this.DungeonTime - this.timeSpawn.TotalSeconds), -480, 480);
		this.Fzongfen = 500f + (float)this.FenTime + (float)this.FenXiaohao + (float)this.useInt;
		this.pss = (PlayerStatus[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus));
		float enemyTotal = 0f;
		float enemyCleared = 0f;
		// enemyClear is the share of ordinary enemy points that are cleared; 8 of 10 gives 0.8.
		for (int j = 0; j < this.MonsterSp.Length; j++)
		{
			if (this.MonsterSp[j].spType == SpawnPointType.Enemy)
			{
				enemyTotal += 1f;
				if (this.MonsterSp[j].IsCleared())
				{
					enemyCleared += 1f;
				}
			}
		}
		this.enemyClear = enemyCleared / enemyTotal;
		// The star record column depends on difficulty: 1 uses DuplicateEvaNormal, 2
		// DuplicateEvaDungeon, and any other level DuplicateEvaElite. The value is built from the
		// current bili, which DoneCard does not compute itself.
		if (DungeonControl.NowMapLevel == 1)
		{
			this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText;
			this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
		}
		else
		{
			if (DungeonControl.NowMapLevel == 2)
			{
				this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText;
				this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
			}
			else
			{
				this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText;
				this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
			}
		}
		// The server request is made inside the loading overlay. nowWillDoneCard is set afterwards
		// so that returnDoneCard accepts the reply.
		PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate
		{
			InRoom.GetInRoomInstantiate().DoneCard(this.TimesDead, this.TimesXuePing, DungeonControl.level, this.FenTime, this.UseXXStr, this.pss.Length, DungeonControl.NowMapLevel, this.RanItem, this.pickGold, this.pickBlood, this.enemyClear, this.mtwMapID);
		});
		this.nowWillDoneCard = true;
	}

	/// <summary>
	/// Handles the server reply to DoneCard. objs[0] is gold, [2] the card ids, [3] stars, [4]
	/// total score, [5] the PVEPoint value, [6] exp, [7] blood, [8] hero stones, [9] team gold and
	/// [10] team exp.
	/// </summary>
	public virtual IEnumerator returnDoneCard(object[] objs)
	{
		AllManage.CardCLStatic.ObjBtns.SetActive(false);
		if (this.nowWillDoneCard)
		{
			this.nowWillDoneCard = false;
		}
		else
		{
			yield break;
		}
		AllManage.tsStatic.CloseFinger();
		this.GetBlood = RuntimeServices.UnboxInt32(objs[7]);
		this.TeamGold = RuntimeServices.UnboxInt32(objs[9]);
		this.TeamExp = RuntimeServices.UnboxInt32(objs[10]);
		if (this.GetBlood > 0)
		{
			this.LabelBlood.text = AllManage.AllMge.Loc.Get("info758") + this.GetBlood;
			if (this.SpriteBlood)
			{
				this.SpriteBlood.enabled = true;
			}
		}
		else
		{
			if (this.SpriteBlood)
			{
				this.SpriteBlood.enabled = false;
			}
		}
		int heroStone = RuntimeServices.UnboxInt32(objs[8]);
		if (heroStone <= 0)
		{
			this.ObjHeroGroup.SetActiveRecursively(false);
		}
		else
		{
			this.ObjHeroGroup.SetActiveRecursively(true);
			this.LabelHoreStone.text = "+" + objs[8];
		}
		if (this.ps.ForTheSoul <= 0)
		{
			this.ObjSoulGroup.SetActiveRecursively(false);
		}
		else
		{
			this.ObjSoulGroup.SetActiveRecursively(true);
			this.LabelSoul.text = "+ " + this.ps.ForTheSoul.ToString();
		}
		this.rewardIsDone = true;
		// bili is rebuilt from the server's total score; 1500 / 2000 gives 0.75.
		this.Fzongfen = RuntimeServices.UnboxSingle(objs[4]);
		this.bili = this.Fzongfen / this.float1;
		this.xingxing = RuntimeServices.UnboxInt32(objs[3]);
		if (DungeonControl.NowMapLevel == 1)
		{
			this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText;
			// The saved star value is twice the star count; 4 stars store 8, and
			// DoSetThisMapXXAsID keeps only a higher value.
			this.UseXXStr = this.DoSetThisMapXXAsID(this.xingxing * 2, this.UseXXStr);
			InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText = this.UseXXStr;
		}
		else
		{
			if (DungeonControl.NowMapLevel == 2)
			{
				this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText;
				this.UseXXStr = this.DoSetThisMapXXAsID(this.xingxing * 2, this.UseXXStr);
				InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText = this.UseXXStr;
			}
			else
			{
				this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText;
				this.UseXXStr = this.DoSetThisMapXXAsID(this.xingxing * 2, this.UseXXStr);
				InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText = this.UseXXStr;
			}
		}
		// Each star takes 0.35 seconds: the icon and tween, then a particle burst with sound that
		// is stopped 0.1 s later.
		for (int i = 0; i < this.xingxing; i++)
		{
			this.TweenXingsIcon[i].enabled = true;
			this.TweenXings[i].gameObject.SendMessage("Play", true, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.25f);
			this.ParticleXingXings[i].Emit();
			this.ParticleXingXings[i].audio.Play();
			yield return new WaitForSeconds(0.1f);
			this.ParticleXingXings[i].emit = false;
		}
		// DuplicatePoint grows by bili × 10 truncated; a bili of 0.75 adds 7.
		int point = (int)(this.bili * 10f);
		InventoryControl.yt.Rows[0]["DuplicatePoint"].YuanColumnText = (this.invcl.GetBDInfoInt("DuplicatePoint", 0) + point).ToString();
		this.FenExp = RuntimeServices.UnboxInt32(objs[6]);
		this.GetGold = RuntimeServices.UnboxInt32(objs[0]);
		AllManage.CardCLStatic.ObjBtns.SetActive(true);
		Vector3 btnPos = AllManage.CardCLStatic.ObjBtns.transform.localPosition;
		btnPos.y = -193f;
		AllManage.CardCLStatic.ObjBtns.transform.localPosition = btnPos;
		string[] itemIds = new string[5];
		this.donecardinvs = new InventoryItem[5];
		string[] cardIds = null;
		// objs[2] must hold at least five ids, one per reward card slot.
		for (int i = 0; i < this.donecardinvs.Length; i++)
		{
			object cardValue = objs[2];
			if (!(cardValue is string[]))
			{
				cardValue = RuntimeServices.Coerce(cardValue, typeof(string[]));
			}
			cardIds = (string[])cardValue;
			itemIds[i] = cardIds[i];
			this.donecardinvs[i] = AllResources.InvmakerStatic.GetItemInfo(itemIds[i], this.donecardinvs[i]);
		}
		// Each counter rises by a random 11..99 per frame until it reaches its target.
		this.useBool = false;
		while (!this.useBool)
		{
			this.showZongFen = this.ShowOneValuePlus(this.LabelZongFen, this.showZongFen, (int)this.Fzongfen, UnityEngine.Random.Range(11, 100), string.Empty, 0);
			yield return null;
		}
		string goldText = string.Empty;
		this.useBool = false;
		while (!this.useBool)
		{
			// Counts up to the server gold minus pickGold, then appends the picked-up gold as a
			// separate "+ n".
			this.showGold = this.ShowOneValuePlus(this.LabelGold, this.showGold, this.GetGold - this.pickGold, UnityEngine.Random.Range(11, 100), "+", 0);
			goldText = this.LabelGold.text;
			yield return null;
		}
		if (this.pickGold > 0)
		{
			this.LabelGold.text = this.LabelGold.text + ("+ " + this.pickGold);
		}
		this.useBool = false;
		// Team gold and team exp are counted only when positive; the label is rebuilt through
		// localization keys from the text captured after the previous count.
		while (!this.useBool && this.TeamGold > 0)
		{
			this.showTeamGold = this.ShowOneValuePlus(this.LabelGold, this.showTeamGold, this.TeamGold, UnityEngine.Random.Range(11, 100), "+", 0);
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(goldText + "+");
			AllManage.AllMge.Keys.Add(this.TeamGold.ToString());
			AllManage.AllMge.Keys.Add("info1254");
			AllManage.AllMge.SetLabelLanguageAsID(this.LabelGold);
			yield return null;
		}
		string expText = string.Empty;
		this.useBool = false;
		while (!this.useBool)
		{
			this.showExp = this.ShowOneValuePlus(this.LabelExp, this.showExp, this.FenExp, UnityEngine.Random.Range(11, 100), "+", 0);
			expText = this.LabelExp.text;
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool && this.TeamExp > 0)
		{
			this.ShowTeamExp = this.ShowOneValuePlus(this.LabelExp, this.ShowTeamExp, this.TeamExp, UnityEngine.Random.Range(11, 100), "+", 0);
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(expText + "+");
			AllManage.AllMge.Keys.Add(this.TeamExp.ToString());
			AllManage.AllMge.Keys.Add("info1254");
			AllManage.AllMge.SetLabelLanguageAsID(this.LabelExp);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showPVE = this.ShowOneValuePlus(this.LabelPVEPoint, this.showPVE, RuntimeServices.UnboxInt32(objs[5]), UnityEngine.Random.Range(11, 100), "+", 0);
			yield return null;
		}
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Below difficulty 5, prestige changes by −5 per difficulty step (level 3 gives −15).
		// Difficulty 5 gives −30 and one more AimHeroMission.
		if (DungeonControl.NowMapLevel < 5)
		{
			this.ps.AddPrestige(-1 * DungeonControl.NowMapLevel * 5);
		}
		else
		{
			InventoryControl.yt.Rows[0]["AimHeroMission"].YuanColumnText = (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["AimHeroMission"].YuanColumnText) + 1).ToString();
			this.ps.AddPrestige(-30);
		}
	}

	/// <summary>
	/// Shows the five reward cards from the last server reply. In the main city it brings back the
	/// second button group and keeps the first hidden.
	/// </summary>
	public virtual void btnShowEndCard()
	{
		base.StartCoroutine_Auto(AllManage.CardCLStatic.GoShowCards(this.donecardinvs, 1));
		AllManage.CardCLStatic.ObjParent.SetActive(false);
		if (UIControl.mapType == MapType.zhucheng)
		{
			Vector3 buttonsPos2 = this.DoneButtons2.localPosition;
			buttonsPos2.y = 0f;
			this.DoneButtons2.localPosition = buttonsPos2;
			Vector3 buttonsPos1 = this.DoneButtons1.localPosition;
			buttonsPos1.y = 3000f;
			this.DoneButtons1.localPosition = buttonsPos1;
		}
		if (this.EndAudio)
		{
			this.EndAudio.Play();
		}
	}

	/// <summary>
	/// Appends ",0" plus a count to every non-empty reward id, clamped from xingxing − 1..xingxing
	/// + 1 to 1..3; 2 stars give ",01" to ",03", and 5 stars always give ",03". Five items are then
	/// built, with higher MakeItemID1 ranges on difficulty 5 and RanItem in the slots where it is
	/// set.
	/// </summary>
	public virtual InventoryItem[] GetThisMapInventoryItems()
	{
		if (this.rewardItemStr[0] != string.Empty)
		{
			this.rewardItemStr[0] = this.rewardItemStr[0] + (",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3));
		}
		if (this.rewardItemStr[1] != string.Empty)
		{
			this.rewardItemStr[1] = this.rewardItemStr[1] + (",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3));
		}
		if (this.rewardItemStr[2] != string.Empty)
		{
			this.rewardItemStr[2] = this.rewardItemStr[2] + (",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3));
		}
		InventoryItem[] items = null;
		items = new InventoryItem[5];
		string itemId = string.Empty;
		if (DungeonControl.NowMapLevel == 5)
		{
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(2, 4));
			items[0] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[0]);
			itemId = this.rewardItemStr[UnityEngine.Random.Range(0, 3)];
			itemId = this.RanItem;
			if (itemId == string.Empty)
			{
				itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(2, 4));
			}
			items[1] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[1]);
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(3, 5));
			items[2] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[2]);
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(4, 6));
			items[3] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[3]);
			itemId = this.RanItem;
			if (itemId == string.Empty)
			{
				itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(4, 6));
			}
			items[4] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[4]);
		}
		else
		{
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(1, 3));
			items[0] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[0]);
			itemId = this.rewardItemStr[UnityEngine.Random.Range(0, 3)];
			if (itemId == string.Empty)
			{
				itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(1, 3));
			}
			items[1] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[1]);
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(2, 4));
			items[2] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[2]);
			itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(3, 5));
			items[3] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[3]);
			itemId = this.RanItem;
			if (itemId == string.Empty)
			{
				itemId = AllResources.staticLT.MakeItemID1(itemId, UnityEngine.Random.Range(3, 5));
			}
			items[4] = AllResources.InvmakerStatic.GetItemInfo(itemId, items[4]);
		}
		return items;
	}

	public virtual void NowDone()
	{
		this.DoneCard();
	}

	/// <summary>
	/// Named as the second callback of the countdown prompts; it does nothing.
	/// </summary>
	public virtual void LaterDone()
	{
	}

	/// <summary>
	/// Also mirrors the count into AllManage.TimeXuepingNum.
	/// </summary>
	public virtual void OneXuePing()
	{
		this.TimesXuePing++;
		AllManage.TimeXuepingNum = this.TimesXuePing;
	}

	public virtual void OneDead()
	{
		this.TimesDead++;
	}

	/// <summary>
	/// NowStr holds entries "key,value;" where key is MainTaskWork.MapID followed by NowMapLevel.
	/// For key K, "K,5;" with XX 7 becomes "K,7;", with XX 3 it stays "K,5;", and when K is absent
	/// "K,7;" is appended. Entries of two characters or fewer are not matched, but any non-empty
	/// one is kept.
	/// </summary>
	public virtual string DoSetThisMapXXAsID(int XX, string NowStr)
	{
		bool found = false;
		string[] entries = null;
		string[] parts = null;
		entries = NowStr.Split(this.Fstr.ToCharArray());
		for (int i = 0; i < entries.Length; i++)
		{
			if (entries[i].Length > 2)
			{
				parts = entries[i].Split(this.Dstr.ToCharArray());
				if (parts[0] == MainTaskWork.MapID + DungeonControl.NowMapLevel)
				{
					if (XX > UnityBuiltins.parseInt(parts[1]))
					{
						parts[1] = XX.ToString();
						entries[i] = parts[0] + "," + parts[1];
					}
					found = true;
				}
			}
		}
		NowStr = string.Empty;
		for (int i = 0; i < entries.Length; i++)
		{
			if (entries[i].Length > 0)
			{
				NowStr += entries[i] + ";";
			}
		}
		if (!found)
		{
			NowStr += MainTaskWork.MapID + DungeonControl.NowMapLevel + "," + XX + ";";
		}
		return NowStr;
	}

	/// <summary>
	/// Returns false as soon as an entry's key equals nowMap, and true when none does.
	/// </summary>
	public virtual bool LookThisMapIsDone(string nowMap, string NowStr)
	{
		string[] entries = null;
		string[] parts = null;
		entries = NowStr.Split(this.Fstr.ToCharArray());
		for (int i = 0; i < entries.Length; i++)
		{
			if (entries[i].Length > 2)
			{
				parts = entries[i].Split(this.Dstr.ToCharArray());
				if (parts[0] == nowMap)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Scores the run locally without the server. It shows panel 26, moves the three chests to x
	/// 1000 and fills the chest cost labels before counting up the results.
	/// </summary>
	public virtual IEnumerator DoneDungeon()
	{
		base.StartCoroutine_Auto(AllManage.UIALLPCStatic.show26());
		yield return null;
		yield return null;
		yield return null;
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages054");
		AllManage.AllMge.Keys.Add(AllManage.mtwStatic.SaoDangTimes + string.Empty);
		AllManage.AllMge.SetLabelLanguageAsID(this.LabelTimesSaoDang);
		if (UIControl.mapType == MapType.zhucheng)
		{
			Vector3 buttonsPos1 = this.DoneButtons1.localPosition;
			buttonsPos1.y = 3000f;
			this.DoneButtons1.localPosition = buttonsPos1;
			Vector3 buttonsPos2 = this.DoneButtons2.localPosition;
			buttonsPos2.y = 0f;
			this.DoneButtons2.localPosition = buttonsPos2;
		}
		for (int i = 0; i < this.xingxing; i++)
		{
			this.TweenXings[i].gameObject.transform.localScale = new Vector3(120f, 120f, 1f);
			this.TweenXingsIcon[i].enabled = false;
		}
		Vector3 boxPos1 = this.DungOpenB.trans1.localPosition;
		boxPos1.x = 1000f;
		this.DungOpenB.trans1.localPosition = boxPos1;
		Vector3 boxPos2 = this.DungOpenB.trans2.localPosition;
		boxPos2.x = 1000f;
		this.DungOpenB.trans2.localPosition = boxPos2;
		Vector3 boxPos3 = this.DungOpenB.trans3.localPosition;
		boxPos3.x = 1000f;
		this.DungOpenB.trans3.localPosition = boxPos3;
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		UIControl.isYtFuben = false;
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages055");
		// Chest cost is player level / 5 clamped to 2..22, so level 37 costs 7 and the third chest
		// twice that, 14; open2 and open3 ask for the same amounts.
		AllManage.AllMge.Keys.Add(Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) + string.Empty);
		AllManage.AllMge.Keys.Add("messages053");
		AllManage.AllMge.SetLabelLanguageAsID(this.LabelBoxCostBlood2);
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages055");
		AllManage.AllMge.Keys.Add(Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) * 2 + string.Empty);
		AllManage.AllMge.Keys.Add("messages053");
		AllManage.AllMge.SetLabelLanguageAsID(this.LabelBoxCostBlood3);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		for (int i = 0; i < enemies.Length; i++)
		{
			enemies[i].SendMessage("PauseAttack", true, SendMessageOptions.DontRequireReceiver);
		}
		this.TweenDC.Play(true);
		this.timeSpawn = InRoom.GetInRoomInstantiate().serverTime - DateTime.Parse(this.TimeStart);
		this.FenXiaohao = Mathf.Clamp(1000 - this.TimesDead * 500 - this.TimesXuePing * 100, 0, 1000);
		this.useInt = (DungeonControl.level - UnityBuiltins.parseInt(AllManage.psStatic.Level)) * 100 + 500;
		this.useInt = Mathf.Clamp(this.useInt, 0, 1000);
		// Time is clamped to only ±20 here. With FenTime 20, FenXiaohao 1000 and useInt 500, the
		// total is 2020, so bili is 1.01 and the run gets 5 stars.
		this.FenTime = Mathf.Clamp((int)(this.DungeonTime - this.timeSpawn.TotalSeconds), -20, 20);
		this.Fzongfen = 500f + (float)this.FenTime + (float)this.FenXiaohao + (float)this.useInt;
		this.bili = this.Fzongfen / this.float1;
		// Stars come from bili in quarters: below 0.25 gives 1, then 2, 3 and 4, and 1.0 or more
		// gives 5.
		if (this.bili < 0.25f)
		{
			this.xingxing = 1;
		}
		else if (this.bili < 0.5f)
		{
			this.xingxing = 2;
		}
		else if (this.bili < 0.75f)
		{
			this.xingxing = 3;
		}
		else if (this.bili < 1f)
		{
			this.xingxing = 4;
		}
		else
		{
			this.xingxing = 5;
		}
		if (DungeonControl.NowMapLevel == 1)
		{
			this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText;
			this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
			InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText = this.UseXXStr;
		}
		else if (DungeonControl.NowMapLevel == 2)
		{
			this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText;
			this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
			InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText = this.UseXXStr;
		}
		else
		{
			this.UseXXStr = InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText;
			this.UseXXStr = this.DoSetThisMapXXAsID((int)(this.bili * 10f), this.UseXXStr);
			InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText = this.UseXXStr;
		}
		int point = (int)(this.bili * 10f);
		InventoryControl.yt.Rows[0]["DuplicatePoint"].YuanColumnText = (this.invcl.GetBDInfoInt("DuplicatePoint", 0) + point).ToString();
		// Three stars at level 30 give 3 × 30 × 200 = 18000 exp and 3 × 2 × 30 × 20 = 3600 gold.
		this.FenExp = this.xingxing * DungeonControl.level * 200;
		this.GetGold = this.xingxing * 2 * DungeonControl.level * 20;
		if (this.rewardItemStr[0] != string.Empty)
		{
			this.rewardItemStr[0] = this.rewardItemStr[0] + ",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3);
		}
		if (this.rewardItemStr[1] != string.Empty)
		{
			this.rewardItemStr[1] = this.rewardItemStr[1] + ",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3);
		}
		if (this.rewardItemStr[2] != string.Empty)
		{
			this.rewardItemStr[2] = this.rewardItemStr[2] + ",0" + Mathf.Clamp(this.xingxing + UnityEngine.Random.Range(-1, 2), 1, 3);
		}
		yield return new WaitForSeconds(1.5f);
		// Counts in order: kills, seconds, minutes, hours, consumption score, level-difference
		// score, total and exp. The time fields pass Lth 1 so they show two digits.
		this.useBool = false;
		while (!this.useBool)
		{
			this.showJiSha = this.ShowOneValuePlus(this.LabelJiSha, this.showJiSha, DungeonControl.DungeonJiSha, 1, string.Empty, 0);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showTime3 = this.ShowOneValuePlus(this.LabelTime3, this.showTime3, this.timeSpawn.Seconds, UnityEngine.Random.Range(1, 4), ":", 1);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showTime2 = this.ShowOneValuePlus(this.LabelTime2, this.showTime2, this.timeSpawn.Minutes, UnityEngine.Random.Range(1, 4), ":", 1);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showTime1 = this.ShowOneValuePlus(this.LabelTime1, this.showTime1, this.timeSpawn.Hours, UnityEngine.Random.Range(1, 4), string.Empty, 1);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showXiaoHao = this.ShowOneValuePlus(this.LabelXiaoHao, this.showXiaoHao, this.FenXiaohao, UnityEngine.Random.Range(11, 40), string.Empty, 0);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showJiQiao = this.ShowOneValuePlus(this.LabelJiQiao, this.showJiQiao, this.useInt, UnityEngine.Random.Range(11, 100), string.Empty, 0);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showZongFen = this.ShowOneValuePlus(this.LabelZongFen, this.showZongFen, (int)this.Fzongfen, UnityEngine.Random.Range(11, 100), string.Empty, 0);
			yield return null;
		}
		this.useBool = false;
		while (!this.useBool)
		{
			this.showExp = this.ShowOneValuePlus(this.LabelExp, this.showExp, this.FenExp, UnityEngine.Random.Range(11, 100), "+", 0);
			yield return null;
		}
		for (int star = 0; star < this.xingxing; star++)
		{
			this.TweenXingsIcon[star].enabled = true;
			this.TweenXings[star].Play(true);
			yield return new WaitForSeconds(0.25f);
			this.ParticleXingXings[star].Emit();
			this.ParticleXingXings[star].audio.Play();
			yield return new WaitForSeconds(0.1f);
			this.ParticleXingXings[star].emit = false;
		}
		// Moves ObjDangBan off screen to y 5000 once the stars have played.
		Vector3 coverPos = this.ObjDangBan.localPosition;
		coverPos.y = 5000f;
		this.ObjDangBan.localPosition = coverPos;
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (DungeonControl.NowMapLevel < 5)
		{
			this.ps.AddPrestige(-1 * DungeonControl.NowMapLevel * 5);
		}
		else
		{
			InventoryControl.yt.Rows[0]["AimHeroMission"].YuanColumnText = (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["AimHeroMission"].YuanColumnText) + 1).ToString();
			this.ps.AddPrestige(-30);
		}
		InventoryControl.yt.Rows[0]["AimFinshMission"].YuanColumnText = (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["AimFinshMission"].YuanColumnText) + 1).ToString();
		// AimTeamMission grows only when more than one PlayerStatus is in the scene.
		PlayerStatus[] players = (PlayerStatus[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus));
		if (players.Length > 1)
		{
			InventoryControl.yt.Rows[0]["AimTeamMission"].YuanColumnText = (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["AimTeamMission"].YuanColumnText) + 1).ToString();
		}
	}

	/// <summary>
	/// Sets every displayed counter to its target, so the next ShowOneValuePlus call in each
	/// running loop sets useBool at once and the count-up finishes.
	/// </summary>
	public virtual void EndNow()
	{
		this.showJiSha = DungeonControl.DungeonJiSha;
		this.showTime3 = this.timeSpawn.Seconds;
		this.showTime2 = this.timeSpawn.Minutes;
		this.showTime1 = this.timeSpawn.Hours;
		this.showXiaoHao = this.FenXiaohao;
		this.showJiQiao = this.useInt;
		this.showZongFen = (int)this.Fzongfen;
		this.showExp = this.FenExp;
		this.showGold = this.GetGold;
		this.showTeamGold = this.TeamGold;
		this.ShowTeamExp = this.TeamExp;
	}

	/// <summary>
	/// Adds iPlus while below iEnd, then snaps to iEnd and sets useBool once reached; a start above
	/// iEnd snaps down at once. With Lth 1, single digits get a leading zero, so 7 with prefix ":"
	/// shows ":07".
	/// </summary>
	public virtual int ShowOneValuePlus(UILabel label, int iStart, int iEnd, int iPlus, string otherStr, int Lth)
	{
		if (iStart < iEnd)
		{
			iStart += iPlus;
		}
		if (iStart >= iEnd)
		{
			iStart = iEnd;
			this.useBool = true;
		}
		if (Lth == 1)
		{
			if (iStart.ToString().Length < 2)
			{
				label.text = otherStr + "0" + iStart.ToString();
			}
			else
			{
				label.text = otherStr + iStart.ToString();
			}
		}
		else
		{
			label.text = otherStr + iStart.ToString();
		}
		return iStart;
	}

	public virtual void OnApplicationExit()
	{
		YuanUnityPhoton.GetYuanUnityPhotonInstantiate().peer.Disconnect();
	}

	/// <summary>
	/// Asks for power confirmation: the HeroDungeon cost on difficulty 5, otherwise the Dungeon
	/// cost. The answer arrives in canDungeonReLoad.
	/// </summary>
	public virtual void DungeonReLoad()
	{
		if (this.ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (DungeonControl.NowMapLevel == 5)
		{
			AllManage.AllMge.TipsNewPower(CostPowerType.HeroDungeon, DungeonControl.NowMapLevel, 0, string.Empty, base.gameObject, "canDungeonReLoad");
		}
		else
		{
			AllManage.AllMge.TipsNewPower(CostPowerType.Dungeon, DungeonControl.NowMapLevel, 0, string.Empty, base.gameObject, "canDungeonReLoad");
		}
	}

	/// <summary>
	/// On confirmation, difficulty 5 restarts from the first map of its series: "Map" plus scene
	/// name characters 3–4 plus "1", so "Map113" becomes "Map111". Other difficulties reload the
	/// current scene. The master client is handed over and a frame passes before the room is left.
	/// </summary>
	public virtual IEnumerator canDungeonReLoad(bool isBool)
	{
		if (isBool)
		{
			if (DungeonControl.NowMapLevel == 5)
			{
				Loading.Level = "Map" + Application.loadedLevelName.Substring(3, 2) + "1";
			}
			else
			{
				Loading.Level = Application.loadedLevelName;
			}
			Loading.AgainTimes++;
			Loading.YaoQingStr = PlayerInfo.mapName + string.Empty + Loading.AgainTimes;
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
			alljoy.DontJump = true;
			yield return null;
			PhotonNetwork.LeaveRoom();
			InRoom.isMessageQueueRunning = false;
			base.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
			base.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		}
	}

	public virtual void DungeonNextLoad()
	{
		InRoom.GetInRoomInstantiate().IsTeamHead();
	}

	/// <summary>
	/// Loads useNextMap and rebuilds YaoQingStr as the level name plus NowMapLevel plus the old
	/// string from index 6 on, which needs an old string of at least six characters; "Map113" at
	/// difficulty 5 starts "Map1135".
	/// </summary>
	public virtual IEnumerator TeamHeadNextLoad()
	{
		Loading.Level = "Map" + this.useNextMap;
		Loading.AgainTimes++;
		Loading.YaoQingStr = PlayerInfo.mapName + string.Empty + Loading.AgainTimes;
		Loading.YaoQingStr = Loading.Level + string.Empty + DungeonControl.NowMapLevel + Loading.YaoQingStr.Substring(6, Loading.YaoQingStr.Length - 6);
		UIControl.teamHeadMapName = Loading.Level + DungeonControl.NowMapLevel;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		alljoy.DontJump = true;
		yield return null;
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning = false;
		base.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// Waits until this client is no longer master before destroying its networked objects.
	/// </summary>
	public virtual IEnumerator desP()
	{
		while (PhotonNetwork.isMasterClient)
		{
			yield return null;
		}
		PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
	}

	/// <summary>
	/// Leaves the temporary team, destroys this player's networked objects and loads the loading
	/// scene with ReLevel as the target.
	/// </summary>
	public virtual IEnumerator DungeonClose()
	{
		InRoom.GetInRoomInstantiate().RemoveTempTeam();
		Loading.Level = DungeonControl.ReLevel;
		PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
		AllManage.UICLStatic.RemoveAllTeam();
		alljoy.DontJump = true;
		yield return null;
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning = false;
		base.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		base.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// Rolls the contents of every chest whose first transform is not at x 0. Chest 1 gives
	/// rewardItemStr[0] on 81..99 of 0..99 (19 %), otherwise a MakeItemID1 item of quality 2 or 1.
	/// Items carry over between chests because the same locals are reused.
	/// </summary>
	public virtual void CreateOtherInvsSet()
	{
		InventoryItem item1 = null;
		InventoryItem item2 = null;
		InventoryItem item3 = null;
		InventoryItem item4 = null;
		string itemId = null;
		int chance = 0;
		if (this.DungOpenB.trans1.localPosition.x != 0)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 80)
			{
				item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 50)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 1);
				}
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
			}
			// The extra RanItem roll passes above 7000 − weight / 2 on 0..9999; a weight of 200
			// passes above 6900, about 31 %.
			chance = UnityEngine.Random.Range(0, 10000);
			if (chance > 7000 - this.RanItemProbability / 2 && this.RanItem != string.Empty)
			{
				itemId = this.RanItem;
				item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
			}
			this.DungOpenB.ShowWeaponAsID(item1, item2, item3, item4, 1);
			this.ObjBaoXiang[0].SetActiveRecursively(false);
		}
		if (this.DungOpenB.trans2.localPosition.x != 0)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 70)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
			}
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item2 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[1], item2);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 30)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 1);
				}
				item2 = AllResources.InvmakerStatic.GetItemInfo(itemId, item2);
			}
			chance = UnityEngine.Random.Range(0, 10000);
			if (chance > 7000 - this.RanItemProbability && this.RanItem != string.Empty)
			{
				itemId = this.RanItem;
				item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
			}
			this.DungOpenB.ShowWeaponAsID(item1, item2, item3, item4, 2);
			this.ObjBaoXiang[1].SetActiveRecursively(false);
		}
		if (this.DungOpenB.trans3.localPosition.x != 0)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 30)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
			}
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item2 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[1], item2);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 70)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 4);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				item2 = AllResources.InvmakerStatic.GetItemInfo(itemId, item2);
			}
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item3 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[2], item3);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 40)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				item3 = AllResources.InvmakerStatic.GetItemInfo(itemId, item3);
			}
			chance = UnityEngine.Random.Range(0, 10000);
			if (chance > 7000 - this.RanItemProbability / 2 && this.RanItem != string.Empty)
			{
				itemId = this.RanItem;
				item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
			}
			// Opening the third chest resets the kill count shown on the result panel.
			DungeonControl.DungeonJiSha = 0;
			this.DungOpenB.ShowWeaponAsID(item1, item2, item3, item4, 3);
			this.ObjBaoXiang[2].SetActiveRecursively(false);
		}
	}

	public virtual void open1()
	{
		this.QRopen1();
	}

	/// <summary>
	/// Free chest: JiangLiRandom is 1 or 2, so the first slot is always rolled when
	/// rewardItemStr[0] is set. On difficulty 5 the low roll gives a gem from GetGemItem(1).
	/// </summary>
	public virtual void QRopen1()
	{
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		InventoryItem item1 = null;
		InventoryItem item2 = null;
		InventoryItem item3 = null;
		InventoryItem item4 = null;
		string itemId = null;
		InventoryItem[] shownItems = new InventoryItem[4];
		this.JiangLiRandom = UnityEngine.Random.Range(1, 3);
		if (this.rewardItemStr[0] != string.Empty && this.JiangLiRandom > 0)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 80)
			{
				item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				else if (DungeonControl.NowMapLevel == 5)
				{
					itemId = this.GetGemItem(1);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 1);
				}
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
			}
			this.invcl.AddBagItem(item1);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item1.itemID);
			shownItems[0] = item1;
		}
		// The bonus item needs a roll above 10000 − weight / 2 on 0..9999; a weight of 200 passes
		// above 9900, 99 chances in 10000.
		int chance = UnityEngine.Random.Range(0, 10000);
		if (chance > 10000 - this.RanItemProbability / 2 && this.RanItem != string.Empty)
		{
			itemId = this.RanItem;
			item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
			this.invcl.AddBagItem(item4);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item4.itemID);
			shownItems[3] = item4;
		}
		this.DungOpenB.ShowWeaponAsID(shownItems[0], shownItems[1], shownItems[2], shownItems[3], 1);
		base.StartCoroutine_Auto(this.OpenB.open(1, this.GetGold, this.GetBlood, item1, item2, item3, item4));
		this.ObjBaoXiang[0].SetActiveRecursively(false);
	}

	/// <summary>
	/// With the ConsumerTip setting on, the player confirms the blood cost first and the dialog
	/// calls use2; otherwise use2 runs at once.
	/// </summary>
	public virtual void open2()
	{
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
		{
			AllManage.qrStatic.ShowBuyQueRen1(base.gameObject, "use2", string.Empty, AllManage.AllMge.Loc.Get("info289") + Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) + AllManage.AllMge.Loc.Get("info290"));
		}
		else
		{
			this.use2();
		}
	}

	/// <summary>
	/// Continues only if the player has the chest's blood cost, checked through isBlood.
	/// </summary>
	public virtual void use2()
	{
		if (this.ps.isBlood(Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22)))
		{
			this.QRopen2();
		}
	}

	public virtual void QRopen2()
	{
	}

	/// <summary>
	/// Second chest: JiangLiRandom from Range(3, 4) is always 3, so both reward slots are rolled
	/// when their ids are set. The bonus item passes above 10000 − weight.
	/// </summary>
	public virtual void realQRopen2()
	{
		InventoryItem item1 = null;
		InventoryItem item2 = null;
		InventoryItem item3 = null;
		InventoryItem item4 = null;
		string itemId = null;
		InventoryItem[] shownItems = new InventoryItem[4];
		this.JiangLiRandom = UnityEngine.Random.Range(3, 4);
		if (this.rewardItemStr[0] != string.Empty && this.JiangLiRandom > 0)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
			}
			this.invcl.AddBagItem(item1);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item1.itemID);
			shownItems[0] = item1;
		}
		if (this.rewardItemStr[1] != string.Empty && this.JiangLiRandom > 1)
		{
			this.newRanInt = UnityEngine.Random.Range(0, 100);
			if (this.newRanInt > 50)
			{
				item2 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[1], item2);
			}
			else
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
				}
				else if (DungeonControl.NowMapLevel == 5)
				{
					itemId = this.GetGemItem(2);
				}
				else
				{
					itemId = AllResources.staticLT.MakeItemID1(itemId, 1);
				}
				item2 = AllResources.InvmakerStatic.GetItemInfo(itemId, item2);
			}
			this.invcl.AddBagItem(item2);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item2.itemID);
			shownItems[1] = item2;
		}
		int chance = UnityEngine.Random.Range(0, 10000);
		if (chance > 10000 - this.RanItemProbability && this.RanItem != string.Empty)
		{
			itemId = this.RanItem;
			item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
			this.invcl.AddBagItem(item4);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item4.itemID);
			shownItems[3] = item4;
		}
		this.DungOpenB.ShowWeaponAsID(shownItems[0], shownItems[1], shownItems[2], shownItems[3], 2);
		// GetGold times 1.5 is passed negated to UseMoney; a GetGold of 3600 gives −5400 with the
		// blood value.
		this.ps.UseMoney((int)(this.GetGold * -1 * 1.5f), this.GetBlood * -1);
		base.StartCoroutine_Auto(this.OpenB.open(2, (int)(this.GetGold * 1.5f), this.GetBlood, item1, item2, item3, item4));
		this.ObjBaoXiang[1].SetActiveRecursively(false);
	}

	public virtual void open3()
	{
		if (this.ps == null && PlayerStatus.MainCharacter)
		{
			this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
		{
			AllManage.qrStatic.ShowBuyQueRen1(base.gameObject, "use3", string.Empty, AllManage.AllMge.Loc.Get("info291") + Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) * 2 + AllManage.AllMge.Loc.Get("info292"));
		}
		else
		{
			this.use3();
		}
	}

	/// <summary>
	/// Continues only if the player has twice the second chest's blood cost.
	/// </summary>
	public virtual void use3()
	{
		if (this.ps.isBlood(Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) * 2))
		{
			this.QRopen3();
		}
	}

	public virtual void QRopen3()
	{
		bool paid = false;
		// The blood cost is charged first, and the chest opens only if UseMoney reports success.
		paid = this.ps.UseMoney(0, Mathf.Clamp(UnityBuiltins.parseInt(this.ps.Level) / 5, 2, 22) * 2);
		if (paid)
		{
			InventoryItem item1 = null;
			InventoryItem item2 = null;
			InventoryItem item3 = null;
			InventoryItem item4 = null;
			string itemId = null;
			InventoryItem[] shownItems = new InventoryItem[4];
			this.JiangLiRandom = UnityEngine.Random.Range(3, 4);
			if (this.rewardItemStr[0] != string.Empty && this.JiangLiRandom > 0)
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					item1 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[0], item1);
				}
				else
				{
					this.newRanInt = UnityEngine.Random.Range(0, 100);
					if (this.newRanInt > 80)
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
					}
					else
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
					}
					item1 = AllResources.InvmakerStatic.GetItemInfo(itemId, item1);
				}
				this.invcl.AddBagItem(item1);
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item1.itemID);
				shownItems[0] = item1;
			}
			if (this.rewardItemStr[1] != string.Empty && this.JiangLiRandom > 1)
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					item2 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[1], item2);
				}
				else
				{
					this.newRanInt = UnityEngine.Random.Range(0, 100);
					if (this.newRanInt > 90)
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 4);
					}
					else
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
					}
					item2 = AllResources.InvmakerStatic.GetItemInfo(itemId, item2);
				}
				this.invcl.AddBagItem(item2);
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item2.itemID);
				shownItems[1] = item2;
			}
			if (this.rewardItemStr[2] != string.Empty && this.JiangLiRandom > 2)
			{
				this.newRanInt = UnityEngine.Random.Range(0, 100);
				if (this.newRanInt > 80)
				{
					item3 = AllResources.InvmakerStatic.GetItemInfo(this.rewardItemStr[2], item3);
				}
				else
				{
					this.newRanInt = UnityEngine.Random.Range(0, 100);
					if (this.newRanInt > 90)
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 3);
					}
					else if (DungeonControl.NowMapLevel == 5)
					{
						itemId = this.GetGemItem(3);
					}
					else
					{
						itemId = AllResources.staticLT.MakeItemID1(itemId, 2);
					}
					item3 = AllResources.InvmakerStatic.GetItemInfo(itemId, item3);
				}
				shownItems[2] = item3;
				this.invcl.AddBagItem(item3);
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item3.itemID);
			}
			// The bonus item for the third chest uses twice the weight: above 10000 − 2 × weight.
			int chance = UnityEngine.Random.Range(0, 10000);
			if (chance > 10000 - this.RanItemProbability * 2 && this.RanItem != string.Empty)
			{
				itemId = this.RanItem;
				item4 = AllResources.InvmakerStatic.GetItemInfo(itemId, item4);
				this.invcl.AddBagItem(item4);
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.GetItem, item4.itemID);
				shownItems[3] = item4;
			}
			this.DungOpenB.ShowWeaponAsID(shownItems[0], shownItems[1], shownItems[2], shownItems[3], 3);
			this.ps.UseMoney(this.GetGold * -1 * 2, this.GetBlood * -1);
			base.StartCoroutine_Auto(this.OpenB.open(3, this.GetGold * 2, this.GetBlood, item1, item2, item3, item4));
			this.ObjBaoXiang[2].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Builds "81" plus a random 1..5 plus a tier plus ",01". The tier is level / 20, / 15 or / 10
	/// for chests 1, 2 and 3, clamped to 1..9; level 45 gives tiers 2, 3 and 4. Any other chest
	/// number returns null.
	/// </summary>
	public virtual string GetGemItem(int BOXID)
	{
		string gemId = null;
		if (BOXID == 1)
		{
			gemId = "81" + UnityEngine.Random.Range(1, 6) + Mathf.Clamp(DungeonControl.level / 20, 1, 9) + ",01";
		}
		else if (BOXID == 2)
		{
			gemId = "81" + UnityEngine.Random.Range(1, 6) + Mathf.Clamp(DungeonControl.level / 15, 1, 9) + ",01";
		}
		else if (BOXID == 3)
		{
			gemId = "81" + UnityEngine.Random.Range(1, 6) + Mathf.Clamp(DungeonControl.level / 10, 1, 9) + ",01";
		}
		return gemId;
	}

	/// <summary>
	/// Takes the result panel references from an AwakeSet; SetObjWin does the same for the win
	/// board used by Showwin.
	/// </summary>
	public virtual void SetObj(AwakeSet AS)
	{
		this.LabelZongFen = AS.LabelZongFen;
		this.LabelExp = AS.LabelExp;
		this.SpriteStars = AS.SpriteStars;
		this.ParticleXingXings = AS.ParticleXingXings;
		this.TweenXings = AS.TweenXings;
		this.TweenXingsIcon = AS.TweenXingsIcon;
		this.DoneButtons1 = AS.DoneButtons1;
		this.DoneButtons2 = AS.DoneButtons2;
		this.LabelTimesSaoDang = AS.LabelTimesSaoDang;
		this.LabelGold = AS.LabelGold;
		this.LabelSoul = AS.LabelSoul;
		this.ObjSoulGroup = AS.ObjSoulGroup;
		this.ObjHeroGroup = AS.ObjHeroGroup;
		this.ParentDungeonUse = AS.ParentDungeonUse;
		this.LabelPVEPoint = AS.LabelPVEPoint;
		this.LabelBlood = AS.LabelBlood;
		this.SpriteBlood = AS.SpriteBlood;
		this.LabelHoreStone = AS.LabelHoreStone;
	}

	public virtual void SetObjWin(AwakeSet AS)
	{
		this.WinBordUI = AS.WinBordUI;
		this.WinBord = AS.WinBord;
		this.TweenWin = AS.TweenWin;
		this.TweenDun = AS.TweenDun;
		this.emits = AS.emits;
	}

	public virtual void show0()
	{
		base.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
	}

	/// <summary>
	/// Closes the result UI and asks the task worker to start another sweep (SaoDang).
	/// </summary>
	public virtual void JiXuSaoDang()
	{
		this.show0();
		AllManage.mtwStatic.SaoDangStart();
	}

	public virtual void AttackGuide()
	{
		GameObject helpPrefab = (UnityEngine.GameObject)Resources.Load("Anchor - helproot", typeof(GameObject));
		UnityEngine.Object.Instantiate(helpPrefab);
	}

	public virtual void CloseDoneCardButton()
	{
		this.ObjSoulGroup.SetActiveRecursively(false);
		this.ObjHeroGroup.SetActiveRecursively(false);
		this.SpriteBlood.enabled = false;
	}

	/// <summary>
	/// Drops pickup 4 at trans only on maps with two or more boss points when some but not all are
	/// cleared; with two bosses, the first kill drops it and the second does not.
	/// </summary>
	public virtual void BossDileStoneBox(UnityEngine.Transform trans)
	{
		bool dropBox = false;
		int clearedBosses = 0;
		int bossCount = 0;
		for (int i = 0; i < this.MonsterSp.Length; i++)
		{
			if (this.MonsterSp[i].spType == SpawnPointType.boss1 || this.MonsterSp[i].spType == SpawnPointType.boss2)
			{
				bossCount++;
			}
		}
		for (int i = 0; i < this.MonsterSp.Length; i++)
		{
			if (this.MonsterSp[i].IsCleared() && (this.MonsterSp[i].spType == SpawnPointType.boss1 || this.MonsterSp[i].spType == SpawnPointType.boss2))
			{
				clearedBosses++;
			}
		}
		if (bossCount > 1 && clearedBosses < bossCount && clearedBosses > 0)
		{
			dropBox = true;
		}
		if (dropBox)
		{
			AllResources.PickpoolStatic.SpawnPickup(4, trans);
		}
	}
}
