/*
 * Runs the end-of-match flow for three PvP modes chosen by the static areType: one-on-one duels
 * (juedou), team arenas (jingjichang) and battlefields (zhanchang). Players join through AddP and
 * AddNewPlayer, which fill the static RedTeam and BlueTeam arrays. Update and LookArena poll for a
 * finished match. GameOver, or a server callback such as OverDuel or ReturnSHowPVPWin, then starts
 * a result coroutine that updates the local player's row in InventoryControl.yt or the shared
 * Corps table and moves the result panels into view. Photon RPCs keep battlefield points and
 * restart votes in step across clients, and likai or the restart check in Update leave the room
 * and load the loading scene.
 */
using ExitGames.Client.Photon;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

/// <summary>
/// A single scene-level controller: Awake publishes it as AllManage.areCLStatic, which is how other
/// components reach it.
/// </summary>
[Serializable]
public class ArenaControl : MonoBehaviour
{
    public UILocalize LocLabelGround;
    public UILocalize LocLabelGround1;
    public UILocalize LocLabelGround2;
    /// <summary>
    /// Its key list is replaced by reStart after this client casts its restart vote.
    /// </summary>
    public UILocalize LocLabelReStart;
    /// <summary>
    /// Its key list is replaced by DuiFangLiKai.
    /// </summary>
    public UILocalize LocLabelLiKai;

    #region Fields

    /// <summary>
    /// Set to true by AddNewPlayer when any player joins team "0" (red) or team "1" (blue); Awake
    /// clears both.
    /// </summary>
    [NonSerialized]
    public static bool isArenaRed;
    [NonSerialized]
    public static bool isArenaBlue;
    /// <summary>
    /// Selects which mode's branch runs in Start, GameOver, LookTeam, SetPlayerArray, OpenView and
    /// likai.
    /// </summary>
    [NonSerialized]
    public static ArenaType areType;
    /// <summary>
    /// True while the match is running. GameOver and OverDuel clear it, and LookArena ends the
    /// match only while it is true. Awake sets it back to true.
    /// </summary>
    [NonSerialized]
    public static bool ArenaIng = true;
    /// <summary>
    /// Team table keyed by id. Start fills it for 2v2 or 4v4 arenas, and OverJingJi reads and
    /// updates row 0 through GetCarpBDInfoInt.
    /// </summary>
    [NonSerialized]
    public static YuanTable Corps = new YuanTable("Corps", "id");
    [NonSerialized]
    public static ExitGames.Client.Photon.Hashtable staticRoomArean = new ExitGames.Client.Photon.Hashtable();

    /// <summary>
    /// Taken from AllManage.dungclStatic in Awake; its Showwin coroutine plays the victory
    /// presentation.
    /// </summary>
    private DungeonControl DC;
    /// <summary>
    /// The CardControl found on cardCLobj, used to show reward cards and stone counts. cardCLobj
    /// stays inactive until a result coroutine turns it on.
    /// </summary>
    private CardControl cardCL;
    public UILocalize LabelTitle;

    public GameObject cardCLobj;

    /// <summary>
    /// Indexes 0 to 3 are the panels bound in Awake. Index 2 is the battlefield panel that
    /// ShowZhanChangUI and ColseZhanChangUI move.
    /// </summary>
    public GameObject[] BackGrounds;

    /// <summary>
    /// Seconds from Start to the end of the match, set by GameOver or OverDuel and shown in whole
    /// minutes.
    /// </summary>
    public int CostTime;
    /// <summary>
    /// The Time.time captured at the top of Start; CostTime is measured from it.
    /// </summary>
    public int useCostTime;

    /// <summary>
    /// Set once by JueDouWin so the duel result runs at most once. OverDuel also checks it.
    /// </summary>
    public bool isJueDouWin;
    public Transform ButtonChongXin;
    public Transform JueDouFanpaiObj;
    public Transform JueDouFanpaiBtnNext;

    /// <summary>
    /// The Time.time after which Update runs its checks again.
    /// </summary>
    private float ptime;

    /// <summary>
    /// Set by FindDuelPlayer once it has declared a win, so the check stops repeating.
    /// </summary>
    private bool FindOn;

    #region [战场]

    /// <summary>
    /// The battlefield variant string. "xuedi" makes LookTeam use flag points, and makes LookArena
    /// award the match to the team it just checked.
    /// </summary>
    [NonSerialized]
    public static string Battlefieldtype;

    /// <summary>
    /// Team point totals. They are written only by AddBattlefieldPointAsTeamID on the master and by
    /// TongBuBattlefieldPoint on every client.
    /// </summary>
    public int BattlefieldPointRed;
    public int BattlefieldPointBlue;
    /// <summary>
    /// Wall health for the team being checked in LookTeam. It starts at 100, and LookTeam
    /// overwrites it only when it finds a wall of the checked team, so otherwise the last value is
    /// kept.
    /// </summary>
    public int BattlefieldHealth = 100;

    /// <summary>
    /// Found lazily by LookTeam on first use.
    /// </summary>
    private BattlefieldIceControl bicl;
    public GameObject battleobj;
    public UILabel LabelBattlefieldPoint;
    public UILabel LabelBattlefieldPoint1;

    #endregion [战场]



    /// <summary>
    /// Name of the first player LookTeam finds with 20 or more kills on Map431. OverZhanChang
    /// counts the local player as a winner when this matches their name.
    /// </summary>
    public string BTJinKuangWinName;
    /// <summary>
    /// Winning team ID, set by LookArena and compared with UIControl.myTeamInfo by OverJuedou and
    /// OverJingJi.
    /// </summary>
    public string WinTeamID = string.Empty;
    public UILabel LabelTime;

    /// <summary>
    /// Guards NextJingJi so the 30-second leave countdown starts only once.
    /// </summary>
    private bool bool30;
    public UILabel Label301;
    public UILabel Label302;

    /// <summary>
    /// Set on entry by OverDuel and OverJuedou, so only one of them shows a result.
    /// </summary>
    private bool canShowWin;

    #region [战场]

    public UILabel LabelGround2;
    public UILabel LabelTime2;
    public Transform ButtonZhanChangJiXu;
    public Transform ButtonZhanChangClose;
    public Transform TransZhanChangButtons;
    public Transform TransZhanChangJiFen;
    public ParticleEmitter EixtReward;

    #endregion [战场]

    public UILabel LabelGround;

    /// <summary>
    /// Separator between entries of the PVP1Info duel history. Each entry is built as server time,
    /// then ",1," for a win or ",0," for a loss, then the opponent name.
    /// </summary>
    private string FStr = ";";

    #region [决斗场]

    public Transform TransJueDouButtons;
    public Transform TransJueDouJiFen;
    public UISprite UISJX;
    public UILabel LabelGround1;
    public UILabel LabelTime1;

    #endregion [决斗场]

    private PlayerDead pDead;

    #region [竞技场]

    public Transform ButtonJingJiJiXu;
    public Transform ButtonJingJiClose;
    public Transform TransJingJiButtons;
    public Transform TransJingJiJiFen;

    #endregion [竞技场]

    #region [战场]

    /// <summary>
    /// Static, so it outlives this component, and Awake does not reset it. SetPlayerArray grows it
    /// one player at a time, and FindTeamAsID searches it.
    /// </summary>
    [NonSerialized]
    public static ArenaSettlement[] RedTeam;

    [NonSerialized]
    public static ArenaSettlement[] BlueTeam;

    private PhotonView photonView;
    /// <summary>
    /// The local player's PlayerStatus, taken from PlayerStatus.MainCharacter in Start. The result
    /// paths call AddPVPPoint on it and read its PlayerName.
    /// </summary>
    private PlayerStatus ps;
    /// <summary>
    /// Level and name of the player whose ID differs from the local PlayerID, both filled by
    /// AddNewPlayer. They feed the duel point formulas and the history entry.
    /// </summary>
    public int otherPlayerLevel;
    public string otherJueDouName;
    public string teamRedScore = string.Empty;
    public string teamBlueScore = string.Empty;
    public string RedTeamFlag = string.Empty;
    public string BlueTeamFlag = string.Empty;
    public string PlayerCount = string.Empty;
    public UIPanel uiPanelZhanchang;
    public UICenterOnChild UICenterZhanChang;

    /// <summary>
    /// Whole minutes left until UIControl.BattlefieldEndTime, recomputed whenever the battlefield
    /// list is shown.
    /// </summary>
    private int endPVPTime;
    public UILabel LabelJuedouChangCi;
    public UILabel LabelJuedouShengLi;
    public UILabel LabelJuedouShiBai;
    public UILabel LabelJuedouPingJu;
    public UILabel LabelJuedouDiaoXian;
    public UILabel LabelJuedouJiFen;
    public UILabel LabelJuedouPaiMing;

    public GameObject[] ArenaPlayers;
    public ArenaItem arenaIT;
    public Transform invParent;
    public Transform invParentJingJi;
    public Transform invParentZhanChang;
    public UIGrid GID;
    public UIGrid GID2;
    /// <summary>
    /// Every spawned ArenaItem row. addInvItem grows it and invClear destroys all rows together.
    /// </summary>
    public ArenaItem[] invItemArray;

    /// <summary>
    /// Receives the rank lookup that FindPaiming starts.
    /// </summary>
    public YuanRank yt = new YuanRank("juedouPaiMing");
    /// <summary>
    /// Loop flag for FindPaiming's poll.
    /// </summary>
    public bool mmo;
    /// <summary>
    /// A shared cache of PlayerStatus objects. FindPlayerAsID and FindIsHavePlayerAsID rebuild it
    /// on every call, and FindDuelPlayer reads it.
    /// </summary>
    private PlayerStatus[] FindPlayers;

