/*
 * Registers this component with one static manager chosen by SetStr. The component itself carries
 * a large set of Inspector-assigned UI references. Awake hands it over through SetObj or SetObjWin
 * on AllManage.UICLStatic, mtwStatic, dungclStatic or InvclStatic, and the receiving manager gets
 * the whole component so it can read whichever fields it needs. For the "win" value, Start repeats
 * the SetObjWin call three frames later, so that manager receives the same component twice. Beyond
 * these references and SetStr the class holds no state of its own.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AwakeSet : MonoBehaviour {

	/// <summary>
	/// Every public field from here down to NPCPanel2 is a scene reference filled in through the
	/// Inspector. This class reads none of them itself, so which ones must be set depends on the
	/// manager that SetStr routes the component to.
	/// </summary>
	public GameObject btnBattleSelect;
	public GameObject bagAllParent;
	public rendercamerapic randCam;
	public JiaoChengInfo[] allJiaoCheng;
	public UIGrid RideGrid;
	public Transform ParentRideDown;
	public UISprite NowRideItemIcon;
	public UILabel NowRideItemName;
	public UILabel NowRideItemInfo;
	public UISprite NowRideItemBianKuang;
	public UISprite SpriteRideButton1;
	public Transform parentNowTask;
	public Transform parentActivity;
	public Transform parentPVP;
	public Transform parentXunLian;
	public Transform parentAchievementPnael;
	public Transform parentOfflinePlayer;
	public Transform parentSkill;
	public GameObject GroundLiaoTian;
	public UIPanel LiaoTian;
	public Transform TransBag;
	public Transform TransInvInfo;
	public Transform TransXunLian;
	public UIPanel xunPanel;
	/// <summary>
	/// The four store buttons are separate numbered fields rather than an array, so each one has to
	/// be assigned on its own. The same holds for OtherShowDuelParent1-3, LabelTime1-3,
	/// LabelBoxCostBlood1-3 and DoneButtons1-2.
	/// </summary>
	public GameObject ObjStoreButton1;
	public GameObject ObjStoreButton2;
	public GameObject ObjStoreButton3;
	public GameObject ObjStoreButton4;
	public Transform transEquep;
	public TweenPosition[] TweenDaoHang;
	public UISprite[] ButtonDaoHang;
	public GameObject[] ParentYuan;
	public Transform AllParent;
	public Transform[] TransformButtonPart;
	public UISprite[] SpritePlayerInfo;
	public Transform[] TransPlayerDetails;
	public UISprite SpritePlayerDetailsButton;
	public GameObject infoPlayerObj;
	public Transform[] TransPlayerRide;
	public UISprite SpritePlayerRideButton;
	public Transform OtherShowDuelParent1;
	public Transform OtherShowDuelParent2;
	public Transform OtherShowDuelParent3;
	public GameObject OtherObjPVP;
	public UILabel LabelCangZheng;
	public UISprite SpritePlayerTIao1;
	public Transform[] TransStores;
	public UILabel ProfessionLabel;
	public UISprite[] ButtonsBag;
	public UIGrid DaojuGrid;
	public EquepmentItemInfo EquepInfo;
	public BagItem[] EquipIt;
	public UISlicedSprite[] SpriteQieHuanBag;
	public Transform[] TransQieHuanBag;
	public UIPanel PanelDaoJu;
	public InventoryCangku invCangku;
	public Transform TransQieHuanParentEquep;
	public Transform buttonsBagCangKu;
	public UISprite SpriteCangku;
	public UISprite SpriteShangdian;
	public UILabel LabelCangku;
	public UISlicedSprite[] SpriteQieHuanEquep;
	public Transform[] TransQieHuanEquep;
	public GameObject invinfoOBj;
	public UILabel[] LabelEquepShuXing;
	public UISprite[] bagButtons;
	public UISprite[] SelectBagGuangs;
	public GameObject eqInfoObj;
	public BagItem[] BagIt;
	public Transform bagParent;
	public UILabel LabelHoreStone;
	public UILabel LabelExp;
	/// <summary>
	/// LabelHp through LabelZhuanZhu is the first of four parallel label sets. The SeOther,
	/// PlayerInfoOther and Other groups repeat the same sixteen stat suffixes in the same order.
	/// LabelCombat and PlayerInfoOtherLabelCombat extend two of those sets, so a stat added to one
	/// set likely needs a matching field in the others.
	/// </summary>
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
	/// <summary>
	/// The twelve PlayerInfoRightOther labels form a separate group whose suffixes are not shared
	/// with the four stat sets.
	/// </summary>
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
	public UILabel PlayerInfoOtherLabelZhuanZhu;
	public UILabel PlayerInfoOtherLabelCombat;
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
	public Transform[] TransPlayerInfo;
	public GameObject Objshulan;
	public GameObject Objdiban;
	/// <summary>
	/// ObjBackGroundPar is a ParticleSystem, while emits and ParticleXingXings hold legacy
	/// ParticleEmitter components. The two kinds are driven through different Unity APIs.
	/// </summary>
	public ParticleSystem ObjBackGroundPar;
	public UILabel OtherLabelConquest;
	public UILabel OtherLabelHero;
	public UIPanel WinBordUI;
	public TweenScale WinBord;
	public TweenScale TweenWin;
	public TweenPosition TweenDun;
	public ParticleEmitter[] emits;
	public UILabel LabelJiSha;
	public UILabel LabelTime1;
	public UILabel LabelTime2;
	public UILabel LabelTime3;
	public UILabel LabelXiaoHao;
	public UILabel LabelJiQiao;
	public UILabel LabelZongFen;
	public UILabel LabelExp1;
	public UILabel LabelGold;
	public TweenPosition TweenDC;
	public UISprite[] SpriteStars;
	public Transform ObjDangBan;
	public ParticleEmitter[] ParticleXingXings;
	public TweenScale[] TweenXings;
	public UISprite[] TweenXingsIcon;
	public GameObject[] ObjBaoXiang;
	public DungeonOpenBox DungOpenB;
	public UILabel LabelBoxCostBlood1;
	public UILabel LabelBoxCostBlood2;
	public UILabel LabelBoxCostBlood3;
	public Transform DoneButtons1;
	public Transform DoneButtons2;
	public UILabel LabelTimesSaoDang;
	public Transform ParentDungeonUse;
	public UILabel LabelPVEPoint;
	public UILabel LabelBlood;
	public UISprite SpriteBlood;
	public UILabel LabelSoul;
	public GameObject ObjSoulGroup;
	public GameObject ObjHeroGroup;
	public Transform MapYouParent;
	public UIGrid UiGidYou;
	/// <summary>
	/// Unlike the other references, this one is created when the component is constructed. It
	/// therefore starts as an empty UnityScript array rather than null.
	/// </summary>
	public UnityScript.Lang.Array MapRightObj = new UnityScript.Lang.Array();
	public Transform MapRightParent;
	public UIGrid UiGid;
	public GameObject ChuansongRightBan;
	public GameObject wuneirong;
	public UISprite SpriteFlag;
	public UILabel LabelFlag;
	public Transform transRightInfo;
	public Transform transRightTeam;
	public UILabel LabelInfo;
	public UISprite nowRightSprite;
	public GameObject BUttonZuDui;
	public Transform ButtonSaoDang;
	public UISprite SaoDangSprite;
	public TaskSceneIcon[] MapYouItems;
	public UILabel LabelTemTeamReturn;
	public UILabel LabelTemTeamGO;
	public TweenPosition TweenTask;
	public UILabel LabeltaskNPC;
	public UILabel Labeltasktitle;
	public UILabel LabeltaskPlayer;
	public TaskNowControl TaskNCL;
	public UISprite SpriteNPC;
	public UILabel LabelButtonStep;
	public GameObject ShowFindWayButton;
	public TaskNpcItem[] NPCtaskItem;
	public Transform[] NPCGroup;
	public GameObject parentTaskInfo;
	public GameObject ButtonNextStep;
	public GameObject rewardObj;
	public GameObject ButtonGo;
	public UILabel LabelNPCTalk;
	public UILabel LabelNPCTalk1;
	public UILabel LableNPCName;
	public UILabel LableNPCTitleName;
	public UILabel LabelNPCTouXiangName;
	public GameObject NPCFunctionsButton;
	public RefreshOnePVPList refOnePvp;
	public Transform ButtonJingJi;
	public Transform ButtonZhanChang;
	public GameObject OnePvpList;
	public GameObject Battlefield1;
	public GameObject Ylist1;
	public GameObject Ylist2;
	public UIPanel NPCPanel1;
	public UIPanel NPCPanel2;

 //脚本设置
 public string SetStr;
 public void  Awake () 
 {
 	switch (SetStr)
	{
	case  "uicl" :
		// Each plain case passes the component to a different static manager through its SetObj
		// entry.
		AllManage.UICLStatic.SetObj(this);
		break;
	case  "mtw" :
		AllManage.mtwStatic.SetObj(this);
		break;
	case  "dungcl" :
		AllManage.dungclStatic.SetObj(this);
		break;
	// "win" goes to the same dungclStatic manager as "dungcl" but through SetObjWin. It is the
	// only value that Start handles again.
	case  "win" :
		AllManage.dungclStatic.SetObjWin(this);
		break;
	case  "invcl" :
		AllManage.InvclStatic.SetObj(this);
		break;
	default :
		break;
	}
 }
 
 /// <summary>
 /// Unity runs an IEnumerator Start as a coroutine. Each yield return null resumes on the next
 /// frame, so the code after the third yield runs three frames after Start began, when Awake has
 /// already handed the component over once.
 /// </summary>
 public IEnumerator  Start () 
 {
   //等待三帧 为了  dungdneMore  先初始化 而 blood 和 SpriteBlood 后初始化的
 	yield return null;
 	yield return null;
    yield return null;
    // Only "win" re-registers here; for every other value the coroutine simply ends.
    switch (SetStr)
	{
	case  "win" :
		AllManage.dungclStatic.SetObjWin(this);
		break;
	default :
		break;
	}
 }
}