    /// <summary>
    /// Restart votes set by the buffered redReStart and blueReStart RPCs. Update reloads the level
    /// once both are true.
    /// </summary>
    public bool reStartRed;
    public bool reStartBlue;
    public UISprite SpriteReStart;
    public UILabel LabelReStart;
    public UILabel LabelLiKai;

    public Transform GroundShowZhanChangPlayer;

    /// <summary>
    /// Flag stones, looked up again in ReturnBattlefieldScoreInfo while fewer than five are cached.
    /// </summary>
    public TriggerStone[] flags;
    #endregion [战场]

    #endregion Fields

    /// <summary>
    /// Sent buffered by reStart, so a client that joins later still receives the vote.
    /// </summary>
    [RPC]
    public virtual void redReStart()
    {
        reStartRed = true;
    }
    [RPC]
    public virtual void blueReStart()
    {
        reStartBlue = true;
    }

    #region Methods

    /// <summary>
    /// Resets the team flags and ArenaIng, registers the controller and its helpers, binds the four
    /// result backgrounds through SetGUI, and hides the card panel. On Map321 it also adds one to
    /// the AimOfflinePlayer counter in row 0.
    /// </summary>
    public virtual void Awake()
    {
        isArenaRed = false;
        isArenaBlue = false;
        AllManage.areCLStatic = this;

        pDead = AllManage.pDeadStatic;

        DC = AllManage.dungclStatic;


        #region [根据MapID ]
        AllManage.UIALLPCStatic.SetGUI(BackGrounds[0], "juedou", 28);
        AllManage.UIALLPCStatic.SetGUI(BackGrounds[1], "jingjichang", 27);
        AllManage.UIALLPCStatic.SetGUI(BackGrounds[2], "zhanchang", 29);
        AllManage.UIALLPCStatic.SetGUI(BackGrounds[3], "Newjuedou", 62);
        #endregion [根据MapID ]

        ArenaIng = true;
        photonView = (PhotonView)GetComponent(typeof(PhotonView));
        cardCL = (CardControl)cardCLobj.GetComponent(typeof(CardControl));
        // Hidden here; the result coroutines turn it back on when rewards are shown.
        cardCLobj.SetActiveRecursively(false);

        if (Application.loadedLevelName == "Map321")
        {
            InventoryControl.yt.Rows[0]["AimOfflinePlayer"].YuanColumnText = (
                int.Parse(InventoryControl.yt.Rows[0]["AimOfflinePlayer"].YuanColumnText) + 1).ToString();
        }
    }

    /// <summary>
    /// Turns the GameObject back on whenever it is disabled, so the controller keeps running. Any
    /// exception thrown while doing that during teardown is swallowed.
    /// </summary>
    public virtual void OnDisable()
    {
        try
        {
            gameObject.active = true;
        }
        catch (Exception e)
        {

        }
    }

    /// <summary>
    /// Records the start time, opens the default panel, hides the battlefield score object and
    /// caches the local PlayerStatus, then waits ten seconds. Only when UIControl.mapType is
    /// jingjichang does it count the match in the per-mode counters of row 0. For team arenas of
    /// size 2 or 4 it also requests the team's Corps table, which OverJingJi needs.
    /// </summary>
    public virtual IEnumerator Start()
    {


        useCostTime = (int)Time.time;

        int i = 0;
        int useInt = 0;
        string useSpStr = string.Empty;
        string strSP1 = string.Empty;
        string strSP2 = string.Empty;
        string[] strs = null;
        strs = new string[2];
        strs[0] = "Red";
        strs[1] = "Blue";

        StartCoroutine(AllManage.UIALLPCStatic.show0());
        battleobj.SetActiveRecursively(false);

        // ps is assigned only here, and only when a main character exists.
        if (ps == null)
            if (PlayerStatus.MainCharacter)
                if (PlayerStatus.MainCharacter)
                    ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        yield return new WaitForSeconds(10);

        int strTry; int useInt3 = 0;

        if (UIControl.mapType == MapType.jingjichang)
        {
            switch (areType)
            {
                case ArenaType.juedou:
                    // Each counter is read as text, incremented by one and written back as text.
                    useInt3 = int.Parse(InventoryControl.yt.Rows[0]["PVPTimes"].YuanColumnText) + 1;
                    InventoryControl.yt.Rows[0]["PVPTimes"].YuanColumnText = useInt3.ToString();
                    InventoryControl.yt.Rows[0]["AimPVP1"].YuanColumnText =
                        (int.Parse(InventoryControl.yt.Rows[0]["AimPVP1"].YuanColumnText) + 1).ToString();
                    break;
                case ArenaType.jingjichang:
                    InventoryControl.yt.Rows[0]["AimPVP24"].YuanColumnText = (
                        int.Parse(InventoryControl.yt.Rows[0]["AimPVP24"].YuanColumnText) + 1).ToString();
                    break;
                case ArenaType.zhanchang:
                    useInt3 = int.Parse(InventoryControl.yt.Rows[0]["PVP8Times"].YuanColumnText) + 1;
                    InventoryControl.yt.Rows[0]["PVP8Times"].YuanColumnText = useInt3.ToString();
                    InventoryControl.yt.Rows[0]["AimPVP8"].YuanColumnText =
                        (int.Parse(InventoryControl.yt.Rows[0]["AimPVP8"].YuanColumnText) + 1).ToString();
                    break;
            }

            // Pushes Update's next check ten seconds ahead.
            ptime = Time.time + 10;

            // Picks the team ID column from BtnGameManager's row that matches the arena size. For
            // any other size nothing is requested, and Corps keeps whatever it already held.
            if (UIControl.arenaType == "2")
            {
                InRoom.GetInRoomInstantiate().GetTableForID(BtnGameManager.yt.Rows[0]["Corps2v2ID"].YuanColumnText,
                    TableType.Corps, Corps);
            }
            else if (UIControl.arenaType == "4")
            {
                InRoom.GetInRoomInstantiate().GetTableForID(BtnGameManager.yt.Rows[0]["Corps4v4ID"].YuanColumnText, 
                    TableType.Corps, Corps);
            }
        }
    }

    /// <summary>
    /// One-shot entry point for the duel result: the first call wins and later calls do nothing.
    /// Only a win starts Showwin, and both outcomes continue in JueDouWinNext. Called by
    /// FindDuelPlayer and PlayerDieAsID.
    /// </summary>
    public virtual void JueDouWin(bool @bool)
    {
        if (!isJueDouWin)
        {
            isJueDouWin = true;
            if (@bool) StartCoroutine(AllManage.dungclStatic.Showwin());
            StartCoroutine(JueDouWinNext(@bool));
        }
    }

    /// <summary>
    /// Stops the PVP timer, waits four seconds and reports the outcome for the opponent ID in
    /// UIControl.ytPVP. It then updates the win and loss counts, the duel points and the duel
    /// history in row 0 of InventoryControl.yt, refreshes the labels and starts the rank lookup.
    /// </summary>
    public virtual IEnumerator JueDouWinNext(bool @bool)
    {
        if (PVPTimeControl.PvpT != null) PVPTimeControl.PvpT.TimeStop();
        yield return new WaitForSeconds(4);
        int a;
        // Panels are shown and hidden by moving them: positions such as 0, -200 or -16.78711 bring
        // them on screen, and 1000 or 3000 move them off.
        ButtonChongXin.position = new Vector3(ButtonChongXin.position.x,
            3000,
            ButtonChongXin.position.z
            );
        a = 0;
        string str = string.Empty;


        int level = 0;
        level = int.Parse(AllManage.psStatic.Level);

        // Errors from the report are swallowed, so the local bookkeeping still runs.
        try
        {
            InRoom.GetInRoomInstantiate().PVP1Fruit(UIControl.ytPVP.Rows[0]["PlayerID"].YuanColumnText, @bool);
        }
        catch (Exception ex)
        {
        }
        string str0 = string.Empty; //决斗场记录字符串
        string[] s0 = null;//决斗场记录
        int useInt = 0;
        str0 = InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText;   //得到决斗场记录字符串
        s0 = str0.Split(FStr.ToCharArray());//分解出决斗record


        // Works out how many old entries to skip so that at most ten remain once the new one is
        // added. A stored history of ten entries ends with ";", so Split gives 11 parts, the last
        // one empty. useInt is then 1, the loop keeps 9 non-empty entries, and the new one makes
        // ten.
        if (s0.Length >= 10)
        {
            useInt = s0.Length - 10;
        }
        else
        {
            useInt = 0;
        }



        if (@bool)
        {
            //决斗场记录字符串
            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",1," + otherJueDouName) + ";";
            // A win brings the card-flip panel and its next button into view at y -200; a loss
            // moves them away to 1000.
            JueDouFanpaiObj.localPosition = new Vector3(
                JueDouFanpaiObj.localPosition.x,
                -200,
                JueDouFanpaiObj.localPosition.z
                );
            JueDouFanpaiBtnNext.localPosition = new Vector3(
                JueDouFanpaiBtnNext.localPosition.x,
                -200,
                JueDouFanpaiBtnNext.localPosition.z);
            LabelGround2.text = AllManage.AllMge.Loc.Get("messages038");
            a = GetBDInfoInt("ColosseumVictoryNum", 0) + 1;

            //修改决斗战胜利次数
            InventoryControl.yt.Rows[0]["ColosseumVictoryNum"].YuanColumnText =
                a.ToString();
            // On Map321 a win is reported to the server and the local point total is left
            // unchanged. On other maps the points are worked out here.
            if (Application.loadedLevelName == "Map321")
            {

                //PVP 1v1 战绩
                InRoom.GetInRoomInstantiate().Coststrength(CostPowerType.CostPvp1Battle_isWin, 0, 0, string.Empty);

            }
            else
            {
                ps.AddPVPPoint(-10);
                // Win points drop by 20 for each level above the opponent and rise by 20 for each
                // level below, and are zero at 3 or more levels above. Example: level 10 against 8
                // gives 50 - 40 = 10; level 5 against 8 gives 50 + 60 = 110, which the clamp cuts
                // to 100.
                if ((level - otherPlayerLevel) < 3)
                {
                    if (level >= otherPlayerLevel)
                        a = 50 - ((level - otherPlayerLevel) * 20);
                    else
                        a = 50 + ((otherPlayerLevel - level) * 20);
                }
                else a = 0;
                //决斗胜利计算
                a = Mathf.Clamp(a, 0, 100);
                // A missing or non-numeric ColosseumPoint counts as 1000 before the gain is added.
                InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText = (
                    GetBDInfoInt("ColosseumPoint", 1000) + a
                    ).ToString();

                LabelJuedouJiFen.text = AllManage.AllMge.Loc.Get("messages043") + InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText;
            }

            TransJueDouJiFen.localPosition = new Vector3(TransJueDouJiFen.localPosition.x,
                -16.78711f,
                TransJueDouJiFen.localPosition.z);//积分
            cardCLobj.SetActiveRecursively(true);
        }
        else
        {
            //决斗场记录字符串
            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",0," + otherJueDouName) + ";";
            LabelGround2.text = AllManage.AllMge.Loc.Get("messages039");
            JueDouFanpaiObj.localPosition = new Vector3(
                JueDouFanpaiObj.localPosition.x,
                1000,
                JueDouFanpaiObj.localPosition.z
                );
            JueDouFanpaiBtnNext.localPosition = new Vector3(
                JueDouFanpaiBtnNext.localPosition.x,
                1000,
                JueDouFanpaiBtnNext.localPosition.z);
            //修改决斗战失败次数
            InventoryControl.yt.Rows[0]["ColosseumFailNum"].YuanColumnText =
                (GetBDInfoInt("ColosseumFailNum", 0) + 1).ToString();

            TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x,
                0,
                TransJueDouButtons.localPosition.z);
            TransJueDouJiFen.localPosition = new Vector3(TransJueDouJiFen.localPosition.x,
                -16.78711f,
                TransJueDouJiFen.localPosition.z);//积分
            cardCLobj.SetActiveRecursively(true);
            if (Application.loadedLevelName == "Map321")
            {
            }
            else
            {
                ps.AddPVPPoint(-5);
                // Loss points are half the negated win-side amount, clamped to -50..-5. Example:
                // level 10 against 8 gives -(50 + 40) / 2 = -45; level 7 against 8 gives -(50 -
                // 20) / 2 = -15; 3 or more levels above gives -50.
                if ((level - otherPlayerLevel) < 3)
                {
                    if (level >= otherPlayerLevel)
                        a = (-1 * (50 + ((level - otherPlayerLevel) * 20))) / 2;
                    else
                        a = (-1 * (50 - ((otherPlayerLevel - level) * 20))) / 2;
                }
                else a = -50;
                a = Mathf.Clamp(a, -50, -5);
                int times = 0;
                times = GetBDInfoInt("ColosseumPoint", 1000) + a;
                // The stored total never drops below zero.
                if (times < 0) times = 0;
                InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText = times.ToString();


                LabelJuedouJiFen.text = AllManage.AllMge.Loc.Get("messages043") + InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText;
            }
            // Only Map311 and Map321 send the loss report, with codes 1 and 0.
            if (Application.loadedLevelName == "Map311")
            {
                InRoom.GetInRoomInstantiate().PVPisFall(1);
            }
            else if (Application.loadedLevelName == "Map321")
            {
                InRoom.GetInRoomInstantiate().PVPisFall(0);
            }

        }

        //剩余少于10条记录的直接保存，剩余10条以上，则丢弃最旧的记录
        str0 = string.Empty;
        // Empty parts, such as the one after the final separator, are dropped, and each kept entry
        // gets its separator back.
        for (int i = useInt; i < s0.Length; i++)
        {
            if (s0[i].Length > 0)
                str0 += s0[i] + ";";
        }
        // The new entry already ends in ";", so the stored string keeps the same shape for the
        // next split.
        str0 += str;
        InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText = str0;	//保存决斗场记录字符串

        //修改决斗场胜负显示
        LabelJuedouShengLi.text = InventoryControl.yt.Rows[0]["ColosseumVictoryNum"].YuanColumnText;
        LabelJuedouShiBai.text = InventoryControl.yt.Rows[0]["ColosseumFailNum"].YuanColumnText;
        LabelJuedouPingJu.text = InventoryControl.yt.Rows[0]["ColosseumDrawNum"].YuanColumnText;
        LabelJuedouDiaoXian.text = InventoryControl.yt.Rows[0]["ColosseumOutlineNum"].YuanColumnText;
        LabelJuedouJiFen.text = AllManage.AllMge.Loc.Get("messages043") + InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText;

        // 出场次数
        LabelJuedouChangCi.text = (GetBDInfoInt("ColosseumVictoryNum", 0) + GetBDInfoInt("ColosseumFailNum", 0) +
                                       GetBDInfoInt("ColosseumDrawNum", 0) + GetBDInfoInt("ColosseumOutlineNum", 0)).ToString();

        // Refreshes the rank label once the server answers.
        StartCoroutine(FindPaiming());

        AllManage.UIALLPCStatic.show12();


    }

    /// <summary>
    /// In jingjichang maps this runs about every two seconds. In duels it polls FindDuelPlayer for
    /// a vanished opponent. Once both restart votes are in, it sets Loading.Level to the current
    /// level, bumps Loading.AgainTimes and builds the invite string from the map name and that
    /// count. It then hands off the master role, leaves the room with InRoom.isMessageQueueRunning
    /// set to false, and loads the loading scene.
    /// </summary>
    public virtual void Update()
    {
        if (Time.time > ptime)
            if (UIControl.mapType == MapType.jingjichang)
        {
            ptime = Time.time + 2;
            if (areType == ArenaType.juedou)
                FindDuelPlayer();


            if (reStartRed && reStartBlue)
            {
                Loading.Level = Application.loadedLevelName;
                Loading.AgainTimes++;

                Loading.YaoQingStr = PlayerInfo.mapName + "" + Loading.AgainTimes;

                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                alljoy.DontJump = true;
                PhotonNetwork.LeaveRoom();
                InRoom.isMessageQueueRunning = false;

                StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
            }
        }

    }

    /// <summary>
    /// Declares a duel win when exactly two PlayerStatus objects are cached and one has since been
    /// destroyed; Unity's null comparison reports a destroyed object as null. The cache is refilled
    /// here only when it exists with fewer than two entries, and FindPlayerAsID and
    /// FindIsHavePlayerAsID otherwise keep it current. FindOn makes the win fire only once.
    /// </summary>
    public virtual void FindDuelPlayer()
    {
        if (FindOn)
            return;
        if (FindPlayers != null && FindPlayers.Length < 2)
            FindPlayers = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
        int i = 0;
        if (FindPlayers != null && FindPlayers.Length == 2)
        {
            for (i = 0; i < FindPlayers.Length; i++)
                if (FindPlayers[i] == null)
                {
                    FindOn = true;
                    JueDouWin(true);
                }
        }
    }

    /// <summary>
    /// Checks the red team and then the blue team with LookTeam, and ends the match on the first
    /// one that returns true. In the "xuedi" variant the checked team wins, because it reached the
    /// points. Otherwise the other team is named winner, which matches the wall branch, where true
    /// means the checked team's wall is down. GameOver clears ArenaIng, so the blue check cannot
    /// end the match a second time.
    /// </summary>
    public virtual void LookArena()
    {
        bool js = true;
        js = LookTeam(RedTeam, js, "0");
        if (js && ArenaIng)
        {
            if (Battlefieldtype == "xuedi")
                WinTeamID = "0";
            else
                WinTeamID = "1";
            GameOver();
        }

        js = true;
        js = LookTeam(BlueTeam, js, "1");
        if (js && ArenaIng)
        {
            if (Battlefieldtype == "xuedi")
                WinTeamID = "1";
            else
                WinTeamID = "0";
            GameOver();
        }
    }

    //增加战场积分
    [RPC]
    public virtual void AddBattlefieldPointAsTeamID(int red, int blue, string team)
    {
        if (PhotonNetwork.connected && PhotonNetwork.isMasterClient && !PhotonNetwork.offlineMode)
        {
            if (team == "0")
                red++;
            else if (team == "1")
                blue++;
            BattlefieldPointRed = red;
            BattlefieldPointBlue = blue;
            photonView.RPC("TongBuBattlefieldPoint", PhotonTargets.AllBuffered, BattlefieldPointRed, BattlefieldPointBlue);
        }
    }

    /// <summary>
    /// Applies the master's totals exactly as received; receivers do no arithmetic.
    /// </summary>
    [RPC]
    public virtual void TongBuBattlefieldPoint(int red, int blue)
    {
        BattlefieldPointRed = red;
        BattlefieldPointBlue = blue;
    }

    //计算战场胜利条件
    public virtual bool LookTeam(ArenaSettlement[] team, bool js, string nowTeam)
    {
        int i = 0;

        if (areType == ArenaType.zhanchang)
        {
            if (bicl == null) bicl = (BattlefieldIceControl)FindObjectOfType(typeof(BattlefieldIceControl));
            battleobj.SetActiveRecursively(true);
            //雪地战场
            if (Battlefieldtype == "xuedi")
            {
                int red, blue;
                if (PhotonNetwork.isMasterClient)
                {
                    red = 0;
                    blue = 0;
                    // The master sends one point RPC for each of the first five flags held by a
                    // team, each carrying the totals as they stand when the loop runs.
                    for (i = 0; i < 5; ++i)
                        if (bicl.Flags[i].myFlagID == "0")
                            photonView.RPC("AddBattlefieldPointAsTeamID", PhotonTargets.AllBuffered,
                                BattlefieldPointRed, BattlefieldPointBlue, "0");
                        else if (bicl.Flags[i].myFlagID == "1")
                            photonView.RPC("AddBattlefieldPointAsTeamID", PhotonTargets.AllBuffered,
                                BattlefieldPointRed, BattlefieldPointBlue, "1");
                }

                // The checked team's total must reach 1000 for js to stay true.
                int BattlefieldPoint = 0;
                if (nowTeam == "0")
                    BattlefieldPoint = BattlefieldPointRed;
                else if (nowTeam == "1")
                    BattlefieldPoint = BattlefieldPointBlue;

                AllManage.AllMge.SetLabelLanguageAsID(LabelBattlefieldPoint1);

                //胜利条件
                if (BattlefieldPoint < 1000)
                    js = false;
            }
            else if (Application.loadedLevelName == "Map431")
            {
                // Map431 ends on individual kills. The first player with 20 or more kills,
                // searching blue and then red, makes the result true and has their name recorded.
                // Both teams are scanned whatever nowTeam is.
                js = false;
                //胜利条件,个人击杀数
                for (i = 0; i < BlueTeam.Length; ++i)
                    if (int.Parse(BlueTeam[i].jisha) >= 20)
                    {
                        js = true;
                        BTJinKuangWinName = BlueTeam[i].name;
                        return js;
                    }
                for (i = 0; i < RedTeam.Length; ++i)
                    if (int.Parse(RedTeam[i].jisha) >= 20)
                    {
                        js = true;
                        BTJinKuangWinName = RedTeam[i].name;
                        return js;
                    }
            }
            else
            {
                // Walls are looked up only while the cached list is empty. The health of the wall
                // whose myTeam equals nowTeam is copied into BattlefieldHealth, and the result
                // stays true only when that health is zero or below.
                if (bicl.shitou.Length < 1)
                    bicl.shitou = (BattlefieldCityItem[])FindObjectsOfType(typeof(BattlefieldCityItem));
                //基地战场城墙血量计算
                if (bicl.shitou.Length > 0)
                {
                    if (bicl.shitou[0].myTeam == nowTeam)
                        BattlefieldHealth = bicl.shitou[0].health;
                    if (bicl.shitou[1].myTeam == nowTeam)
                        BattlefieldHealth = bicl.shitou[1].health;
                }
                if (BattlefieldHealth > 0)
                    js = false;
            }
        }
        return js;
    }

    /// <summary>
    /// The local player's death is a duel loss and any other player's death is a win; the ID is
    /// compared as text with row 0's PlayerID. JueDouWin ignores every call after the first.
    /// </summary>
    public virtual void PlayerDieAsID(int PlayerID)
    {
        if (PlayerID.ToString() == InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText)
            JueDouWin(false);
        else
            JueDouWin(true);
    }

    /// <summary>
    /// Rebuilds the shared FindPlayers cache and reports whether a player with this ID exists.
    /// Outside a Photon room it always returns false.
    /// </summary>
    public virtual bool FindIsHavePlayerAsID(int id)
    {
        FindPlayers = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
        int i = 0;
        if (PhotonNetwork.room != null)
        {
            for (i = 0; i < FindPlayers.Length; ++i)
                if (FindPlayers[i].PlayerID.ToString() == id.ToString())
                    return true;
        }
        return false;
    }


    /// <summary>
    /// Stops the match and starts the result path for the mode. For battlefields it only brings the
    /// continue button into view; OverZhanChang is started separately by ReturnSHowPVPWin. The
    /// coroutines started here yield twice before they read CostTime, so setting it afterwards is
    /// still in time.
    /// </summary>
    public virtual void GameOver()
    {
        ArenaIng = false;
        switch (areType)
        {
            case ArenaType.juedou:
                StartCoroutine(OverJuedou());
                break;
            case ArenaType.jingjichang:
                StartCoroutine(OverJingJi());
                ButtonJingJiJiXu.localPosition =
                    new Vector3(ButtonJingJiJiXu.localPosition.x,
                    0, ButtonJingJiJiXu.localPosition.z);
                break;
            case ArenaType.zhanchang:
                ButtonZhanChangJiXu.localPosition =
                    new Vector3(ButtonZhanChangJiXu.localPosition.x,
                    35, ButtonZhanChangJiXu.localPosition.z);
                break;
        }


        CostTime = (int)(Time.time - useCostTime);
    }

    /// <summary>
    /// Waits thirty one-second steps, then leaves the arena through likai.
    /// </summary>
    public virtual IEnumerator Do30Miao()
    {
        int useInt = 30;
        while (useInt > 0)
        {
            --useInt;
            yield return new WaitForSeconds(1);
        }
        StartCoroutine(likai());
    }

    /// <summary>
    /// Server-driven duel result. It exits at once if a result is already showing or JueDouWin has
    /// run; otherwise it stops the match and updates row 0. A win adds 100 points adjusted by 20
    /// per level of difference and clamped to 20..200. A loss subtracts half of the mirrored
    /// amount, clamped to 10..100, and the total never goes below zero. The history is trimmed to
    /// ten entries the same way as in JueDouWinNext.
    /// </summary>
    public virtual IEnumerator OverDuel(bool win)
    {
        if (canShowWin || isJueDouWin)
            yield break;
        canShowWin = true;
        AllManage.UICLStatic.MakePreArena();
        yield return null;
        yield return null;

        ArenaIng = false;
        CostTime = (int)(Time.time - useCostTime);
        int a = 0;
        string str = string.Empty;
        int level = 0;
        level = int.Parse(AllManage.psStatic.Level);
        string str1 = string.Empty; //决斗场记录字符串
        string[] s1 = null;//决斗场记录
        int useInt = 0;
        str1 = InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText;   //得到决斗场记录字符串
        s1 = str1.Split(FStr.ToCharArray());//分解出决斗record


        if (s1.Length >= 10)
        {
            useInt = s1.Length - 10;
        }
        else
        {
            useInt = 0;
        }

        if (win)
        {
            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",1," + otherJueDouName) + ";";
            a = GetBDInfoInt("ColosseumVictoryNum", 0) + 1;

            InventoryControl.yt.Rows[0]["ColosseumVictoryNum"].YuanColumnText =
                a.ToString();

            // Example: level 10 against 8 gains 100 - 40 = 60; level 6 against 8 gains 100 + 40 =
            // 140.
            if (level >= otherPlayerLevel)
                a = 100 - ((level - otherPlayerLevel) * 20);
            else
                a = 100 + ((otherPlayerLevel - level) * 20);

            a = Mathf.Clamp(a, 20, 200);

            InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText =
                (GetBDInfoInt("ColosseumPoint", 1000) + a).ToString();
            ps.AddPVPPoint(-10);
            // Waits for the victory presentation to finish before moving the points panel into
            // view.
            yield return StartCoroutine(AllManage.dungclStatic.Showwin());
            TransJueDouJiFen.localPosition = new Vector3(TransJueDouJiFen.localPosition.x,
                -16.78711f, TransJueDouJiFen.localPosition.z);
        }
        else
        {
            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",0," + otherJueDouName) + ";";

            // Example: level 10 against 8 loses (100 + 40) / 2 = 70, and level 6 against 8 loses
            // (100 - 40) / 2 = 30. A large level deficit pushes the value below 10, and the clamp
            // keeps the loss at 10.
            if (level >= otherPlayerLevel)
                a = (100 + ((level - otherPlayerLevel) * 20)) / 2;
            else
                a = (100 - ((otherPlayerLevel - level) * 20)) / 2;

            a = Mathf.Clamp(a, 10, 100);
            InventoryControl.yt.Rows[0]["ColosseumFailNum"].YuanColumnText =
                (GetBDInfoInt("ColosseumFailNum", 0) + 1).ToString();

            int times = 0;
            times = GetBDInfoInt("ColosseumPoint", 1000) - a;
            if (times < 0) times = 0;
            InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText = times.ToString();

            TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x,
                0, TransJueDouButtons.localPosition.z);
            TransJueDouJiFen.localPosition = new Vector3(TransJueDouJiFen.localPosition.x,
                -16.78711f, TransJueDouJiFen.localPosition.z);
        }

        str1 = string.Empty;
        for (int i = useInt; i < s1.Length; i++)
        {
            if (s1[i].Length > 0)
                str1 += s1[i] + ";";
        }

        str1 += str;
        InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText = str1;

        cardCLobj.SetActiveRecursively(true);

        // 出场次数
        LabelJuedouChangCi.text = (GetBDInfoInt("ColosseumVictoryNum", 0) + GetBDInfoInt("ColosseumFailNum", 0) +
                                       GetBDInfoInt("ColosseumDrawNum", 0) + GetBDInfoInt("ColosseumOutlineNum", 0)).ToString();

        StartCoroutine(FindPaiming());
    }

    #region [战场]

    /// <summary>
    /// Shows a battlefield result from the server array. The layout is: [0] and [1] team scores,
    /// [2] and [3] team flag strings, [4] player count, [5] one dictionary per player row, [6] the
    /// winning team. Map431 only plays the win or shows the buttons. Other maps rebuild the score
    /// list, decide the outcome by team or by BTJinKuangWinName matching the local name, and report
    /// losses on Map421 and Map411 with codes 3 and 4. Both paths then show the card panel and the
    /// minutes left until UIControl.BattlefieldEndTime.
    /// </summary>
    public virtual IEnumerator OverZhanChang(object[] objs)
    {
        string winTeam = null;
        winTeam = (string)objs[6];
        AllManage.UICLStatic.MakePreArena();
        yield return null;
        yield return null;

        if (Application.loadedLevelName == "Map431")
        {
            if (UIControl.myTeamInfo == winTeam)
            {
                AllManage.mtwStatic.DoneWin();
                ps.AddPVPPoint(-10);
                yield return StartCoroutine(DC.Showwin());
            }
            else
            {
                TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x,
                    0, TransJueDouButtons.localPosition.z);
            }
        }
        else
        {
            // Old rows are destroyed first so repeated results do not stack up.
            invClear();
            teamRedScore = (string)objs[0];
            teamBlueScore = (string)objs[1];
            RedTeamFlag = (string)objs[2];
            BlueTeamFlag = (string)objs[3];
            PlayerCount = (string)objs[4];

            Dictionary<string, string>[] pls = null;
            pls = (Dictionary<string, string>[])objs[5];

            int i = 0;
            GameObject go = null;
            ArenaItem ar = null;
            for (i = 0; i < pls.Length; ++i)
            {
                go = (GameObject)Instantiate(arenaIT.gameObject);
                go.name += Time.time;
                go.transform.parent = invParentZhanChang;
                go.transform.localScale = Vector3.one;
                ar = (ArenaItem)go.GetComponent(typeof(ArenaItem));
                ar.SetArenaItem(pls[i], 0);
                ar.areCL = this;
                addInvItem(ar);
            }

            if (UIControl.myTeamInfo == winTeam || BTJinKuangWinName == ps.PlayerName)
            {
                AllManage.mtwStatic.DoneWin();
                LabelGround2.text = AllManage.AllMge.Loc.Get("messages038");
                ps.AddPVPPoint(-10);
                StartCoroutine(AllManage.dungclStatic.Showwin());
                // Waits three seconds after starting the victory effect before showing the
                // continue button.
                yield return new WaitForSeconds(3);
                ButtonZhanChangJiXu.localPosition = new Vector3(ButtonZhanChangJiXu.localPosition.x,
                    35, ButtonZhanChangJiXu.localPosition.z);
            }
            else
            {
                LabelGround2.text = AllManage.AllMge.Loc.Get("messages039");
                TransZhanChangButtons.localPosition = new Vector3(TransZhanChangButtons.localPosition.x,
                    0, TransZhanChangButtons.localPosition.z);
                if (Application.loadedLevelName == "Map421")
                    InRoom.GetInRoomInstantiate().PVPisFall(3);
                else if (Application.loadedLevelName == "Map411")
                    InRoom.GetInRoomInstantiate().PVPisFall(4);
            }
        }

        ButtonZhanChangClose.localPosition = new Vector3(ButtonZhanChangClose.localPosition.x,
            3000, ButtonZhanChangClose.localPosition.z);
        cardCLobj.SetActiveRecursively(true);

        // Whole minutes left, with any fraction dropped: 12.7 minutes shows as 12.
        endPVPTime = (int)(DateTime.Parse(UIControl.BattlefieldEndTime) - InRoom.GetInRoomInstantiate().serverTime).TotalMinutes;
        LabelTime2.text = AllManage.AllMge.Loc.Get("info868") + endPVPTime + AllManage.AllMge.Loc.Get("messages045");

        AllManage.UIALLPCStatic.show14();
        ShowZhanChangUI();
        uiPanelZhanchang.transform.localPosition = new Vector3(uiPanelZhanchang.transform.localPosition.x,
            0, uiPanelZhanchang.transform.localPosition.z);
        uiPanelZhanchang.clipOffset = new Vector2(uiPanelZhanchang.clipOffset.x, 0);
        GID2.repositionNow = true;
        // The centering component is turned off while the grid repositions and turned back on
        // three frames later.
        UICenterZhanChang.enabled = false;
        yield return null;
        yield return null;
        yield return null;
        UICenterZhanChang.enabled = true;
    }

    #endregion [战场]

    /// <summary>
    /// Plays the reward particle effect and maps the current level name to the code sent with
    /// DoneCardPVP: Map321 is 0, Map311 is 1, Map421 is 3, Map411 is 4, and any other level is 0.
    /// The call is made from inside RunOpenLoading's callback.
    /// </summary>
    public virtual void NextZhanChang()
    {
        if (EixtReward)
        {
            EixtReward.Emit();
        }

        int strTry = 0;

        switch (Application.loadedLevelName)
        {
            #region
            case "Map321":
                strTry = 0;
                break;
            case "Map311":
                strTry = 1;
                break;
            case "Map421":
                strTry = 3;
                break;
            case "Map411":
                strTry = 4;
                break;
        }
        #endregion


        PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
        {
            InRoom.GetInRoomInstantiate().DoneCardPVP(1, (short)strTry);
        });
    }

    /// <summary>
    /// Swaps the score panel for the buttons, resolves each item ID in order into a fixed array of
    /// five (unused slots stay null), and passes the array to GoShowCards.
    /// </summary>
    public virtual void returnZhanChangCard(string[] itemIDs)
    {
        TransZhanChangButtons.localPosition = new Vector3(TransZhanChangButtons.localPosition.x, 0, TransZhanChangButtons.localPosition.z);
        TransZhanChangJiFen.localPosition = new Vector3(TransZhanChangJiFen.localPosition.x, 1000, TransZhanChangJiFen.localPosition.z);

        InventoryItem[] itAry = new InventoryItem[5];

        for (int i = 0; i < itemIDs.Length; i++)
        {
            itAry[i] = AllResources.InvmakerStatic.GetItemInfo(itemIDs[i], itAry[i]);
        }

        StartCoroutine(cardCL.GoShowCards(itAry, 1));
    }

    //决斗场
    public virtual IEnumerator OverJuedou()
    {
        if (canShowWin)
            yield break;
        canShowWin = true;
        AllManage.UICLStatic.MakePreArena();
        yield return null;
        yield return null;

        int a = 0;
        string str = string.Empty;
        int level = 0;
        level = int.Parse(AllManage.psStatic.Level);
        string str0 = string.Empty; //决斗场记录字符串
        string[] s0 = null;//决斗场记录
        int useInt = 0;

        str0 = InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText;   //得到决斗场记录字符串
        s0 = str0.Split(FStr.ToCharArray());//分解出决斗record


        // Skips exactly one part when ten or more exist. With ten stored entries plus the trailing
        // empty part, this keeps nine entries plus the new one.
        if (s0.Length >= 10)
        {
            useInt = 1;
        }
        else
        {
            useInt = 0;
        }

        if (WinTeamID == UIControl.myTeamInfo)
        {

            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",1," + otherJueDouName) + ";";
            LabelTitle.Keys.Clear();
            LabelTitle.Keys.Add("messages038");
            a = GetBDInfoInt("ColosseumVictoryNum", 0) + 1;
            InventoryControl.yt.Rows[0]["ColosseumVictoryNum"].YuanColumnText =
                a.ToString();

            if (level >= otherPlayerLevel)
                a = 100 - ((level - otherPlayerLevel) * 20);
            else
                a = 100 + ((otherPlayerLevel - level) * 20);

            a = Mathf.Clamp(a, 20, 200);

            InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText =
                (GetBDInfoInt("ColosseumPoint", 1000) + a).ToString();
            // The shared Keys list is cleared and refilled for each label, so keys from an earlier
            // label do not carry over.
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages043");
            AllManage.AllMge.Keys.Add(InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText);
            AllManage.AllMge.SetLabelLanguageAsID(LabelJuedouJiFen);

            ps.AddPVPPoint(-10);
            yield return StartCoroutine(DC.Showwin());
        }
        else
        {
            str = (InRoom.GetInRoomInstantiate().serverTime.ToString() + ",0," + otherJueDouName) + ";";
            if (level >= otherPlayerLevel)
                a = (100 + ((level - otherPlayerLevel) * 20)) / 2;
            else
                a = (100 - ((otherPlayerLevel - level) * 20)) / 2;

            a = Mathf.Clamp(a, 10, 100);
            LabelTitle.Keys.Clear();
            LabelTitle.Keys.Add("messages039");
            InventoryControl.yt.Rows[0]["ColosseumFailNum"].YuanColumnText =
                (GetBDInfoInt("ColosseumFailNum", 0) + 1).ToString();

            int times = 0;
            times = GetBDInfoInt("ColosseumPoint", 1000) - a;
            if (times < 0) times = 0;
            InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText = times.ToString();

            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages043");
            AllManage.AllMge.Keys.Add(InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText);
            AllManage.AllMge.SetLabelLanguageAsID(LabelJuedouJiFen);

            TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x,
                0, TransJueDouButtons.localPosition.z);
        }
        str0 = string.Empty;
        for (int i = useInt; i < s0.Length; i++)
            if (s0[i].Length > 0)
                str0 += s0[i] + ";";

        str0 += str;
        InventoryControl.yt.Rows[0]["PVP1Info"].YuanColumnText = str0;

        cardCLobj.SetActiveRecursively(true);


        // 出场次数
        LabelJuedouChangCi.text = (GetBDInfoInt("ColosseumVictoryNum", 0) + GetBDInfoInt("ColosseumFailNum", 0) +
                                       GetBDInfoInt("ColosseumDrawNum", 0) + GetBDInfoInt("ColosseumOutlineNum", 0)).ToString();

        StartCoroutine(FindPaiming());
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages044");
        AllManage.AllMge.Keys.Add((CostTime / 60) + string.Empty);
        AllManage.AllMge.Keys.Add("messages045");
        AllManage.AllMge.SetLabelLanguageAsID(LabelTime);
        AllManage.UIALLPCStatic.show12();
    }

    /// <summary>
    /// Makes the same server call as NextZhanChang, but turns on the UISJX sprite instead of
    /// playing the particle effect.
    /// </summary>
    public virtual void NextJueDou()
    {
        if (UISJX)
            UISJX.enabled = true;

        int strTry = 0;
        switch (Application.loadedLevelName)
        {
            #region
            case "Map321":
                strTry = 0;
                break;
            case "Map311":
                strTry = 1;
                break;
            case "Map421":
                strTry = 3;
                break;
            case "Map411":
                strTry = 4;
                break;
                #endregion
        }

        PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
        {
            InRoom.GetInRoomInstantiate().DoneCardPVP(1, (short)strTry);
        });
    }

    /// <summary>
    /// objs[0] holds up to five item IDs and objs[1] the stone count shown on the card panel. Both
    /// the duel and battlefield buttons are brought into view and both point panels moved away
    /// before the cards are shown.
    /// </summary>
    public virtual void returnDuelCard(object[] objs)
    {
        string[] itemIDs = null;
        itemIDs = (string[])objs[0];

        int coin = 0;
        coin = (int)objs[1];

        cardCL.LabelPVPStone.text = AllManage.AllMge.Loc.Get("info1058") + coin;

        TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x, 0, TransJueDouButtons.localPosition.z);
        TransJueDouJiFen.localPosition = new Vector3(TransJueDouJiFen.localPosition.x, 1000, TransJueDouJiFen.localPosition.z);
        TransZhanChangButtons.localPosition = new Vector3(TransZhanChangButtons.localPosition.x, 0, TransZhanChangButtons.localPosition.z);
        TransZhanChangJiFen.localPosition = new Vector3(TransZhanChangJiFen.localPosition.x, 1000, TransZhanChangJiFen.localPosition.z);

        InventoryItem[] itAry = new InventoryItem[5];
        for (int i = 0; i < itemIDs.Length; i++)
        {
            itAry[i] = AllResources.InvmakerStatic.GetItemInfo(itemIDs[i], itAry[i]);
        }

        StartCoroutine(cardCL.GoShowCards(itAry, 1));
    }

    /// <summary>
    /// Shows the stone count returned for a loss report.
    /// </summary>
    public virtual void ReturnPVPisFall(int pvpStone)
    {
        cardCL.LabelPVPStoneFall.text = AllManage.AllMge.Loc.Get("info1058") + pvpStone;
    }

    /// <summary>
    /// Team arena result. A win adds to VictoryNum and Point in the Corps table and to ListsPoint
    /// in row 0, reports the new point total as honor, and uploads Corps; a loss only adds to
    /// FailNum. Both outcomes then show the card panel and the time spent, and hide the jingji part
    /// of pDead.
    /// </summary>
    public virtual IEnumerator OverJingJi()
    {
        AllManage.UICLStatic.MakePreArena();
        yield return null;
        yield return null;

        float useFloat = 0;
        int useInt = 0;
        string useStr = null;

        if (WinTeamID == UIControl.myTeamInfo)
        {
            LabelTitle.Keys.Clear();
            LabelTitle.Keys.Add("messages038");
            ps.AddPVPPoint(-10);

            Corps.Rows[0]["VictoryNum"].YuanColumnText =
                (GetCarpBDInfoInt("VictoryNum", 0) + 1).ToString();

            //干货（公式）
            useFloat = GetCarpBDInfoInt("Point", 0);
            // The gain grows linearly up to 1500 points and shrinks above it; both branches give
            // 344 at exactly 1500. Examples: 1000 points gives 0.22 * 1000 + 14 = 234, and 3000
            // gives 1500 / 3000 * 330 + 14 = 179. A 2v2 arena takes three quarters, so 234 becomes
            // 175 after truncation.
            if (useFloat <= 1500)
                useFloat = (0.22f * useFloat) + 14;
            else
                useFloat = ((1500 / useFloat) * 330) + 14;

            if (UIControl.arenaType == "2")
                useFloat = useFloat * 0.75f;

            useInt = (int)useFloat;

            Corps.Rows[0]["Point"].YuanColumnText =
                (GetCarpBDInfoInt("Point", 0) + useInt).ToString();

            try
            {
                // If this call throws, honor is sent again with 0.
                InRoom.GetInRoomInstantiate().SetHonor(HonorType.ArenaWin,
                    GetCarpBDInfoInt("Point", 0));
            }
            catch (Exception ex)
            {
                InRoom.GetInRoomInstantiate().SetHonor(HonorType.ArenaWin, 0);

            }
            InventoryControl.yt.Rows[0]["ListsPoint"].YuanColumnText =
                (GetBDInfoInt("ListsPoint", 0) + useInt).ToString();

            // Uploads the changed Corps table so the team totals are kept.
            InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2",
                Corps, SystemInfo.deviceUniqueIdentifier);

            yield return StartCoroutine(DC.Showwin());
        }
        else
        {
            Corps.Rows[0]["FailNum"].YuanColumnText =
                (GetCarpBDInfoInt("FailNum", 0) + 1).ToString();
            LabelTitle.Keys.Clear();
            LabelTitle.Keys.Add("messages039");
            TransJueDouButtons.localPosition = new Vector3(TransJueDouButtons.localPosition.x,
                0, TransJueDouButtons.localPosition.z);
        }

        ButtonJingJiClose.localPosition = new Vector3(ButtonJingJiClose.localPosition.x,
            3000, ButtonJingJiClose.localPosition.z);
        cardCLobj.SetActiveRecursively(true);

        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages044");
        AllManage.AllMge.Keys.Add((CostTime / 60) + string.Empty);
        AllManage.AllMge.Keys.Add("messages045");
        AllManage.AllMge.SetLabelLanguageAsID(LabelTime1);

        AllManage.UIALLPCStatic.show13();

        pDead.parsentJingJi.SetActiveRecursively(false);
    }

    /// <summary>
    /// Starts the 30-second auto-leave only once, swaps the point panel for the buttons, and shows
    /// this map's items as reward cards.
    /// </summary>
    public virtual void NextJingJi()
    {
        if (!bool30)
        {
            bool30 = true;
            StartCoroutine(Do30Miao());
        }

        TransJingJiButtons.localPosition = new Vector3(TransJingJiButtons.localPosition.x,
            0, TransJingJiButtons.localPosition.z);
        TransJingJiJiFen.localPosition = new Vector3(TransJingJiJiFen.localPosition.x,
            1000, TransJingJiJiFen.localPosition.z);

        StartCoroutine(cardCL.GoShowCards(AllManage.dungclStatic.GetThisMapInventoryItems(), 1));
    }

    /// <summary>
    /// Reads a column of row 0 in InventoryControl.yt as an int. Any exception, such as a missing
    /// column or non-numeric text, returns the fallback it.
    /// </summary>
    public virtual int GetBDInfoInt(string bd, int it)
    {
        int have = 0;
        try
        {
            have = int.Parse(InventoryControl.yt.Rows[0][bd].YuanColumnText);
            return have;
        }
        catch (Exception ex)
        {
            return it;
        }
    }

    /// <summary>
    /// Same as GetBDInfoInt, but reads row 0 of the Corps table.
    /// </summary>
    public virtual int GetCarpBDInfoInt(string bd, int it)
    {
        int have = 0;
        try
        {
            have = int.Parse(Corps.Rows[0][bd].YuanColumnText);
            return have;
        }
        catch (Exception ex)
        {
            return it;
        }
    }

    /// <summary>
    /// Caches photonView if it is not set yet, then hands off to AddNewPlayer.
    /// </summary>
    public virtual void AddP(string PlayerID, string myTeamInfo, string PlayerName)
    {
        if (!photonView)
            photonView = (PhotonView)GetComponent(typeof(PhotonView));
        StartCoroutine(AddNewPlayer(PlayerID, myTeamInfo, PlayerName));
    }

    public virtual void AddKill(int[] are)
    {
        //分数计算		
        InRoom.GetInRoomInstantiate().BattlefieldKill();
    }

    public virtual void AddBeKill()
    {
        //分数计算		
        InRoom.GetInRoomInstantiate().BattlefieldDie();
    }

    /// <summary>
    /// Reports the captured flag's ID to the server.
    /// </summary>
    public virtual void AddJiqiao(string flagID)
    {
        //分数计算		
        InRoom.GetInRoomInstantiate().BattlefieldGetFlag(flagID);
    }

    public virtual void AddRongyu(int fen)
    {
    }

    /// <summary>
    /// SetKill, SetBeKill, SetJiqiao and SetRongyu all forward to the ArenaItem linked to the
    /// player's settlement. An unknown ID, or a settlement with no linked row, throws inside the
    /// try and the update is dropped.
    /// </summary>
    [RPC]
    public virtual void SetKill(string myID)
    {
        try
        {
            FindTeamAsID(myID).at.SetOneKill();

        }
        catch (Exception e)
        {
        }
    }

    [RPC]
    public virtual void SetBeKill(string myID)
    {
        try
        {
            FindTeamAsID(myID).at.SetBeKill();

        }
        catch (Exception e)
        {
        }
    }

    [RPC]
    public virtual void SetJiqiao(string myID, int fen)
    {
        try
        {
            FindTeamAsID(myID).at.SetJiqiao(fen);

        }
        catch (Exception e)
        {
        }
    }

    [RPC]
    public virtual void SetRongyu(string myID, int fen)
    {
        try
        {
            FindTeamAsID(myID).at.SetRongyu(fen);

        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Scans both teams without stopping early, so if an ID appears more than once the last match
    /// wins, blue after red. Returns null when nothing matches. A null team array throws, and the
    /// RPC handlers swallow that.
    /// </summary>
    public virtual ArenaSettlement FindTeamAsID(string myID)
    {
        ArenaSettlement ars = null;
        //查询红方
        int i = 0;
        for (i = 0; i < RedTeam.Length; ++i)
            if (RedTeam[i] != null && RedTeam[i].pls.PlayerID.ToString() == myID)
                ars = RedTeam[i];
        //查询蓝方
        for (i = 0; i < BlueTeam.Length; ++i)
            if (BlueTeam[i] != null && BlueTeam[i].pls.PlayerID.ToString() == myID)
                ars = BlueTeam[i];
        return ars;
    }

    /// <summary>
    /// Records the opponent's name at once, then polls every frame until a PlayerStatus with this
    /// ID exists. It takes the opponent's level from that object and appends the player to the team
    /// named "0" or "1"; any other team ID leaves both arrays unchanged.
    /// </summary>
    public virtual IEnumerator AddNewPlayer(string id, string TeamID, string name)
    {
        if (id != InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText)
            otherJueDouName = name;
        PlayerStatus ply = null;
        ply = FindPlayerAsID(id);
        while (ply == null)
        {
            ply = FindPlayerAsID(id);
            yield return null;
        }


        if (ply != null)
        {
            if (id != InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText)
                otherPlayerLevel = int.Parse(ply.Level.ToString());
            if (TeamID == "0")
            {
                isArenaRed = true;
                RedTeam = SetPlayerArray(ply, RedTeam);
            }
            else if (TeamID == "1")
            {
                isArenaBlue = true;
                BlueTeam = SetPlayerArray(ply, BlueTeam);
            }
        }
    }

    /// <summary>
    /// Rebuilds the battlefield score list from the same array layout as OverZhanChang, without the
    /// winner entry, and shows the minutes remaining.
    /// </summary>
    public virtual IEnumerator RetrunShowPVPInfo(object[] objs)
    {
        invClear();
        teamRedScore = (string)objs[0];
        teamBlueScore = (string)objs[1];
        RedTeamFlag = (string)objs[2];
        BlueTeamFlag = (string)objs[3];
        PlayerCount = (string)objs[4];

        Dictionary<string,string>[] pls = null;
        pls = (Dictionary<string,string>[])objs[5];

        endPVPTime = (int)(DateTime.Parse(UIControl.BattlefieldEndTime) - InRoom.GetInRoomInstantiate().serverTime).TotalMinutes;
        LabelTime2.text = AllManage.AllMge.Loc.Get("info868") + endPVPTime + AllManage.AllMge.Loc.Get("messages045");

        int i = 0;
        GameObject go = null;
        ArenaItem ar = null;
        for (i = 0; i < pls.Length; ++i)
        {
            go = (GameObject)Instantiate(arenaIT.gameObject);
            go.name += Time.time;
            go.transform.parent = invParentZhanChang;
            go.transform.localScale = Vector3.one;
            ar = (ArenaItem)go.GetComponent(typeof(ArenaItem));
            ar.SetArenaItem(pls[i], 0);
            ar.areCL = this;
            addInvItem(ar);
        }

        AllManage.UIALLPCStatic.nowStr = "Arenaccccc";
        ShowZhanChangUI();
        GID2.repositionNow = true;
        UICenterZhanChang.enabled = false;
        yield return null;
        yield return null;
        yield return null;
        // The scroll position is reset only after the three frames, once the grid has
        // repositioned.
        uiPanelZhanchang.transform.localPosition = new Vector3(uiPanelZhanchang.transform.localPosition.x,
            0, uiPanelZhanchang.transform.localPosition.z);
        uiPanelZhanchang.clipOffset = new Vector2(uiPanelZhanchang.clipOffset.x, 0);
        UICenterZhanChang.enabled = true;

    }


    /// <summary>
    /// Entry point for the server's battlefield result.
    /// </summary>
    public virtual void ReturnSHowPVPWin(object[] objs)
    {
        StartCoroutine(OverZhanChang(objs));
    }

    public virtual void refArenaPlayer()
    {
        StartCoroutine(refAllPlayer(RedTeam, BlueTeam));
    }

    /// <summary>
    /// Returns the array unchanged when a settlement with the player's name is already in it;
    /// otherwise returns a copy one longer with a new settlement for the player at the end. A null
    /// team makes league.Length throw, and the catch starts a one-element array instead. Duel mode
    /// refreshes the duel labels from row 0, team arenas fill in the name, zeroed counters and a
    /// head icon chosen by profession, and battlefields add nothing more.
    /// </summary>
    public virtual ArenaSettlement[] SetPlayerArray(PlayerStatus PhotonP, ArenaSettlement[] team)
    {
        ArenaSettlement[] league = null;
        int i = 0;
        if (team != null)
        {
            for (i = 0; i < team.Length; ++i)
                if (team[i].name == PhotonP.PlayerName)
                    return team;
        }
        league = team;

        try
        {
            team = new ArenaSettlement[league.Length + 1];
            for (i = 0; i < league.Length; ++i)
                team[i] = league[i];
        }
        catch (Exception e)
        {
            team = new ArenaSettlement[1];
        }
        team[team.Length - 1] = new ArenaSettlement();
        team[team.Length - 1].pls = PhotonP;
        //对每位玩家数据处理
        switch (areType)
        {
            case ArenaType.juedou:
                LabelJuedouShengLi.text = InventoryControl.yt.Rows[0]["ColosseumVictoryNum"].YuanColumnText;
                LabelJuedouShiBai.text = InventoryControl.yt.Rows[0]["ColosseumFailNum"].YuanColumnText;
                LabelJuedouPingJu.text = InventoryControl.yt.Rows[0]["ColosseumDrawNum"].YuanColumnText;
                LabelJuedouDiaoXian.text = InventoryControl.yt.Rows[0]["ColosseumOutlineNum"].YuanColumnText;
                LabelJuedouChangCi.text = (GetBDInfoInt("ColosseumVictoryNum", 0) + GetBDInfoInt("ColosseumFailNum", 0) + GetBDInfoInt("ColosseumDrawNum", 0) + GetBDInfoInt("ColosseumOutlineNum", 0)).ToString();
                LabelJuedouJiFen.text = InventoryControl.yt.Rows[0]["ColosseumPoint"].YuanColumnText;

                StartCoroutine(FindPaiming());
                break;
            case ArenaType.jingjichang:
                team[team.Length - 1].name = PhotonP.PlayerName;
                team[team.Length - 1].jiqiao = "0";
                team[team.Length - 1].jisha = "0";
                team[team.Length - 1].siwang = "0";
                team[team.Length - 1].rongyu = "0";
                //职业不同，分配不同图标
                switch (PhotonP.ProID)
                {
                    case 1:
                        team[team.Length - 1].icon = "head-zhanshi";
                        break;
                    case 2:
                        team[team.Length - 1].icon = "head-youxia";
                        break;
                    case 3:
                        team[team.Length - 1].icon = "head-fashi";
                        break;
                }
                break;
            case ArenaType.zhanchang:
                break;
        }

        // The grid layout is redone a frame later.
        StartCoroutine(Yieldguiwei());
        return team;
    }

    /// <summary>
    /// Replaces the list with one row per non-null settlement, parented under the battlefield list
    /// or the arena list. Each row is linked back into RedTeam or BlueTeam at the same index so the
    /// Set* RPCs can update it. The indexes come from tm1 and tm2, which refArenaPlayer passes as
    /// those same arrays.
    /// </summary>
    public virtual IEnumerator refAllPlayer(ArenaSettlement[] tm1, ArenaSettlement[] tm2)
    {//刷新基本信息
        int i = 0;
        GameObject go = null;
        ArenaItem ar = null;
        invClear();
        if (areType == ArenaType.zhanchang)
            invParent = invParentZhanChang;
        else
            invParent = invParentJingJi;

        if (tm1 != null)
            for (i = 0; i < tm1.Length; ++i)
            {
                if (tm1[i] != null)
                {
                    go = (GameObject)Instantiate(arenaIT.gameObject);
                    go.name += Time.time;
                    go.transform.parent = invParent;
                    ar = (ArenaItem)go.GetComponent(typeof(ArenaItem));
                    ar.areCL = this;
                    addInvItem(ar);
                    RedTeam[i].at = ar;
                }
            }
        if (tm2 != null)
            for (i = 0; i < tm2.Length; ++i)
                if (tm2[i] != null)
                {
                    go = (GameObject)Instantiate(arenaIT.gameObject);
                    go.name += Time.time;
                    go.transform.parent = invParent;
                    ar = (ArenaItem)go.GetComponent(typeof(ArenaItem));
                    ar.areCL = this;
                    addInvItem(ar);
                    BlueTeam[i].at = ar;
                }
        yield return null;
        GID.repositionNow = true;
        GID2.repositionNow = true;
    }

    /// <summary>
    /// Grows the array by one on every call, copying the old entries first, so building n rows
    /// copies 0 + 1 + ... + (n - 1) references in total.
    /// </summary>
    public virtual void addInvItem(ArenaItem are)
    {
        ArenaItem[] ss = null;
        ss = invItemArray;
        invItemArray = new ArenaItem[invItemArray.Length + 1];
        for (int i = 0; i < invItemArray.Length - 1; ++i)
            invItemArray[i] = ss[i];
        invItemArray[invItemArray.Length - 1] = are;
    }

    /// <summary>
    /// Destroys every row that is still alive (destroyed rows test false) and starts over with an
    /// empty array.
    /// </summary>
    public virtual void invClear()
    {
        for (int i = 0; i < invItemArray.Length; ++i)
            if (invItemArray[i])
                Destroy(invItemArray[i].gameObject);
        invItemArray = new ArenaItem[0];
    }

    //延期布局
    public virtual IEnumerator Yieldguiwei()
    {
        yield return null;
        GID.repositionNow = true;
        GID2.repositionNow = true;
    }

    //查询玩家排名
    public virtual IEnumerator FindPaiming()
    {
        int useInt = 0;
        int rankType = 4;
        mmo = false;


        InRoom.GetInRoomInstantiate().GetRankOne((RankingType)rankType,
            InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText,
            yt);

        while (!mmo)
        {
            if (!yt.IsUpdate)
            {
                mmo = true;
                useInt = yt.myRank;
            }
            yield return null;
        }

        LabelJuedouPaiMing.text = AllManage.AllMge.Loc.Get("messages051") + useInt;
    }

    /// <summary>
    /// Rebuilds the shared FindPlayers cache and returns the first player whose ID, as text, equals
    /// id, or null if none does.
    /// </summary>
    public virtual PlayerStatus FindPlayerAsID(string id)
    {
        FindPlayers = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
        int i = 0;
        for (i = 0; i < FindPlayers.Length; ++i)
            if (FindPlayers[i].PlayerID.ToString() == id)
            {
                return FindPlayers[i];
            }
        return null;
    }

    //打开界面
    public virtual void OpenView()
    {
        switch (areType)
        {
            case ArenaType.juedou:
                AllManage.UIALLPCStatic.show12();
                break;
            case ArenaType.jingjichang:
                AllManage.UIALLPCStatic.show13();
                break;
            case ArenaType.zhanchang:
                AllManage.UIALLPCStatic.show14();
                break;
        }
    }

    /// <summary>
    /// Leaves the arena. The mode decides which panel is shown and which server memberships are
    /// dropped. Invites are then cleared, Loading.Level is pointed at DungeonControl.ReLevel, the
    /// master role is handed off, and the server is told about the room and battlefield exit. After
    /// one frame it leaves the Photon room, sets InRoom.isMessageQueueRunning to false, and loads
    /// the loading scene.
    /// </summary>
    public virtual IEnumerator likai()
    {
        switch (areType)
        {
            case ArenaType.juedou:
                AllManage.UIALLPCStatic.show12();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                break;
            case ArenaType.jingjichang:
                AllManage.UIALLPCStatic.show13();
                break;
            case ArenaType.zhanchang:
                AllManage.UIALLPCStatic.show14();
                InRoom.GetInRoomInstantiate().LegionOneRemove();
                InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                break;
        }
        InRoom.GetInRoomInstantiate().PVP1InviteRemove();
        Loading.Level = DungeonControl.ReLevel;
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
        InRoom.GetInRoomInstantiate().BattlefieldExit();
        AllManage.UICLStatic.RemoveAllTeam();
        alljoy.DontJump = true;
        yield return null;
        PhotonNetwork.LeaveRoom();
        InRoom.isMessageQueueRunning = false;
        StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    /// <summary>
    /// Waits until this client is no longer master, then destroys all network objects owned by the
    /// local player.
    /// </summary>
    public virtual IEnumerator desP()
    {
        while (PhotonNetwork.isMasterClient)
            //当前为主机
            yield return null;
        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
    }

    /// <summary>
    /// Casts this client's restart vote only once. The sprite name doubles as the state: after the
    /// first click it no longer matches, so later clicks do nothing. The buffered RPC is sent only
    /// when myTeamInfo is exactly "Red" or "Blue".
    /// </summary>
    public virtual void reStart()
    {
        if (SpriteReStart.spriteName == "UIH_Main_Button_N")
        {
            SpriteReStart.spriteName = "UIH_Main_Button_A";
            if (UIControl.myTeamInfo == "Red")
                photonView.RPC("redReStart", PhotonTargets.AllBuffered);
            else if (UIControl.myTeamInfo == "Blue")
                photonView.RPC("blueReStart", PhotonTargets.AllBuffered);
            LocLabelReStart.Keys.Clear();
            LocLabelReStart.Keys.Add("messages040");
        }
    }

    //显示对方离开
    public virtual void DuiFangLiKai()
    {
        LocLabelLiKai.Keys.Clear();
        LocLabelLiKai.Keys.Add("messages041");
    }
    #region [战场]

    /// <summary>
    /// Hides the card panel before returning to the default panel.
    /// </summary>
    public virtual void show0()
    {
        cardCLobj.SetActiveRecursively(false);
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }

    /// <summary>
    /// Moves the battlefield background off screen to y 3000 before hiding the cards.
    /// </summary>
    public virtual void ColseZhanChangUI()
    {
        BackGrounds[2].transform.localPosition =
            new Vector3(BackGrounds[2].transform.localPosition.x,
                3000, BackGrounds[2].transform.localPosition.z);
        cardCLobj.SetActiveRecursively(false);
        show0();
    }

    /// <summary>
    /// Brings the battlefield player list and background into view and turns the card panel on.
    /// </summary>
    public virtual void ShowZhanChangUI()
    {

        GroundShowZhanChangPlayer.localPosition = new Vector3(GroundShowZhanChangPlayer.localPosition.x,
                0, GroundShowZhanChangPlayer.localPosition.z);
        BackGrounds[2].transform.localPosition = new Vector3(BackGrounds[2].transform.localPosition.x,
            -50, BackGrounds[2].transform.localPosition.z);
        BackGrounds[2].SetActiveRecursively(true);
        cardCLobj.SetActiveRecursively(true);
    }

    /// <summary>
    /// objs holds the red and blue totals as ints, followed by two lists of flag IDs, and both
    /// score labels get the same text. Each cached flag whose ID is in objs[2] is set to "Red" and
    /// each in objs[3] to "Blue"; a flag in neither list keeps its state. Flags are looked up again
    /// while fewer than five are cached.
    /// </summary>
    public virtual void ReturnBattlefieldScoreInfo(object[] objs)
    {
        if (!battleobj.active)
            battleobj.SetActiveRecursively(true);
        int red = 0;
        int blue = 0;
        red = (int)objs[0];
        blue = (int)objs[1];
        if (flags == null || flags.Length < 5)
            flags = (TriggerStone[])FindObjectsOfType(typeof(TriggerStone));
        LabelBattlefieldPoint.text = AllManage.AllMge.Loc.Get("messages046") + red + "\n" + AllManage.AllMge.Loc.Get("messages047") + blue;

        LabelBattlefieldPoint1.text = AllManage.AllMge.Loc.Get("messages046") + red + "\n" + AllManage.AllMge.Loc.Get("messages047") + blue;


        List<string> flagsR = null;
        List<string> flagsB = null;
        flagsB = (List<string>)objs[2];
        flagsR = (List<string>)objs[3];

        int n = 0;
        int i = 0;
        for (i = 0; i < flags.Length; ++i)
        {
            if (flagsB != null)
            {
                for (n = 0; n < flagsB.Count; ++n)
                    if (flagsB[n] == flags[i].flagID)
                        flags[i].SetFlagAsID("Red");
            }
            if (flagsR != null)
            {
                for (n = 0; n < flagsR.Count; ++n)
                    if (flagsR[n] == flags[i].flagID)
                        flags[i].SetFlagAsID("Blue");
            }
        }
    }

    /// <summary>
    /// Applies hps[0] to every Red wall object and hps[1] to every Blue one; walls of any other
    /// team are left alone.
    /// </summary>
    public virtual void ReturnPVPBossHP(int[] hps)
    {
        BattlefieldCityItem[] gs = null;
        gs = (BattlefieldCityItem[])FindObjectsOfType(typeof(BattlefieldCityItem));
        for (int i = 0; i < gs.Length; ++i)
            if (gs[i].myTeam == "Red")
                gs[i].SetServerBossHP(hps[0]);
            else if (gs[i].myTeam == "Blue")
                gs[i].SetServerBossHP(hps[1]);
    }

    #endregion [战场]

    public virtual void ShowRecords()
    {
        AllManage.UIALLPCStatic.show122();
    }

    public virtual void Main()
    {
    }

    #endregion Methods
}
