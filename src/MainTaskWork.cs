/*
 * Runs the task flow for the loaded scene. It keeps the scene's tasks in myTask and walks NPC
 * dialogue one line at a time, using the Step counter and each task's jindu value. It creates the
 * NPCs, markers and spawn-point hooks that tasks need, and steers the player toward task targets
 * or portals. Position matters in doneType: characters 0–3 hold an ID, 4–6 a map ID compared with
 * MapID, 7–9 and 10–12 the x and z coordinates, and 13 a level digit. The dialogue walkers branch
 * on stepIsServer: the false branch only sends a request through MainPS, and the true branch
 * applies the result for serverNowTaskID. The rest builds the portal map picker and the SaoDang
 * flow, whose steps call each other back by method name, and rewrites ';'- and ','-separated text
 * in InventoryControl.yt row 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Several members used below, such as GetTaskAsId, SceneTaskList, SceneTaskInit and
/// GetItemIDAsLevel, are called unqualified and are not declared here, so they come from the
/// XmlControl base. TaskDone, desP, UseDaoju, UseShangdian and Start override base members.
/// </summary>
[System.Serializable]
public class MainTaskWork : XmlControl
{

    /// <summary>
    /// Holds three characters taken from the scene name in Awake. It is compared with characters
    /// 4–6 of a task's doneType and with mainNPC.map to decide whether a target lies in this scene.
    /// </summary>
    public string thisMapID;
    /// <summary>
    /// The static MapID below holds the same value as thisMapID, and the checks below use either
    /// one. It is written again on each Awake, so it always reflects the most recently loaded
    /// instance.
    /// </summary>
    [System.NonSerialized]
    public static string MapID;
    /// <summary>
    /// Rebuilt by TaskObjectMakerInit from SceneTaskList. Lookups scan it linearly by id, and an
    /// entry's jindu is overwritten with the value from the player's matching current task.
    /// </summary>
    public MainTask[] myTask;
    public SceneTaskObjectMaker sceneMaker;
    public MainPersonStatus MainPS;
    public UIControl UICL;
    public TaskInfoList taskinfolist;
    PhotonView photonView;
    /// <summary>
    /// The three arrays are filled in Start from row-0 columns of the same names.
    /// SelectMapRigthAsID reads Elite for nandu 5, Dungeon for nandu 2 and Normal for every other
    /// nandu.
    /// </summary>
    public DuplicateEva[] DuplicateEvaNormal;
    public DuplicateEva[] DuplicateEvaElite;
    public DuplicateEva[] DuplicateEvaDungeon;
    public PlayerUIControl PlayerUCL;
    public Transform FirstDaoHangObj;
    //首次导航
    [HideInInspector]
    public GameObject beginnersGuide;
    public Transform guidePanelPos0;


    /// <summary>
    /// One parsed entry of a DuplicateEva column. map is compared with a map ID followed by a nandu
    /// number, and xingxing is the number tested against 8 when enabling the SaoDang button.
    /// </summary>
    [System.Serializable]
    public class DuplicateEva
    {
        public string map;
        public int xingxing;
    }

    /// <summary>
    /// Registers this instance as AllManage.mtwStatic and takes characters 3–5 of the scene name as
    /// the map ID. For example, a scene named "Map211Field" gives "211". A scene name shorter than
    /// six characters makes Substring throw.
    /// </summary>
    public virtual void Awake()
    {
        AllManage.mtwStatic = this;
        thisMapID = Application.loadedLevelName.Substring(3, 3);
        MapID = thisMapID;
        GameReonline.mapID = MapID;
    }

    /// <summary>
    /// Set to "StepZero" by InTaskInfoStep and to "StepOne" by InTaskInfoStep1 just before each
    /// local request is sent through MainPS.
    /// </summary>
    public string stepValue = string.Empty;
    //任务执行
    public bool stepIsServer = false;
    //是否是从服务器返回的执行指令
    public int Step = 0;
    //任务信息点击次数；8、完成任务的时候需要
    public MainTask OneTask;
    //单个任务；8、完成任务的时候需要对任务信息进行初始化
    public bool isItemNPC = false;
    //任务需要把npc点开；8、完成任务的时候需要对任务信息进行初始化
    public TaskJiaoChengControl TaskJiaoChengC;
    //创建教程实例化
    public bool isGUanBi;
    //是否在有物品npc中关闭了信息栏；8、完成任务的时候需要对npc信息进行初始化
    public string serverNowTaskID;
    //服务器返回的目前任务id
    public UnityScript.Lang.Array producedTaskIDs = new UnityScript.Lang.Array();
    //已经产生物体的任务ID；10、已经判断完成目前任务；不需要再去产生；
    public bool PopInit;
    //第一次进入该地图

    public ObjectSpawn[] os;
    //产生所有资源采集点
    public MonsterSpawn[] mspn;
    //产生所有怪物位置
    GameObject prefab;
    //任务生成的物体
    GameObject obj;
    //任务生成的物体的实例化

    public InventoryControl invcl;
    //InventoryControl，负责检查物品栏中物品，为添加新道具、使用道具做准备
    string FStr = ";";
    /// <summary>
    /// FStr and Fstr both hold ';', the separator between entries, and Dstr and DStr both hold ',',
    /// the separator between fields inside an entry.
    /// </summary>
    string Dstr = ",";

    public MainTask LookUsetask;

    public PlayerStatus ps;
    public ParticleEmitter particDoneTask;
    //任务完成特效
    public UseItemNum uItemNum;
    GameValue gv;
    public DungeonControl dgcl;
    GameObject Dobj;
    //创建的道具对象
    public GameObject dibiao;


    public Transform chuansongObj;
    public Transform chuansongObj1;
    //虚拟箭头指向传送门的位置
    public Transform endObj;
    //虚拟箭头指向boss的位置
    public Transform useEnemyTrans;
    /// <summary>
    /// FindToAttack increments this counter on each call, so after the half-second wait only the
    /// most recent call still matches it and acts.
    /// </summary>
    int findTimes = 0;
    agentLocomotion agentPS;
    /// <summary>
    /// FindWay's branch for "no portal but an end object" clears this flag on its first call and
    /// shows the return prompt only from the second call onward.
    /// </summary>
    public bool notStart = true;

    public MainTask ttsk;
    TriggerStone[] TriggerSts;

    public MapContact mc;
    public TaskMapContact taskMapCont;
    //地图列表
    public TaskSceneIcon[] RightTksIcon;
    //指向右边地图图标的集合；17、MapYouObjInit

    public UnityScript.Lang.Array MapYouObj = new UnityScript.Lang.Array();
    /// <summary>
    /// UseMapYouObj and UseMapRightObj are icon templates. OpenChuanSongMen clones UseMapRightObj
    /// once for each map it lists.
    /// </summary>
    public TaskSceneIcon UseMapYouObj;

    public Transform MapYouParent;
    //右侧地图父物体
    public UIGrid UiGidYou;
    /// <summary>
    /// Holds three slots, written by SetPaiDuiAsID2 and reset to nulls in Start. Slot 0 is the
    /// nandu group as text, slot 1 the map name from a team label, and slot 2 the level index as
    /// text. SelectOneMap and OpenChuanSongMen compare against these slots to preselect an entry.
    /// </summary>
    [System.NonSerialized]
    public static string[] LevelJilu;
    //存储进入地图的临时选项
    public BtnGameManager btnGM;
    //获取临时队伍信息

    string Kstr = " ";
    /// <summary>
    /// Stored by SetPaiDuiAsID and matched against teamID in SetPaiDuiAsID2.
    /// </summary>
    string useTeamID;
    //根据地图加载完队伍进入地图的队伍ID号
    MainPlayerStatus chuansongPlayer;
    //传送时候的id 判断传送门存在的标准是他
    public TaskSceneIcon[] tksIcon;
    /// <summary>
    /// Holds the GameObjects that OpenChuanSongMen creates, one per listed map. MapRightObjInit
    /// destroys every one of them and replaces the array with an empty one.
    /// </summary>
    public UnityScript.Lang.Array MapRightObj = new UnityScript.Lang.Array();
    public TaskSceneIcon UseMapRightObj;

    public Transform MapRightParent;
    //右侧地图父物体
    public UIGrid UiGid;

    public GameObject ChuansongRightBan;

    /// <summary>
    /// Holds the same buttons as MapRightObj and is passed to star.RefreshBtns after the grid is
    /// repositioned. It is cleared at the start of each OpenChuanSongMen.
    /// </summary>
    public List<GameObject> listStar = new List<GameObject>();

    //----------------------


    public DungeonControl dungcl;
    public GameObject wuneirong;
    public UISprite SpriteFlag;
    public UILabel LabelFlag;

    /// <summary>
    /// Built only when OpenChuanSongMen runs for nandu 1 in scene "151". It holds the contact maps
    /// followed by every HeroMap entry and then replaces mc.contactMap.
    /// </summary>
    public string[] ArrayPlaceJiYe;
    public RefreshMapItemStart star;

    /// <summary>
    /// The TriggerLoadLevel registered through setnowMen. OpenChuanSongMen sets its barOpen, and
    /// show0 clears it. show0 reads it without a null check.
    /// </summary>
    TriggerLoadLevel nowMen;

    //----------
    //右侧信息部分
    public Transform transRightInfo;
    //右侧信息部分
    public Transform transRightTeam;
    //右侧选择部队
    public TaskSceneIcon nowTSI;
    /// <summary>
    /// nowRightMapID and nowRightNanDu are set by SelectMapRigthAsID and are used to highlight the
    /// left items and to look up the star record.
    /// </summary>
    public UILabel LabelInfo;
    public string nowRightMapID;
    public int nowRightNanDu;
    public string nowRightInfo;
    public UISprite nowRightSprite;
    //右侧上半区域的地图和难度
    public GameObject BUttonZuDui;
    //创建队伍按钮

    public Transform ButtonSaoDang;
    public UISprite SaoDangSprite;

    /// <summary>
    /// GoSaoDang and YesSao copy SaoDangMapID and SaoDangNanDu from nowTSI. Every later step of the
    /// chain reads them, so they must not change while a SaoDang request is in flight. StrID holds
    /// the inventory entry that UseDaoju consumes.
    /// </summary>
    public string SaoDangMapID;
    public int SaoDangNanDu;
    public int costSaoDangPower;
    public string StrID;

    /// <summary>
    /// SaoDangStart decrements this count before its server charge completes. Nothing in this class
    /// raises it, so it must be set from outside for SaoDang to run.
    /// </summary>
    public int SaoDangTimes;
    //扫荡次数
    //引导位置
    public Transform guidPanelPos;
    [HideInInspector]
    public  Transform guidPanelPos1;
    //新手指引，引导打开传送地图

    //----------
    //地图左侧
    public TaskSceneIcon[] MapYouItems;
    //地图左侧的六个难度的地图，普通前三个
    public UILabel LabelTemTeamReturn;
    public UILabel LabelTemTeamGO;

    string DStr = ",";
    string Fstr = ";";


    public virtual void Main()
    {
       
    }

    //启动关卡加载
    public override IEnumerator Start()
    {
        
        // Each scene load starts with three null slots, so the text comparisons in SelectOneMap
        // and OpenChuanSongMen fail until SetPaiDuiAsID2 fills them.
        LevelJilu = new string[3];
        //存储进入地图等级的临时创建的选项 int型转化为string

        GameObject gos;
        // endObj stays null when no object named "end" exists. FindWay's fuben branch and the
        // no-portal branch use its position only in that case.
        gos = GameObject.Find("end");
        if (gos)
            endObj = gos.transform;

        string[] strs;
        string[] element;
        int i;
        // Each column holds ';'-separated "map,xingxing" entries. For example, "21105,9;21205,3;"
        // splits into three parts, the last one empty, so the array gets three slots and the last
        // stays null. An entry of one character or one without a comma also leaves its slot null,
        // and the readers skip null slots. A non-numeric star field makes int.Parse throw.
        strs = InventoryControl.yt.Rows[0]["DuplicateEvaNormal"].YuanColumnText.Split(Fstr.ToCharArray());
        DuplicateEvaNormal = new DuplicateEva[strs.Length];
        i = 0;
        for (i = 0; i < strs.Length; i++)
        {
            if (strs[i].Length > 1)
            {
                element = strs[i].Split(Dstr.ToCharArray());
                if (element.Length > 1)
                {
                    DuplicateEvaNormal[i] = new DuplicateEva();
                    DuplicateEvaNormal[i].map = element[0];
                    DuplicateEvaNormal[i].xingxing = int.Parse(element[1]);
                }
            }
        }
        // Uses the same parsing as the Normal column, applied to the Elite column.
        strs = InventoryControl.yt.Rows[0]["DuplicateEvaElite"].YuanColumnText.Split(Fstr.ToCharArray());
        DuplicateEvaElite = new DuplicateEva[strs.Length];
        i = 0;
        for (i = 0; i < strs.Length; i++)
        {
            if (strs[i].Length > 1)
            {
                element = strs[i].Split(Dstr.ToCharArray());
                if (element.Length > 1)
                {
                    DuplicateEvaElite[i] = new DuplicateEva();
                    DuplicateEvaElite[i].map = element[0];
                    DuplicateEvaElite[i].xingxing = int.Parse(element[1]);
                }
            }
        }
        // Uses the same parsing again, applied to the Dungeon column.
        strs = InventoryControl.yt.Rows[0]["DuplicateEvaDungeon"].YuanColumnText.Split(Fstr.ToCharArray());
        DuplicateEvaDungeon = new DuplicateEva[strs.Length];
        i = 0;
        for (i = 0; i < strs.Length; i++)
        {
            if (strs[i].Length > 1)
            {
                element = strs[i].Split(Dstr.ToCharArray());
                if (element.Length > 1)
                {
                    DuplicateEvaDungeon[i] = new DuplicateEva();
                    DuplicateEvaDungeon[i].map = element[0];
                    DuplicateEvaDungeon[i].xingxing = int.Parse(element[1]);
                }
            }
        }

        TriggerLoadLevel tll;
        tll = null;
        // Polls once per frame until TriggerLoadLevel.chuansongmen exists. chuansongObj1 is picked
        // up only inside this loop, so a second portal that registers after the first one has been
        // found is not stored here. If no first portal ever registers, the coroutine keeps polling
        // every frame.
        while (chuansongObj == null)
        {
            tll = TriggerLoadLevel.chuansongmen;
            if (tll)
                chuansongObj = tll.transform;
            if (TriggerLoadLevel.chuansongmen1)
                chuansongObj1 = TriggerLoadLevel.chuansongmen1.transform;
            yield return null;
        }
    }

    public virtual void TaskCreateRobot()
    {
        // Calls CreateRobot once for every Robot task whose doneType map field equals MapID and
        // whose jindu is 1, so two matching tasks create two robots. The map check needs doneType
        // to be at least seven characters long.
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i].taskType == MainTaskType.Robot && myTask[i].doneType.Substring(4, 3) == MapID && myTask[i].jindu == 1)
            {
                AllManage.jiaochengCLStatic.CreateRobot();
            }
        }
    }

    //该函数用于显示MainPS.player的任务信息
    public virtual void UICLShowTaskInfo()
    {
        // The task list is refreshed only while a player exists, but PlayerUCL.playerS is
        // reassigned on every call.
        if (MainPS.player != null)
        {
            UICL.ShowTaskInfoList(MainPS.player, null);
        }

        PlayerUCL.playerS = MainPS.playerS;
    }

    //触发到NPC，且NPC可触发信息；7、主要是跟新信息；过程是3-4-5-6实现的
    public virtual void TriggerInfoValue(MainTask task, TaskValueType type)
    {
        // Forwards to TaskInfoValue only while MainPS.playerC is disabled. Otherwise the trigger
        // is ignored.
        if (!MainPS.playerC.enabled)
        {
            TaskInfoValue(task, type);
        }

    }

    public virtual void FirstDaoHang()
    {
        // Builds the guide only once. A non-null beginnersGuide means it already exists and the
        // call does nothing. The guide targets the OnClick of the "Button - SelectInfo" button.
        if (null == beginnersGuide)
        {
            CreateBeginnerGuid();
            BeginnersGuide.beginnersGuide.SetSpriteAlpha(1);
            BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.CenterOk3, guidePanelPos0, StaticLoc.Loc.Get("buttons066"), AllManage.buttonMessCL.GetTargetAsName("Button - SelectInfo"), "OnClick", yuan.YuanPhoton.GameScheduleType.firstClickGo);
            BeginnersGuide.beginnersGuide.SetTDString("第一次点GO");
        }
    }

    public virtual void ClickGoBtn(string str)
    {
    }

    public virtual void CreateBeginnerGuid()
    {
        // Loads the guide prefab from Resources and parents it under FirstDaoHangObj. Zeroing the
        // local position and rotation and setting the scale to one makes it sit exactly on that
        // anchor. InTaskInfoStep1 also calls this method, so that guide ends up under the same
        // parent.
        beginnersGuide = (GameObject)Instantiate((GameObject)Resources.Load("Anchor - BeginnersGuide", typeof(GameObject)));
        beginnersGuide.transform.parent = FirstDaoHangObj.transform;
        beginnersGuide.transform.localPosition = Vector3.zero;
        beginnersGuide.transform.localRotation = Quaternion.identity;
        beginnersGuide.transform.localScale = Vector3.one;
    }

    //此函数会更新所有任务的信息,包括任务NPC、物体
    public virtual void TaskInfoValue(MainTask task, TaskValueType type)
    {
        //遍历本场景的所有任务，判断任务是否在pp.nowTask数组包含的任务中（id相同）
        for (int i = 0; i < myTask.Length; i++)
        {
            // Matching is by id over every entry, so duplicate ids are each processed in turn, and
            // OneTask ends up as the last match.
            if (myTask[i].id == task.id)
            {
                // The info case copies jindu from the incoming task before walking the dialogue.
                // The item case walks with isItemNPC set and keeps the local jindu. The killer and
                // win cases do nothing.
                switch (type)
                {
                    case TaskValueType.info:
                        Step = 0;
                        isItemNPC = false;
                        myTask[i].jindu = task.jindu;
                        OneTask = myTask[i];
                        TaskInfoStepStart();
                        break;
                    // Records progress for the monster case without opening any dialogue.
                    case TaskValueType.monster:
                        OneTask = myTask[i];
                        MainPS.AddNewDoneObject(task);
                        UICL.ShowTaskInfoList(MainPS.player, OneTask);
                        break;
                    case TaskValueType.item:
                        Step = 0;
                        isItemNPC = true;
                        OneTask = myTask[i];
                        TaskInfoStepStart();
                        break;
                    // The done case lets TaskDone move the task forward and then resets the walker
                    // state, so the next interaction starts from the first line.
                    case TaskValueType.done:
                        TaskDone(myTask[i]);
                        Step = 0;
                        isItemNPC = false;
                        break;
                    case TaskValueType.killer:
                        break;
                    case TaskValueType.win:
                        break;
                }
            }
        }
    }
    //此函数会更新所有任务的信息，不包括任务NPC、物体
    public virtual void TaskInfoValue(MainTask[] tasks, TaskValueType type)
    {
        foreach (MainTask myt in tasks)
        {
            //遍历本场景的所有任务，判断任务是否在pp.nowTask数组包含的任务中（id相同）
            for (int i = 0; i < myTask.Length; i++)
            {
                if (myTask[i].id == myt.id)
                {
                    switch (type)
                    {
                        case TaskValueType.info:
                            break;
                        case TaskValueType.done:
                            break;
                    }
                }
            }
        }
    }

    public virtual void DoneJiaoCheng(int JCID)
    {
        // A tutorial task matches only when its whole doneType equals the number's text. For
        // example, JCID 7 matches doneType "7" but not "07".
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i].taskType == MainTaskType.jiaocheng && myTask[i].doneType == JCID.ToString())
            {
                OneTask = myTask[i];
                MainPS.AddNewDoneObject(OneTask);
                UICL.ShowTaskInfoList(MainPS.player, OneTask);
            }
        }
    }

    public virtual void DoneDungeon(string mapID, int mapLevel)
    {
        // Only fuben and Robot tasks on the matching map count. When GetTaskLevel reads 5, the
        // task counts only for mapLevel 5. For example, such a task on map "211" is skipped for
        // mapLevel 1 and counted for mapLevel 5. Other tasks on that map count at any level.
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i].taskType == MainTaskType.fuben || myTask[i].taskType == MainTaskType.Robot)
            {
                if (GetTaskLevel(myTask[i].doneType) == 5)
                {
                    if (myTask[i].doneType.Substring(4, 3) == mapID && mapLevel == 5)
                    {
                        OneTask = myTask[i];
                        MainPS.AddNewDoneObject(OneTask);
                        UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    }
                }
                else
                {
                    if (myTask[i].doneType.Substring(4, 3) == mapID)
                    {
                        OneTask = myTask[i];
                        MainPS.AddNewDoneObject(OneTask);
                        UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    }
                }
            }
        }
    }

    public virtual void DoneKiller()
    {
        for (int i = 0; i < myTask.Length; i++)
        {
            // Every PVPKiller task for this map records one step of progress, and the player then
            // sees a toast in the form "(type)info done/total".
            if (myTask[i].taskType == MainTaskType.PVPKiller && myTask[i].doneType.Substring(4, 3) == thisMapID)
            {
                OneTask = myTask[i];
                MainPS.AddNewDoneObject(OneTask);
                UICL.ShowTaskInfoList(MainPS.player, OneTask);
                PrivateTask p = null;
                p = MainPS.GetPrivateTask(OneTask.id);
                if (p != null)
                {
                    // The count comes from the PrivateTask that MainPS holds, not from myTask, so
                    // the toast shows the updated doneNum. For example, it might read "... 3/10".
                    AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[p.task.leixing] + ")" + p.task.ComplateInfo + "  " + p.doneNum + "/" + p.task.doneNum);
                }
            }
        }
    }

    public virtual void DoneWin()
    {
        // Handles PVPWin tasks for this map in the same way DoneKiller handles PVPKiller tasks.
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i].taskType == MainTaskType.PVPWin && myTask[i].doneType.Substring(4, 3) == thisMapID)
            {
                OneTask = myTask[i];
                MainPS.AddNewDoneObject(OneTask);
                UICL.ShowTaskInfoList(MainPS.player, OneTask);
                PrivateTask p = null;
                p = MainPS.GetPrivateTask(OneTask.id);
                if (p != null)
                {
                    AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[p.task.leixing] + ")" + p.task.ComplateInfo + "  " + p.doneNum + "/" + p.task.doneNum);
                }
            }
        }
    }

    public virtual void DoneWaKuang(string KuangID)
    {
        for (int i = 0; i < myTask.Length; i++)
        {
            // A WaKuang task matches on the first four characters of doneType, not on the map
            // field, so it counts here whatever the current scene is.
            if (myTask[i].taskType == MainTaskType.WaKuang && myTask[i].doneType.Substring(0, 4) == KuangID)
            {
                OneTask = myTask[i];
                MainPS.AddNewDoneObject(OneTask);
                UICL.ShowTaskInfoList(MainPS.player, OneTask);
                PrivateTask p = null;
                p = MainPS.GetPrivateTask(OneTask.id);
                if (p != null)
                {
                    AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[p.task.leixing] + ")" + p.task.ComplateInfo + "  " + p.doneNum + "/" + p.task.doneNum);
                }
            }
        }
    }

    //计算所有对话类型的进度；仅仅跟NPC进度有关
    public override void TaskDone(MainTask task)
    {
        // jindu is set to 2 only when the task has an NPC attached. Without one, the task is left
        // unchanged and nothing is notified.
        if (task.npc != null)
        {
            task.jindu = 2;
            task.npc.SendMessage("SendJindu", task, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void TaskInfoStepStart()
    {
        // Restarts a conversation according to jindu. At 0 it walks from the current Step. At 1 an
        // ordinary NPC reshows the second-to-last dialog line, while an item NPC resumes the
        // walker. At 2 it shows dialog2[Step]. dialog or dialog2 must hold at least two lines, or
        // the index becomes -1 and throws.
        switch (OneTask.jindu)
        {
            // stepIsServer is cleared so that the walker sends a request first, rather than
            // applying a result.
            case 0:
                stepIsServer = false;
                InTaskInfoStep();
                break;
            case 1:
                if (!isItemNPC)
                {
                    StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[OneTask.dialog.Length - 2], OneTask, true, 1));
                }
                else
                {
                    stepIsServer = false;
                    InTaskInfoStep();
                }
                break;
            // On the second-to-last dialog2 line the last argument is 2 instead of 0. This is the
            // same pattern the walker uses to mark the closing line.
            case 2:
                if (Step == OneTask.dialog2.Length - 2)
                {
                    StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 2));
                }
                else
                {
                    StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 0));
                }
                break;

        }
    }

    public virtual void InTaskInfoStep()
    {
        // Each call either accepts the task, hands it in at an item NPC, or advances one line. The
        // first two branches run twice: once to send a request, and once with stepIsServer set to
        // apply the result.
        stepValue = "StepZero";
        UICL.ShowFindWay(OneTask);
        if (Step >= OneTask.dialog.Length - 1 && OneTask.jindu == 0 && !isItemNPC)
        {
            // When the task log is full, a tip appears and Step stays where it is, so pressing
            // again retries the accept.
            if (!MainPS.CanAddTask())
                AllManage.tsStatic.Show("tips072.");
            else
            {
                // The local pass only asks MainPS to add the task. jindu and the NPC state change
                // only in the later pass with stepIsServer set.
                if (!stepIsServer)
                {
                    stepValue = "StepZero";
                    MainPS.AddNewTask(OneTask, 0);
                }
                else
                {
                    if (stepIsServer)
                    {
                        // The reply for serverNowTaskID is always handled. If that ID belongs to a
                        // different task, the method returns here and OneTask's dialogue state is
                        // left untouched.
                        StartCoroutine(MainPS.returnAddNewTask(serverNowTaskID));
                        if (serverNowTaskID != OneTask.id)
                            return;
                    }
                    //判断connIndex、conn为0，1、否则just close the panel
                    UICL.TaskKuangBack();
                    // jindu 1 marks the task as accepted. When the task has no NPC reference it is
                    // looked up by mainNPC id, and SendJindu then lets that NPC update itself.
                    OneTask.jindu = 1;
                    if (OneTask.npc == null)
                        OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                    OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);
                    UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    // Each task type gets its own follow-up. A jiaocheng task opens its tutorial
                    // from the numeric doneType, and a non-numeric value makes int.Parse throw. A
                    // duihua task attaches itself to the NPC derived from doneType characters 0–3.
                    // A PVP task joins the activity on map characters 4–6.
                    if (OneTask.taskType == MainTaskType.jiaocheng)
                    {
                        StartCoroutine(UICL.lookCanShowRealButtonAsID(OneTask.id));
                        StartCoroutine(TaskJiaoChengC.SelectJiaoChengAsID(int.Parse(OneTask.doneType)));
                    }
                    else if (OneTask.taskType == MainTaskType.duihua)
                    {
                        GameValue gv = new GameValue();
                        gv.task = OneTask;
                        gv.mtw = this;
                        gv.npcid = GetItemIDAsLevel(OneTask.doneType.Substring(0, 4));
                        OneTask.npc = AllManage.npcclStatic.SetNPCTask(gv);
                        //判断是否可以关闭
                        AllManage.npcclStatic.NPCGuanBi(OneTask.mainNPC.id);
                    }
                    else if (OneTask.taskType == MainTaskType.PVPKiller || OneTask.taskType == MainTaskType.PVPWin)
                    {
                        //加入战场
                        InRoom.GetInRoomInstantiate().ActivityPVPAdd(OneTask.doneType.Substring(4, 3));
                        PVPControl.PVPTaskNanDu = AllManage.mtwStatic.GetTaskLevel(OneTask.doneType);
                        AllManage.tsStatic.ShowBlue("tips101");
                    }
                    // Runs for every accepted task type, including jiaocheng. InTaskInfoStep1
                    // skips this call for jiaocheng.
                    StartCoroutine(UICL.FindNpcOtherTask());
                }
            }
        }
        else if (OneTask.dialog2 != null && Step >= OneTask.dialog2.Length - 1 && OneTask.jindu == 1 && isItemNPC)
        {
            // A hand-in happens only at the NPC derived from doneType characters 0–3. Talking to
            // any other NPC takes the else branch below.
            if (UICL.NowNPCID == GetItemIDAsLevel(OneTask.doneType.Substring(0, 4)))
            {
                if (!stepIsServer)
                {
                    stepValue = "StepZero";
                    MainPS.TaskDone(OneTask);
                }
                else
                {
                    if (stepIsServer)
                    {
                        StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                        if (serverNowTaskID != OneTask.id)
                            return;
                    }
                    // Adding 2 to jindu 1 gives 3, skipping 2, because the item NPC's closing
                    // dialog2 line completes the task.
                    OneTask.jindu += 2;
                    Step = 0;
                    isItemNPC = false;
                    if (OneTask.npc == null)
                        OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                    OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);
                    //						判断connIndex、conn为0，1、否则just close the panel
                    UICL.TaskKuangBack();
                    UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    StartCoroutine(UICL.FindNpcOtherTask());
                }
            }
            else
            {
                // isGUanBi closes the panel once and is then cleared, so the next wrong-NPC click
                // shows the dialog hint line again instead.
                if (isGUanBi)
                {
                    UICL.TaskKuangBack();
                    isGUanBi = false;
                }
                else
                {
                    StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[OneTask.dialog.Length - 2], OneTask, true, 1));

                }
                StartCoroutine(UICL.FindNpcOtherTask());
            }
        }
        else
        {
            switch (OneTask.jindu)
            {
                case 0:
                    // The second-to-last line is shown with true and 1, the form that also appears
                    // when jindu-1 conversations reopen.
                    if (Step == OneTask.dialog.Length - 2)
                    {
                        StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[Step], OneTask, true, 1));
                    }
                    else
                    {
                        StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[Step], OneTask, false, 0));
                    }
                    Step++;
                    // Once Step reaches the last index, the accept branch runs on the next call,
                    // and the find-way hint is shown ahead of it for ordinary NPCs.
                    if (Step >= OneTask.dialog.Length - 1 && !isItemNPC)
                        UICL.ShowFindWay(OneTask);

                    break;
                case 1:
                    // An accepted task at an ordinary NPC has nothing further to say, so the panel
                    // closes.
                    if (!isItemNPC)
                    {
                        UICL.TaskKuangBack();
                        StartCoroutine(UICL.FindNpcOtherTask());
                    }
                    else
                    {
                        // On its second-to-last dialog2 line, only the target NPC shows that line
                        // with mode 2. Any other NPC falls back to the second-to-last line of
                        // dialog.
                        if (Step == OneTask.dialog2.Length - 2)
                        {
                            if (UICL.NowNPCID == GetItemIDAsLevel(OneTask.doneType.Substring(0, 4)))
                            {
                                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 2));
                            }
                            else
                            {
                                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[OneTask.dialog.Length - 2], OneTask, true, 1));
                            }
                        }
                        else
                        {
                            StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 0));
                        }
                        Step++;
                    }
                    break;
                case 2:
                    if (OneTask.taskType == MainTaskType.wupin)
                    {
                        // Item tasks finish only when the required items can be taken from the
                        // bag. When they cannot, nothing is sent, and only the list is refreshed
                        // below. The server's reply pass does not take them again.
                        if (stepIsServer || GetAndUseTaskItem(OneTask.doneItem.Substring(0, 4), OneTask.doneNum, OneTask.id))
                        {
                            // Both completion branches below return right after sending TaskDone,
                            // so the list refresh at the end of this case runs only on the server
                            // pass or when the items are missing.
                            if (!stepIsServer)
                            {
                                stepValue = "StepZero";
                                MainPS.TaskDone(OneTask);
                                return;
                            }
                            else
                            {
                                if (stepIsServer)
                                {
                                    StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                                    if (serverNowTaskID != OneTask.id)
                                        return;
                                }
                                // The server pass raises jindu from 2 to 3. DJshow then waits one
                                // second, plays the completion effect, and in a fuben starts the
                                // return prompt.
                                OneTask.jindu += 1;
                                StartCoroutine(DJshow(OneTask.taskName));
                                Step = 0;
                                isItemNPC = false;
                                if (OneTask.npc == null)
                                    OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                                OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);

                                UICL.TaskKuangBack();
                                StartCoroutine(UICL.FindNpcOtherTask());
                            }
                        }
                    }
                    else
                    {
                        // Non-item tasks complete without checking the inventory. The local pass
                        // sends TaskDone, and the server pass raises jindu from 2 to 3.
                        if (!stepIsServer)
                        {
                            stepValue = "StepZero";
                            MainPS.TaskDone(OneTask);
                            return;
                        }
                        else
                        {
                            if (stepIsServer)
                            {
                                StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                                if (serverNowTaskID != OneTask.id)
                                    return;
                            }
                            OneTask.jindu += 1;
                            Step = 0;
                            isItemNPC = false;
                            if (OneTask.npc == null)
                                OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                            OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);

                            UICL.TaskKuangBack();
                            StartCoroutine(UICL.FindNpcOtherTask());
                        }
                    }

                    // Runs for every jindu-2 path that did not return earlier, including an item
                    // task whose items could not be taken.
                    UICL.ShowTaskInfoList(MainPS.player, OneTask);

                    break;

            }
        }
    }



    public virtual void itemTaskInfoStepStart()
    {
        // Works like TaskInfoStepStart, but always draws from dialog. Both jindu 1 and 2 reshow
        // dialog's second-to-last line, with last arguments 1 and 2 respectively.
        switch (OneTask.jindu)
        {
            case 0:
                stepIsServer = false;
                InTaskInfoStep();
                break;
            case 1:
                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[OneTask.dialog.Length - 2], OneTask, true, 1));
                break;
            case 2:
                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[OneTask.dialog.Length - 2], OneTask, false, 2));
                break;
        }
    }

    //为了完成任务框panel的UI操作，所需需要在player中加入任务进度参数；7、更新任务
    public virtual void TaskObjectMakerDes()
    {
        // Destroys the GameObject of every SceneTaskObjectMaker in the scene, so the next
        // initialisation starts without leftover task objects.
        SceneTaskObjectMaker[] sotm = null;
        sotm = (SceneTaskObjectMaker[])UnityEngine.Object.FindObjectsOfType(typeof(SceneTaskObjectMaker));

        for (int j = 0; j < sotm.Length; j++)
        {
            if (sotm[j] != null)
                Destroy(sotm[j].gameObject);
        }
    }

    public virtual void TaskObjectMakerInit(MainPlayerStatus player)
    {
        //销毁之前产生物体
        TaskObjectMakerDes();
        // The order matters. Old makers are destroyed first. SceneTaskInit then fills
        // SceneTaskList, and only after that is myTask rebuilt and the objects created.
        int i = 0;
        GameObject a000 = null;
        int ll = 0;
        MainTask t00 = null;
        SceneTaskInit(player);
        // myTask is replaced by a new array sized to SceneTaskList, and every slot is filled in
        // the loop below.
        myTask = (MainTask[])new UnityScript.Lang.Array(SceneTaskList.length).ToBuiltin(typeof(MainTask));
        bool isp = false;
        //创建本场景所有任务
        for (i = 0; i < SceneTaskList.length; i++)
        {
            myTask[i] = GetTaskAsId((string)SceneTaskList[i]);
            // TaskIsNotDone also copies jindu from the player's current tasks into myTask, so the
            // jindu check on the next line already sees the player's progress.
            if (TaskIsNotDone(myTask[i], player))
                //检查任务是否完成，ID与主角身上ID比较，判断是否是已做任务，如果是已做任务，跳出
            {
                //产生任务NPC
                if ((MapID == myTask[i].mainNPC.map && myTask[i].jindu == 0) || (MapID == myTask[i].mainNPC.map && myTask[i].jindu == 10))
                {
                    //需要产生的话；存储任务类型、任务ID的信息，在PP、body的生成过程中调用；传送回去时候还需要导入数据库
                    sceneMaker.produced = new ProducedObject();
                    sceneMaker.produced.task = new MainTask();
                    sceneMaker.produced.task = myTask[i];
                    sceneMaker.produced.type = ProducedObjectType.npc;
                    //产生任务物体
                    a000 = (GameObject)Instantiate(sceneMaker.gameObject);
                    // A clone of sceneMaker is placed at the main NPC's position, and produced is
                    // filled on the template before each Instantiate. Only NPCs on this map with
                    // jindu 0 or 10 get one.
                    a000.transform.position = AllManage.npcclStatic.GetNPCPosition(myTask[i].mainNPC.id);
                    a000.name = "npc_" + a000.name;
                    // isp ends up true only if at least one NPC was spawned and the player holds
                    // any current task. This value controls the "can get task" hint below.
                    isp = false;
                    for (int k = 0; k < player.nowTask.Length; k++)
                    {
                        if (player.nowTask[k] != null)
                            isp = true;
                    }
                }
            }

            // The hint task is the first task for which LookTaskIsDone returns true. A later
            // leixing-0 task on this map that passes the same check replaces it, so the last such
            // task wins.
            if (t00 == null && MainPS.LookTaskIsDone(myTask[i].id))
            {
                t00 = myTask[i];
            }
            else if (myTask[i].leixing == 0 && MainPS.LookTaskIsDone(myTask[i].id) && myTask[i].mainNPC.map == thisMapID)
            {
                t00 = myTask[i];
            }
        }
        // The hint is shown only when no NPC spawn came together with current tasks and the chosen
        // task's leixing is not 3.
        if (!isp && t00 != null && t00.leixing != 3)
        {
            UICL.ShowCanGetTaskInfo(t00);
        }

        // A second pass over the player's current tasks. At jindu 1, task objects are produced
        // once per id, except for fuben and wupin tasks. At jindu 2, a maker is spawned at the
        // main NPC.
        for (i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null)
            {
                // GetMyTaskTaskAsID returns 0 when the id is not in myTask, so the jindu-2 branch
                // then writes into the first slot.
                ll = GetMyTaskTaskAsID(player.nowTask[i].id);
                switch (player.nowTask[i].jindu)
                {
                    case 1:
                        if (player.nowTask[i].task.taskType != MainTaskType.fuben && player.nowTask[i].task.taskType != MainTaskType.wupin)
                        {
                            bool isP = false;
                            // producedTaskIDs survives repeated initialisation. An id already in
                            // it is skipped, so a task's objects are produced only once per
                            // instance of this component. Nothing in this class removes ids from
                            // it.
                            for (int m = 0; m < producedTaskIDs.Count; m++)
                            {
                                if ((string)producedTaskIDs[m] == player.nowTask[i].id)
                                    isP = true;
                            }
                            if (!isP)
                            {
                                //当正在进行中的任务添加在任务列表中
                                TaskObjectProduce(player, player.nowTask[i].id);
                                producedTaskIDs.Add(player.nowTask[i].id);
                            }
                        }
                        break;
                    // The NPC maker is created only when the NPC controller exists and knows the
                    // task's main NPC.
                    case 2:
                        //如果是第二进度则生产NPC（如果NPC存在的话）
                        if (AllManage.npcclStatic != null && AllManage.npcclStatic.GetNPCAsID(player.nowTask[i].task.mainNPC.id) != null)
                        {
                            sceneMaker.produced = new ProducedObject();
                            sceneMaker.produced.task = new MainTask();
                            //进度赋值
                            myTask[ll].jindu = player.nowTask[i].jindu;
                            // The jindu is copied into myTask before the template takes the task,
                            // so the spawned maker sees jindu 2.
                            sceneMaker.produced.task = myTask[ll];
                            sceneMaker.produced.type = ProducedObjectType.npc;
                            a000 = (GameObject)Instantiate(sceneMaker.gameObject);
                            a000.transform.position = AllManage.npcclStatic.GetNPCPosition(player.nowTask[i].task.mainNPC.id);
                            a000.name = "npc_" + a000.name;
                        }
                        break;
                }
            }
        }
        // Marks that task initialisation has completed at least once.
        PopInit = true;
    }

    public virtual void ProducePop(string id, int i)
    {
        //生成实例后赋值监听id
        if (i < os.Length)
        {
            // Indices past the end of os are dropped. For example, doneNum 5 with three
            // ObjectSpawns sets the id on spawns 0–2 only.
            os[i].Popid = id;
        }
    }

    //检查任务是否完成
    public virtual bool TaskIsNotDone(MainTask task, MainPlayerStatus player)
    {
        // Returns false for tasks already done, except leixing 4 and 5. leixing 4 is instead false
        // when its daily activity is done, and leixing 5 is never treated as done here.
        int z;
        int j = 0;
        if (player.doneTaskID != null)
        {
            for (z = 0; z < player.doneTaskID.Length; z++)
            {
                // The leixing-4 check sits inside this loop, so it runs only when doneTaskID is
                // non-null and non-empty.
                if (player.doneTaskID[z] == task.id && task.leixing != 5 && task.leixing != 4)
                    return false;
                else if (task.leixing == 4 && MainPS.LookEveryDayActivityIsDone(task.id))
                    return false;
            }
        }
        // Side effect: when the player holds this task, its jindu is copied into the matching
        // myTask entry. The copy is found through GetMyTaskTaskAsID, which falls back to slot 0.
        for (z = 0; z < player.nowTask.Length; z++)
        {
            if (player.nowTask[z] != null)
            {
                j = GetMyTaskTaskAsID(task.id);
                if (player.nowTask[z].id == task.id)
                    myTask[j].jindu = player.nowTask[z].jindu;
            }
        }
        // Returns true whenever none of the done checks matched.
        return true;
    }

    //根据ID返回在myTask数组中位置
    public virtual int GetMyTaskTaskAsID(string id)
    {
        // Null slots are skipped. When no task has the id, the method returns 0, the same value a
        // match in the first slot gives.
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i] != null && myTask[i].id == id)
                return i;
        }
        return 0;
    }

    //生成任务物体+参数
    public virtual void TaskObjectProduce(MainPlayerStatus player, string thisID)
    {
        // mspn is first reset to an empty array, so the FindObjectsOfType search for spawn points
        // runs on every call.
        mspn = (MonsterSpawn[])new UnityScript.Lang.Array().ToBuiltin(typeof(MonsterSpawn));
        if (mspn.Length == 0)
            mspn = (MonsterSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(MonsterSpawn));
        //查找场景中已经有的怪物出生地

        bool unii = false;
        int k = 0;
        // Proceeds only when the player holds thisID and the myTask entry with that id has this
        // scene's map in doneType characters 4–6.
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null && player.nowTask[i].id == thisID)
            {
                for (int j = 0; j < myTask.Length; j++)
                {
                    if (myTask[j].doneType.Length > 3 && myTask[j].id == thisID && MapID == myTask[j].doneType.Substring(4, 3))
                    {
                        // A WaKuang task only tags ObjectSpawns with the ID from doneType
                        // characters 0–3, one spawn per required count, and then returns without
                        // creating makers.
                        if (player.nowTask[i].task.taskType == MainTaskType.WaKuang)
                        {
                            //产生采集点
                            if (os.Length < 1)
                                os = (ObjectSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(ObjectSpawn));
                            for (k = 0; k < myTask[j].doneNum; k++)
                            {
                                ProducePop(myTask[j].doneType.Substring(0, 4), k);
                            }
                            return;
                        }


                        // The loop runs doneNum + 1 times. For example, doneNum 2 creates three
                        // makers, or makes three rounds of spawn-point assignment.
                        for (k = 0; k < myTask[j].doneNum + 1; k++)
                        {
                            sceneMaker.produced = new ProducedObject();
                            sceneMaker.produced.task = new MainTask();
                            sceneMaker.produced.task = myTask[j];
                            sceneMaker.produced.type = ProducedObjectType.npc;
                            // produced.task refers to myTask[j] itself, so this line sets that
                            // task's jindu to the player's value.
                            sceneMaker.produced.task.jindu = player.nowTask[i].jindu;

                            // Non-monster tasks get a maker. duihua makers stand at the target
                            // NPC. All other makers stand at x from characters 7–9 and z from
                            // characters 10–12 with y 0. For example, "120" and "045" give (120,
                            // 0, 45).
                            if (sceneMaker.produced.task.taskType != MainTaskType.guaiwu)
                            {
                                obj = (GameObject)Instantiate(sceneMaker.gameObject);
                                //赋位置
                                if (myTask[j].taskType == MainTaskType.duihua)
                                    obj.transform.position = AllManage.npcclStatic.GetNPCPosition(GetItemIDAsLevel(myTask[j].doneType.Substring(0, 4)));
                                else
                                    obj.transform.position = new Vector3(int.Parse(myTask[j].doneType.Substring(7, 3)), 0, int.Parse(myTask[j].doneType.Substring(10, 3)));
                                obj.name = sceneMaker.produced.task.taskType + "_" + obj.name;

                                // A daoda task also gets a dibiao child at the maker's origin.
                                if (sceneMaker.produced.task.taskType == MainTaskType.daoda)
                                {
                                    //产生定位
                                    GameObject dibiaoObj = null;
                                    dibiaoObj = (GameObject)Instantiate(dibiao);
                                    dibiaoObj.transform.parent = obj.transform;
                                    dibiaoObj.transform.localPosition = Vector3.zero;
                                }
                            }
                            else
                            {
                                // unii allows one free spawn point to take the task on each round.
                                // isTask spawns are skipped. A monster row with MosterLevel below
                                // 3 takes a boss1 or boss2 point, and any other level takes an
                                // Enemy point.
                                unii = true;
                                yuan.YuanMemoryDB.YuanRow yr = null;
                                for (int l = 0; l < mspn.Length; l++)
                                {
                                    // The ID passes through int.Parse and ToString, which drops
                                    // leading zeros. For example, "0042" is looked up as "42".
                                    yr = dgcl.GetNMRowAsID(int.Parse(myTask[j].doneType.Substring(0, 4)).ToString());
                                    if (!mspn[l].isTask)
                                    {
                                        if (unii)
                                        {
                                            if (int.Parse(yr["MosterLevel"].YuanColumnText) < 3)
                                            {
                                                if (mspn[l].spType == SpawnPointType.boss1 || mspn[l].spType == SpawnPointType.boss2)
                                                {
                                                    unii = false;
                                                    mspn[l].SetTaskObj(myTask[j], sceneMaker.produced);
                                                    mspn[l].name = mspn[l].name + sceneMaker.produced.task.taskType + "_";
                                                }
                                            }
                                            else
                                            {
                                                // Exceptions from SetTaskObj on Enemy points are
                                                // swallowed, so one failing point does not stop the
                                                // remaining rounds.
                                                if (mspn[l].spType == SpawnPointType.Enemy)
                                                {
                                                    unii = false;
                                                    try
                                                    {
                                                        mspn[l].SetTaskObj(myTask[j], sceneMaker.produced);
                                                        mspn[l].name = mspn[l].name + sceneMaker.produced.task.taskType + "_";
                                                    }
                                                    catch (System.Exception)
                                                    {
                                                        //产生怪物的时候报BUG----挡掉一个错误
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual bool CreateTaskObjectManager(MainTask task, ProducedObject prd)
    {
        // For each myTask entry with the task's id, this creates its main NPC when that NPC is on
        // this map. For jindu 1 on the target map it then creates the type's object. The method
        // returns false on every path.
        for (int i = 0; i < myTask.Length; i++)
        {
            if (myTask[i].id == task.id)
            {
                
                if (MapID == myTask[i].mainNPC.map)
                    myTask[i].npc = CreateNPC(task);
                // A doneType shorter than three characters means there is no target object, so the
                // method stops after the NPC step.
                if (task.doneType.Length < 3)
                {
                    return false;
                }
                //检查任务物体是否存在，赋值
                if (MapID == task.doneType.Substring(4, 3))
                {
                    //看该任务的进度是哪个
                    switch (task.jindu)
                    {
                        // Only jindu 1 produces objects. Other jindu values leave the task with
                        // just its NPC.
                        case 1:
                            //任务父类是1-用于产生物体
                            switch (task.taskType)
                            {
                                // Monsters come from CreateMonster with the maker's
                                // ProducedObject. duihua tasks attach to the NPC taken from
                                // doneType characters 0–3.
                                case MainTaskType.guaiwu:
                                    CreateMonster(task, prd);
                                    break;
                                case MainTaskType.duihua:
                                    //检查NPC是否存在，如果存在的话，赋予对应的信息
                                    myTask[i].npc = CreateNPCLook(task);
                                    break;
                                // A daoda task records progress at the moment its maker is created
                                // on the target map.
                                case MainTaskType.daoda:
                                    OneTask = myTask[i];
                                    MainPS.AddNewDoneObject(OneTask);
                                    UICL.ShowTaskInfoList(MainPS.player, OneTask);
                                    break;
                                case MainTaskType.wupin:
                                    break;
                                case MainTaskType.fuben:
                                    break;
                                case MainTaskType.jiaocheng:
                                    break;
                            }
                            break;
                    }
                }
            }
        }
        return false;
    }

    public virtual void LookNowItemTask()
    {
        // For every current task whose inventory count already covers doneNum, DoneLookItem
        // records progress.
        if ((bool)MainPS)
        {
            for (int i = 0; i < MainPS.player.nowTask.Length; i++)
            {
                if (MainPS.player.nowTask[i] != null)
                {
                    if (LookItemTask(MainPS.player.nowTask[i].task.id))
                    {
                        DoneLookItem(MainPS.player.nowTask[i].task.id);
                    }
                }
            }
        }
    }

    //检查物品栏是否存在该ID,物品+1/显示物品已有数量
    public virtual bool LookItemTask(string taskid)
    {
        // Joins the four inventory columns and splits the result on ';'. This relies on each
        // column ending with ';', which is how GetAndUseTaskItem writes them. An entry matches on
        // its first four characters, and characters 5–6 are its count.
        string strs;
        LookUsetask = GetTaskAsId(taskid);
        strs = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText +
            InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText +
            InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText +
            InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        string[] element;
        element = strs.Split(FStr.ToCharArray());
        for (int i = 0; i < element.Length; i++)
        {
            if (LookUsetask != null && LookUsetask.doneItem != null)
            {
                // Entries of five or six characters pass the length check but make Substring(5, 2)
                // throw.
                if (element[i].Length > 4 && LookUsetask.doneItem.Substring(0, 4) == element[i].Substring(0, 4))
                {
                    // Every matching stack reports its count and refreshes the list. The method
                    // returns true at the first single stack that meets doneNum. Stacks are not
                    // summed, so two stacks of 3 against doneNum 5 give false.
                    MainPS.ShowShouJiTaskNum(taskid, int.Parse(element[i].Substring(5, 2)));
                    UICL.ShowTaskInfoList(MainPS.player, LookUsetask);
                    if (int.Parse(element[i].Substring(5, 2)) >= LookUsetask.doneNum)
                        return true;
                }
            }
        }
        return false;
    }

    //检查物品栏是否存在该ID,物品+1/显示物品已有数量
    public virtual bool LookItemTask(string taskid, string ItemID)
    {
        // Always returns false. The method only shows a toast with the count from characters 5–6
        // of ItemID, and only while the task's jindu is below 2.
        LookUsetask = GetTaskAsId(taskid);
        if (LookUsetask != null)
        {
            if (ItemID.Length > 4 && LookUsetask.doneItem != null && LookUsetask.doneItem.Substring(0, 4) == ItemID.Substring(0, 4))
            {
                PrivateTask p = null;
                p = MainPS.GetPrivateTask(taskid);
                if (p != null)
                {
                    if (p.task.jindu < 2)
                    {
                        AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[p.task.leixing] + ")" + p.task.ComplateInfo + "  " + int.Parse(ItemID.Substring(5, 2)) + "/" + p.task.doneNum);
                    }
                }
            }
        }
        return false;
    }

    public virtual void JianChaItem(string ItemID)
    {
        // Runs the toast check for every current task each time an item is reported.
        if ((bool)MainPS)
        {
            for (int i = 0; i < MainPS.player.nowTask.Length; i++)
            {
                if (MainPS.player.nowTask[i] != null)
                {
                    //检查物品栏是否存在该ID,物品+1/显示物品已有数量
                    if (LookItemTask(MainPS.player.nowTask[i].task.id, ItemID))
                    {
                    }
                }
            }
        }
    }

    public virtual void DoneLookItem(string taskID)
    {
        for (int i = 0; i < myTask.Length; i++)
        {
            // wupin tasks that are already at jindu 2 are skipped, so reaching the count again
            // records nothing.
            if (myTask[i].taskType == MainTaskType.wupin && myTask[i].id == taskID && myTask[i].jindu != 2)
            {
                OneTask = myTask[i];
                MainPS.AddNewDoneObject(OneTask);
                UICL.ShowTaskInfoList(MainPS.player, OneTask);
            }
        }
    }

    public virtual IEnumerator DJshow(string str)
    {
        // Waits one second before the effect. In a fuben, it then shows the prompt with the
        // callbacks LaterDaojiReturn and NowDaojiReturn, named as strings.
        yield return new WaitForSeconds(1);
        particDoneTask.Emit();
        if (UIControl.mapType == MapType.fuben)
            StartCoroutine(AllManage.timeDJStatic.Show(this.gameObject, "LaterDaojiReturn", "NowDaojiReturn", 6, "messages022", "messages023", "messages024", false));
    }

    public virtual IEnumerator NowDaojiReturn()
    {
        // In a dungeon that has not been cleared, the player is asked to confirm ReturnTownNoBoss.
        // When the player cannot go back to town and the reward is not done, a tip appears. Only
        // the last branch actually leaves.
        if (UIControl.mapType == MapType.fuben && !AllManage.dungclStatic.isDungeonClear())
            AllManage.qrStatic.ShowQueRen(this.gameObject, "ReturnTownNoBoss", string.Empty, "info769");
        else if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
            AllManage.tsStatic.Show("info765");
        else
        {
            InRoom.GetInRoomInstantiate().ActivityPVPRemove();
            // FindWayID and FindWayGoOn store OneTask, so the player can continue pathing to it
            // after the reload.
            MainPersonStatus.FindWayID = OneTask.id;
            MainPersonStatus.FindWayGoOn = true;
            Loading.Level = DungeonControl.ReLevel;
            InRoom.GetInRoomInstantiate().RemoveTempTeam();
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            AllManage.UICLStatic.RemoveAllTeam();
            alljoy.DontJump = true;
            // One frame passes between the team and master-client cleanup and LeaveRoom. The
            // message queue is stopped before the loading scene starts.
            yield return null;
            PhotonNetwork.LeaveRoom();
            InRoom.isMessageQueueRunning = false;
            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    public virtual IEnumerator ReturnTownNoBoss()
    {
        // Waits three frames, then fills ps from the main character if it is unset.
        yield return null;
        yield return null;
        yield return null;
        if (ps == null)
        {
            if (PlayerStatus.MainCharacter)
                ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        }
        if (!AllManage.dungclStatic.canBackTown() && !AllManage.dungclStatic.rewardIsDone)
            AllManage.tsStatic.Show("info765");
        else
        {
            Loading.Level = DungeonControl.ReLevel;
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            InRoom.GetInRoomInstantiate().PVP1InviteRemove();
            InRoom.GetInRoomInstantiate().PVPTeamDissolve();
            AllManage.UICLStatic.RemoveAllTeam();
            // An arena additionally leaves its room by name and removes the PVP activity before
            // the general leave.
            if (UIControl.mapType == MapType.jingjichang)
            {
                InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                InRoom.GetInRoomInstantiate().ActivityPVPRemove();
            }
            alljoy.DontJump = true;
            yield return null;
            InRoom.isMessageQueueRunning = false;
            PhotonNetwork.LeaveRoom();
            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    public override IEnumerator desP()
    {
        // Waits until this client is no longer master client, then destroys its player objects.
        while (PhotonNetwork.isMasterClient)
            yield return null;
        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
    }

    public virtual void LaterDaojiReturn()
    {
    }

    public virtual void FangQiAs(MainTask tsk)
    {
        // The order is: abandon on the server, reset jindu, show a red toast, remove the activity
        // entry, and refresh the main NPC. A duihua task is also removed from its target NPC.
        MainPS.FangQiTask(tsk);
        //清除掉npc和同伴的信息
        tsk.jindu = 0;
        AllManage.tsStatic.ShowRed(AllManage.AllMge.Loc.Get("info279") + tsk.taskName);
        //清除任务栏的信息
        FangQiHuoDong(tsk);

        npcAI t = null;
        npcAI o = null;
        if (AllManage.npcclStatic != null)
        {
            t = AllManage.npcclStatic.GetNPCAsID(tsk.mainNPC.id);
            if (t)
                t.SendJindu(tsk);
            string rs = null;
            if (tsk.taskType == MainTaskType.duihua)
            {
                // The target NPC id comes from dgcl for doneType characters 0–3 after int.Parse,
                // so any leading zeros are dropped.
                rs = dgcl.GetNPCIDAsID(int.Parse(tsk.doneType.Substring(0, 4)).ToString());
                o = AllManage.npcclStatic.GetNPCAsID(rs);
                if (o)
                    o.removeTask(tsk);
            }
        }
    }

    public virtual void FangQiAsID(string tskID)
    {
        // Runs the same abandon steps for every myTask entry with the id, but with no toast, no
        // activity cleanup, and no null check on npcclStatic.
        foreach (MainTask tk in myTask)
        {
            if (tk.id == tskID)
            {
                MainPS.FangQiTask(tk);
                //清除掉npc和同伴的信息
                tk.jindu = 0;
                npcAI t = null;
                npcAI o = null;
                t = AllManage.npcclStatic.GetNPCAsID(tk.mainNPC.id);
                if (t)
                    t.SendJindu(tk);
                string rs = null;
                if (tk.taskType == MainTaskType.duihua)
                {
                    rs = dgcl.GetNPCIDAsID(int.Parse(tk.doneType.Substring(0, 4)).ToString());
                    o = AllManage.npcclStatic.GetNPCAsID(rs);
                    if (o)
                        o.removeTask(tk);
                }
            }
        }
    }

    public virtual void FangQiHuoDong(MainTask tsk)
    {
        string strs;
        string[] strs1;
        int i = 0;
        string[] ele;
        // The ActivtyTask column holds "taskid,state;" entries. Every entry whose first field
        // equals the task id is blanked, and the rest are joined again with ';'. For example,
        // "12,1;15,3;" with task 12 becomes "15,3;".
        strs = InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText;
        strs1 = strs.Split(FStr.ToCharArray());
        for (i = 0; i < strs1.Length; i++)
        {
            if (strs1[i].Length > 1)
            {
                ele = strs1[i].Split(DStr.ToCharArray());
                if (ele[0] == tsk.id)
                    strs1[i] = string.Empty;
            }
        }
        strs = string.Empty;
        for (i = 0; i < strs1.Length; i++)
        {
            // Skipping empty parts also drops the empty tail left by the final ';', and the
            // separator is added back after each kept entry.
            if (strs1[i] != string.Empty)
                strs = strs + strs1[i] + ";";
        }

        InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText = strs;
        // Asks the activity panel to update, if one has been found.
        if (pa)
            pa.SetTaskFun();
    }

    //检查背包DB是否有该物品，有则消耗，return 是否消耗成功
    public virtual bool GetAndUseTaskItem(string id, int num, string taskid)
    {
        bool j = false;
        int i = 0;
        string missionString = string.Empty;
        // LookItemTask first confirms that one stack meets the task's doneNum and refreshes the
        // shown counts. Without that, nothing is consumed.
        j = LookItemTask(taskid);
        {
            if (j)
            {
                string serverS;
                string[] serverSplit;

                serverS = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText +
                 InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText +
                 InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText +
                 InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
                serverSplit = serverS.Split(FStr.ToCharArray());
                for (i = 0; i < serverSplit.Length; i++)
                {
                    // The first stack of id holding at least num is reduced by uItemNum. Its count
                    // is characters 5–6, for example "07" for 7.
                    if (serverSplit[i].Length > 4 && serverSplit[i].Substring(0, 4) == id.Substring(0, 4) && int.Parse(serverSplit[i].Substring(5, 2)) >= num)
                    {
                        serverSplit[i] = uItemNum.useItemNum(serverSplit[i], num);
                        // All four columns are cleared and rewritten 15 entries each. Indexes 0–14
                        // go to Inventory1, 15–29 to Inventory2, 30–44 to Inventory3 and 45–59 to
                        // Inventory4. Anything from index 60 onward, such as the empty tail after
                        // a full bag's last ';', is not written.
                        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
                        InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
                        InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
                        InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
                        for (i = 0; i < serverSplit.Length; i++)
                        {
                            if (i < 15)
                            {
                                InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += serverSplit[i] + ";";
                            }
                            else if (i < 30)
                            {
                                InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += serverSplit[i] + ";";
                            }
                            else if (i < 45)
                            {
                                InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += serverSplit[i] + ";";
                            }
                            else if (i < 60)
                            {
                                InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += serverSplit[i] + ";";
                            }
                        }
                        // The inner loop reuses i, so the method returns right after refreshing
                        // the bag and the outer scan does not continue.
                        ShowBagItem();
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public virtual void ShowBagItem()
    {

        StartCoroutine(invcl.ReInitItemItemNo());
    }

    public virtual GameObject CreateNPC(MainTask task)
    {
        // gv is reused across these helpers, so each call replaces the previous GameValue. This
        // one targets the task's main NPC.
        gv = new GameValue();
        gv.task = task;
        gv.mtw = this;
        gv.npcid = task.mainNPC.id;
        return AllManage.npcclStatic.SetNPCTask(gv);
    }

    public virtual GameObject CreateNPCLook(MainTask task)
    {
        gv = new GameValue();
        gv.task = task;
        gv.mtw = this;
        // Targets the NPC derived from doneType characters 0–3 instead of the main NPC.
        gv.npcid = GetItemIDAsLevel(task.doneType.Substring(0, 4));
        return AllManage.npcclStatic.SetNPCTask(gv);
    }

    public virtual void CreateMonster(MainTask task)
    {
        // The prefab name is "5", then characters 1–2 of the NPC id from dgcl, then "00". For
        // example, an id "X37…" loads "53700".
        prefab = (GameObject)Resources.Load("5" + dgcl.GetNPCIDAsID(int.Parse(task.doneType.Substring(0, 4)).ToString()).Substring(1, 2) + "00", typeof(GameObject));
        gv = new GameValue();
        gv.task = task;
        gv.mtw = this;
        // The task and mtw are written onto the loaded prefab's MonsterStatus before
        // instantiation, rather than onto the new object.
        MonsterStatus m = (MonsterStatus)prefab.GetComponent(typeof(MonsterStatus));
        m.task = gv.task;
        m.mtw = gv.mtw;
        // Spawns at the doneType coordinates plus an integer offset of 1–3 on x and z.
        // Random.Range with ints excludes the upper bound 4.
        obj = PhotonNetwork.InstantiateSceneObject(prefab.name,
            new Vector3(int.Parse(task.doneType.Substring(7, 3)), 0, int.Parse(task.doneType.Substring(10, 3))) + new Vector3(Random.Range(1, 4), 0, Random.Range(1, 4)), Quaternion.identity, 0, null);
    }

    //默认任务处产生物体
    public virtual void CreateMonster(MainTask task, ProducedObject prd)
    {
        prefab = (GameObject)Resources.Load("5" + dgcl.GetNPCIDAsID(int.Parse(task.doneType.Substring(0, 4)).ToString()).Substring(1, 2) + "00", typeof(GameObject));
        gv = new GameValue();
        gv.task = task;

        gv.mtw = this;
        MonsterStatus m = (MonsterStatus)prefab.GetComponent(typeof(MonsterStatus));
        m.task = gv.task;
        m.mtw = gv.mtw;

        obj = PhotonNetwork.InstantiateSceneObject(prefab.name,
            new Vector3(int.Parse(task.doneType.Substring(7, 3)), 0, int.Parse(task.doneType.Substring(10, 3))) + new Vector3(Random.Range(1, 4), 0, Random.Range(1, 4)), Quaternion.identity, 0, null);
        // With a spawn object, the monster also receives that object and its row from dgcl through
        // SendMessage. Receivers are optional.
        if (prd.spawnObj)
        {
            obj.SendMessage("SetMonsterPrd", prd.spawnObj, SendMessageOptions.DontRequireReceiver);
            yuan.YuanMemoryDB.YuanRow yr = null;
            yr = dgcl.GetNMRowAsID(int.Parse(task.doneType.Substring(0, 4)).ToString());
            obj.SendMessage("SetMonsterInfo", yr, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual GameObject CreateMonster(MainTask task, ProducedObject prd, Vector3 pos, int MonsterID)
    {
        // Works like the two-argument overload, but spawns through MonsterHandler at pos with the
        // given MonsterID.
        prefab = (GameObject)Resources.Load("5" + dgcl.GetNPCIDAsID(int.Parse(task.doneType.Substring(0, 4)).ToString()).Substring(1, 2) + "00", typeof(GameObject));
        gv = new GameValue();
        gv.task = task;
        gv.mtw = this;
        MonsterStatus m = (MonsterStatus)prefab.GetComponent(typeof(MonsterStatus));
        m.task = gv.task;
        m.mtw = gv.mtw;

        obj = MonsterHandler.CreateMonster(prefab, pos, Quaternion.identity, MonsterID);

        // The monster is created either way. Only when prd.spawnObj is set does it get its spawn
        // object, row and isShowTask message and come back to the caller. Otherwise the method
        // returns null.
        if (prd.spawnObj)
        {
            obj.SendMessage("SetMonsterPrd", prd.spawnObj, SendMessageOptions.DontRequireReceiver);
            yuan.YuanMemoryDB.YuanRow yr = null;
            yr = dgcl.GetNMRowAsID(int.Parse(task.doneType.Substring(0, 4)).ToString());
            obj.SendMessage("SetMonsterInfo", yr, SendMessageOptions.DontRequireReceiver);

            obj.SendMessage("isShowTask", SendMessageOptions.DontRequireReceiver);
            return obj;
        }
        else
        {
            return null;
        }

    }

    public virtual void CreateDaoda(MainTask task)
    {

        // The daoda prefab is loaded once and kept in Dobj.
        if (Dobj == null)
            Dobj = (GameObject)Resources.Load("Prefabs/Daoda/Daoda", typeof(GameObject));

        obj = (GameObject)Instantiate(Dobj, transform.position, Quaternion.identity);
        obj.transform.position = new Vector3(int.Parse(task.doneType.Substring(7, 3)), 0, int.Parse(task.doneType.Substring(10, 3))) + new Vector3(UnityEngine.Random.Range(1, 4), 0, UnityEngine.Random.Range(1, 4));

        gv = new GameValue();
        gv.task = task;

        gv.mtw = this;

        obj.SendMessage("SetTask", gv, SendMessageOptions.DontRequireReceiver);
    }

    public virtual GameObject CreateNPCItem(MainTask task)
    {

        // Unlike the other helpers, this one reads a five-character ID at 0–4 and coordinates at
        // 8–10 and 11–13. It returns null when no prefab has that name.
        prefab = (GameObject)Resources.Load("Prefabs/NPC/NPC" + task.doneType.Substring(0, 5), typeof(GameObject));
        if (prefab != null)
        {
            obj = (GameObject)Instantiate(prefab, transform.position, Quaternion.identity);
            obj.transform.position = new Vector3(int.Parse(task.doneType.Substring(8, 3)), 0, int.Parse(task.doneType.Substring(11, 3)));
            gv = new GameValue();
            gv.task = task;

            gv.mtw = this;
            obj.SendMessage("SetItemTask", gv, SendMessageOptions.DontRequireReceiver);
            return obj;
        }
        else
        {
            return null;
        }
    }

    //任务导航处理
    public virtual void FindWay(PrivateTask pt)
    {
        MainTaskWork dhg = this;

        // In a fuben every call starts FindToAttack, whatever the rest of the routing decides.
        if (UIControl.mapType == MapType.fuben)
            StartCoroutine(FindToAttack());
        //导航系统SETobj

        bool isWP = true;
        // isWP turns false for a jindu-1 wupin task with non-zero coordinates, and such a task
        // then skips the fuben-specific routing. A parse failure leaves isWP true.
        if (pt.task.taskType == MainTaskType.wupin && pt.jindu == 1)
        {
            try
            {
                if (new Vector3(int.Parse(pt.task.doneType.Substring(7, 3)), 0, int.Parse(pt.task.doneType.Substring(10, 3))) != new Vector3(0, 0, 0))
                    isWP = false;
            }
            catch (System.Exception)
            {
            }
        }
        // Nothing is routed in an arena.
        if (UIControl.mapType != MapType.jingjichang)
        {
            if (UIControl.mapType == MapType.fuben)
            {
                if (isWP)
                {
                    // In a fuben, a jindu-2 task shows the return prompt and stops.
                    if (pt.jindu == 2)
                    {
                        StartCoroutine(AllManage.timeDJStatic.Show(this.gameObject, "LaterDaojiReturn", "NowDaojiReturn", 6, "messages022", "messages023", "messages024", false));
                        return;
                    }
                    // In a fuben on the target map, monster and wupin tasks head for the nearest
                    // spawn point that can still spawn, or show a tip when there is none. fuben
                    // tasks head to endObj and continue below.
                    if (pt.jindu == 1 && MapID == pt.task.doneType.Substring(4, 3))
                    {
                        if (pt.task.taskType == MainTaskType.guaiwu || pt.task.taskType == MainTaskType.wupin)
                        {
                            useEnemyTrans = dhg.FindClosestEnemysp();
                            if (useEnemyTrans)
                                GoFindAndTishi(useEnemyTrans.position, pt.task);
                            else
                                AllManage.tsStatic.ShowBlue("tips102");
                            return;
                        }
                        if (pt.task.taskType == MainTaskType.fuben)
                            GoFindAndTishi(endObj.position, pt.task);
                    }

                }
            }

            // Sets the current task before the map-specific routing below runs.
            MainPS.setNowTask(pt.task);
            // A WaKuang task on its map goes to the TriggerStone whose isTaskID equals doneType
            // characters 0–3. If none exists, nothing moves.
            if (pt.task.taskType == MainTaskType.WaKuang && pt.jindu == 1 && MapID == pt.task.doneType.Substring(4, 3))
            {
                Transform freeObj = null;
                freeObj = FindSceneObjectAsID(pt.task.doneType.Substring(0, 4));
                if (freeObj)
                    GoFindAndTishi(freeObj.position, pt.task);
            }
            else
            {
                //战场报名路线设置
                if (pt.task.taskType == MainTaskType.PVPKiller || pt.task.taskType == MainTaskType.PVPWin)
                {
                    // A jindu-1 PVP task joins the activity for its map and stops routing there.
                    if (pt.jindu == 1)
                    {
                        //加入战场
                        InRoom.GetInRoomInstantiate().ActivityPVPAdd(pt.task.doneType.Substring(4, 3));
                        PVPControl.PVPTaskNanDu = AllManage.mtwStatic.GetTaskLevel(pt.task.doneType);
                        AllManage.tsStatic.ShowBlue("tips101");
                        return;
                    }
                }
                //获取物品任务导航
                else if (pt.task.taskType == MainTaskType.wupin && pt.jindu == 1)
                {
                    // A jindu-1 wupin task goes to its coordinates when they are on this map, and
                    // to the portal otherwise.
                    if (thisMapID == pt.task.doneType.Substring(4, 3))
                    {
                        NPCControl.NowGoID = string.Empty;
                        GoFindAndTishi(new Vector3(int.Parse(pt.task.doneType.Substring(7, 3)), 0, int.Parse(pt.task.doneType.Substring(10, 3))), pt.task);
                        return;
                    }
                    else
                    {
                        NPCControl.NowGoID = string.Empty;
                        GoToChuanSongMenAsTask(pt.task);
                        return;
                    }

                }
            }

            // In a fuben on the target map, every type except daoda stops here.
            if (UIControl.mapType == MapType.fuben && MapID == pt.task.doneType.Substring(4, 3) && pt.task.taskType != MainTaskType.daoda)
            {
                return;
            }

            // Branch order matters. jiaocheng comes first. Next, a jindu-1 non-duihua task whose
            // main NPC is here goes to the portal, so the target-map branch after it handles
            // non-duihua tasks only when the main NPC is elsewhere.
            if (pt.task.taskType == MainTaskType.jiaocheng && pt.jindu != 2)
            {
                //New左边可以制造按钮
                StartCoroutine(UICL.lookCanShowRealButtonAsID(pt.task.id));
                StartCoroutine(TaskJiaoChengC.SelectJiaoChengAsID(int.Parse(pt.task.doneType)));
                //学习技能和摩擦取火，点击Go直接产生效果
            }
            else if (pt.jindu == 1 && thisMapID == pt.task.mainNPC.map && pt.task.taskType != MainTaskType.duihua)
            {
                NPCControl.NowGoID = string.Empty;
                GoToChuanSongMenAsTask(pt.task);
            }
            else if (pt.jindu == 1 && thisMapID == pt.task.doneType.Substring(4, 3))
            {
                // duihua tasks walk to the target NPC and record its id in NowGoID. fuben tasks
                // are left to the portal, and other types go to the doneType coordinates.
                if (pt.task.taskType == MainTaskType.duihua)
                {
                    NPCControl.NowGoID = GetItemIDAsLevel(pt.task.doneType.Substring(0, 4));
                    GoFindAndTishi(AllManage.npcclStatic.GetNPCPosition(GetItemIDAsLevel(pt.task.doneType.Substring(0, 4)).ToString()), pt.task);
                }
                else if (pt.task.taskType != MainTaskType.fuben)
                {
                    NPCControl.NowGoID = string.Empty;
                    GoFindAndTishi(new Vector3(int.Parse(pt.task.doneType.Substring(7, 3)), 0, int.Parse(pt.task.doneType.Substring(10, 3))), pt.task);
                }
                //副本是传送门，所以副本在这里不导航
            }
            else if (pt.jindu == 2 && thisMapID == pt.task.mainNPC.map)
            {
                // A jindu-2 task returns to its main NPC when that NPC is on this map.
                NPCControl.NowGoID = pt.task.mainNPC.id;
                GoFindAndTishi(AllManage.npcclStatic.GetNPCPosition(pt.task.mainNPC.id), pt.task);
            }
            else if (pt.jindu == 1 && thisMapID == pt.task.mainNPC.map)
            {
                // Reached for duihua tasks whose main NPC is here but whose target map is not.
                NPCControl.NowGoID = string.Empty;
                GoToChuanSongMenAsTask(pt.task);
                //第一条分支线：如果是这个任务，直接去找他
            }
            else if (thisMapID != pt.task.mainNPC.map)
            {
                //第二条分支线：去传送门
                if (pt.task.doneType.Length > 2)
                {
                    // Off the main NPC's map, and also off the target map, the player goes to the
                    // portal when one exists. Without a portal but with endObj, the return prompt
                    // appears from the second call on, with ttsk kept for the paid return.
                    if (thisMapID != pt.task.doneType.Substring(4, 3))
                    {
                        if (chuansongObj != null)
                        {
                            NPCControl.NowGoID = string.Empty;
                            GoToChuanSongMenAsTask(pt.task);
                        }
                        else if (endObj != null)
                        {
                            if (notStart)
                                notStart = false;
                            else
                            {
                                ttsk = pt.task;
                                StartCoroutine(AllManage.timeDJStatic.Show(this.gameObject, "LaterDaojiReturn", "NowDaojiReturn", 6, "messages022", "messages023", "messages024", false));
                            }
                        }
                    }
                }
                else
                {
                    // A doneType of two characters or fewer means there is no target map, so the
                    // player always goes to the portal.
                    NPCControl.NowGoID = string.Empty;
                    GoToChuanSongMenAsTask(pt.task);
                }
                //否则为其他任务，没有限制条件的话，go传送门
            }
        }
    }

    public virtual IEnumerator FindToAttack()
    {
        // Debounce example: with calls at 0.0 s and 0.2 s, the first sees findTimes 2 against its
        // own 1 and does nothing, and only the second acts.
        findTimes++;
        int tms = 0;
        tms = findTimes;
        yield return new WaitForSeconds(0.5f);
        if (tms == findTimes)
        {
            if (agentPS == null)
            {
                if (PlayerStatus.MainCharacter)
                    agentPS = (agentLocomotion)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion));
            }
            if (agentPS != null)
            {
                // Auto-attack starts only while the agentLocomotion component is disabled.
                if (!agentPS.enabled)
                    AllManage.pAIStatic.AutoAttackSimple();
            }
        }
    }

    //GO按钮后去导航
    public virtual void GoFindAndTishi(Vector3 vec, MainTask tsk)
    {
        // Only the position is used. It is sent to MainPS's object as the navigation target.
        MainPS.gameObject.SendMessage("UdateAgentTargets", vec, SendMessageOptions.DontRequireReceiver);
    }

    //自动检测最近的怪,需要检查怪是否有任务，检查怪是否已死,检查是否已经打到该boss

    Transform FindClosestEnemysp()
    {
        // Returns the nearest spawn point that can spawn and is not cleared, by squared distance.
        // A tie keeps the first one found, because the test is strictly "less than". Returns null
        // when none qualifies.
        MonsterSpawn[] gos;
        gos = (MonsterSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(MonsterSpawn));
        MonsterSpawn closest;
        closest = null;
        float distance;
        distance = Mathf.Infinity;
        float d;
        Vector3 diff;
        foreach (MonsterSpawn go in gos)
        {
            if (go)
            {
                diff = go.transform.position - MainPS.gameObject.transform.position;
                d = diff.sqrMagnitude;
                if (go.IsAbleToSpawn() && !go.IsCleared() && !(d >= distance))
                {
                    closest = go;
                    distance = d;
                }
            }
        }

        if (!closest)
            return null;

        return closest.transform;
    }

    public virtual void HuaFeiFanHui()
    {
        // The confirmation shows level × 200, for example level 12 → 2400; the charge below
        // passes the level, and the server charges level × 200.
        if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
        {
            // With ConsumerTip 1, HuaFeiFanHui11 runs only after confirmation. Otherwise it runs
            // right away.
            AllManage.qrStatic.ShowBuyQueRen(this.gameObject, "HuaFeiFanHui11", "nofanhui",
                                             AllManage.AllMge.Loc.Get("info287") + (int.Parse(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) * 200) + AllManage.AllMge.Loc.Get("info335")
                + AllManage.AllMge.Loc.Get("buttons485"));
            return;
        }
        HuaFeiFanHui11();
    }

    public virtual void nofanhui()
    {
    }

    public virtual void HuaFeiFanHui11()
    {
        if (ps == null)
        {
            if (PlayerStatus.MainCharacter)
                ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        }

        // The charge is requested only when ttsk was set by FindWay. On success realHuaFeiFanHui11
        // runs, named as a callback.
        if (ttsk != null)
            AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.acc, int.Parse(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText), 0, string.Empty, this.gameObject, "realHuaFeiFanHui11");
    }

    public virtual IEnumerator realHuaFeiFanHui11()
    {
        InRoom.GetInRoomInstantiate().ActivityPVPRemove();
        // ttsk becomes the pathing target after the reload. The leave sequence matches
        // NowDaojiReturn's.
        MainPersonStatus.FindWayID = ttsk.id;
        MainPersonStatus.FindWayGoOn = true;
        Loading.Level = DungeonControl.ReLevel;
        AllManage.UICLStatic.RemoveAllTeam();
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        alljoy.DontJump = true;
        yield return null;
        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual Transform FindSceneObjectAsID(string id)
    {
        // Returns the first TriggerStone whose isTaskID equals the id, or null.
        TriggerSts = (TriggerStone[])FindObjectsOfType(typeof(TriggerStone));
        for (int x = 0; x < TriggerSts.Length; x++)
        {
            if (TriggerSts[x].isTaskID == id)
            {
                return TriggerSts[x].gameObject.transform;
            }
        }
        return null;
    }

    public virtual void GoToChuanSongMenAsTask(MainTask tsk)
    {
        //去传送门的类型为1，也就是npc是对话型；采集运输、去物品都是同一个导航
        if (tsk.taskType != MainTaskType.jiaocheng)
        {
            //地图是否解锁传送门
            if (tsk.doneType.Substring(13, 1) == "5" && chuansongObj1 != null)
            {
                // A '5' at doneType character 13 selects the second portal when it exists. Any
                // other value, or a missing second portal, uses the first. Reading character 13
                // needs a doneType of at least 14 characters.
                if (chuansongObj1)
                    GoFindAndTishi(chuansongObj1.position, tsk);
            }
            else
            {
                if (chuansongObj)
                    GoFindAndTishi(chuansongObj.position, tsk);
            }
        }
        else
        {
            // jiaocheng tasks always use the first portal and do not read character 13.
            if (chuansongObj)
                GoFindAndTishi(chuansongObj.position, tsk);
        }
    }

    public virtual void FindWay(Vector3 vec)
    {
        //右侧信息信息导航使用
        if (UIControl.mapType != MapType.jingjichang)
        {
            // Clears NowGoID so no NPC is treated as the destination, then sends the position.
            NPCControl.NowGoID = string.Empty;
            MainPS.gameObject.SendMessage("UdateAgentTargets", vec, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Gochuansong()
    {
        // Sends the first portal's position, unless the map is an arena or the portal is missing.
        if (UIControl.mapType != MapType.jingjichang)
            if (chuansongObj)
            {
                NPCControl.NowGoID = string.Empty;
                MainPS.gameObject.SendMessage("UdateAgentTargets", chuansongObj.position, SendMessageOptions.DontRequireReceiver);
            }
    }

    public virtual void Gochuansong1()
    {
        // Does the same with the second portal.
        if (UIControl.mapType != MapType.jingjichang)
            if (chuansongObj1)
            {
                NPCControl.NowGoID = string.Empty;
                MainPS.gameObject.SendMessage("UdateAgentTargets", chuansongObj1.position, SendMessageOptions.DontRequireReceiver);
            }
    }

    public virtual void FindNPC(MainTask task)
    {
        if (UIControl.mapType != MapType.jingjichang)
        {
            //对话类型NPC位置不是MAPID的点击寻找时候是传送门，对话寻找时候如果不是当前地图，点击也是传送门
            MainPS.setNowTask(task);
            // Always sets the current task, but walks to the main NPC only when that NPC is on
            // this map.
            if (thisMapID == task.mainNPC.map)
            {
                NPCControl.NowGoID = task.mainNPC.id;
                GoFindAndTishi(AllManage.npcclStatic.GetNPCPosition(task.mainNPC.id), task);
            }
        }
    }

    public virtual void SelectYouMapItem(string mapid, int nandu)
    {
        int i = 0;
        TaskSceneIcon tk = null;
        GameObject go = null;
        // Highlights the left item matching both mapid and nandu and unhighlights all others.
        for (i = 0; i < MapYouObj.length; i++)
        {
            go = (GameObject)MapYouObj[i];
            tk = (TaskSceneIcon)go.GetComponent(typeof(TaskSceneIcon));
            if (tk.mapID == mapid && tk.nandu == nandu)
                tk.OpenIsSelect(true);
            else
                tk.OpenIsSelect(false);
        }
        // Sets the info panel's y to 1000 and deactivates it, then sets the team panel's y to 0
        // and activates it.
        int highWei;
        highWei = 1000;
        Vector3 rightPos = transRightInfo.localPosition;
        rightPos.y = highWei;
        transRightInfo.localPosition = rightPos;
        highWei = 0;
        rightPos = transRightTeam.localPosition;
        rightPos.y = highWei;
        transRightTeam.localPosition = rightPos;
        transRightInfo.gameObject.SetActiveRecursively(false);
        transRightTeam.gameObject.SetActiveRecursively(true);
    }

    //选择一个右侧地图
    public virtual void SelectOneMap(string mapID, int nandu)
    {
        bool bd = true;
        // Item 2 is hidden and the left list cleared first. The items are fixed MapYouItems, so
        // they are re-added rather than destroyed.
        MapYouItems[2].gameObject.SetActiveRecursively(false);
        MapYouObjInit();

        int i = 0;
        TaskSceneIcon tk = null;
        GameObject go = null;
        bool istk = false;
        // Highlights the right button whose mapID matches.
        for (i = 0; i < MapRightObj.length; i++)
        {
            go = (GameObject)MapRightObj[i];
            tk = (TaskSceneIcon)go.GetComponent(typeof(TaskSceneIcon));
            if (tk.mapID == mapID)
                tk.OpenIsSelect(true);
            else
                tk.OpenIsSelect(false);
        }
        // chuansongPlayer is set by OpenChuanSongMen, which must have run first. Only maps in that
        // player's doneTaskMap fill the left side.
        for (i = 0; i < chuansongPlayer.doneTaskMap.Length; i++)
        {
            if (chuansongPlayer.doneTaskMap[i] != null)
            {
                //右侧信息
                if (chuansongPlayer.doneTaskMap[i].mapID == mapID)
                {
                    bool isSelect;
                    isSelect = false;
                    // For nandu 0, left items 0 and 1 become levels 1 and 2. Maps whose ID starts
                    // with "1" show only item 0.
                    if (nandu == 0)
                    {
                        isSelect = false;
                        for (int jm = 1; jm < 3; jm++)
                        {
                            tk = null;
                            if (mapID.Substring(0, 1) == "1" && jm > 1)
                            {
                                MapYouItems[jm - 1].gameObject.SetActiveRecursively(false);
                            }
                            else
                            {
                                MapYouItems[jm - 1].gameObject.SetActiveRecursively(true);
                                if (mapID.Substring(0, 1) != "1" && 1 == jm)
                                    MapYouItems[0].gameObject.transform.localScale = Vector3.one;
                            }
                            tk = MapYouItems[jm - 1];
                            tk.OpenTanHao(false);
                            // SetRigthMap receives jm as the level, so item 0 is level 1 and item
                            // 1 is level 2.
                            tk.SetRigthMap(chuansongPlayer.doneTaskMap[i].mapID, jm);
                            tk.mtw = this;
                            MapYouObj.Add(MapYouItems[jm - 1].gameObject);
                            //自动导航，如果它的ID匹配，直接选中
                            if (taskinfolist.nowTaskInfo != null && taskinfolist.nowTaskInfo.task != null)
                            {
                                // With a current task that has a doneType, only item 0 gets the
                                // flag mark.
                                if (taskinfolist.nowTaskInfo.task.doneType != null && taskinfolist.nowTaskInfo.task.doneType.Length > 2)
                                {
                                    if (jm == 1)
                                        tk.OpenTanHao(true);
                                    else
                                        tk.OpenTanHao(false);
                                }
                            }


                            // isSelect is never set to true, so this block runs for each jm. Each
                            // SelectOneRightMap call overrides the previous one, so the last call
                            // in jm order decides. A LevelJilu match also opens the team view
                            // through GoMapRightTeam.
                            if (!isSelect)
                            {
                                if (LevelJilu[2] == jm.ToString() && LevelJilu[1] == TaskSceneIcon.LeftLevel && tk.gameObject.active)
                                {
                                    tk.SelectOneRightMap();
                                    GoMapRightTeam();
                                    istk = true;
                                }
                                else if (!istk && tk.gameObject.active)
                                    tk.SelectOneRightMap();
                                if (MapYouItems[jm - 1].gameObject.active)
                                {
                                    // jm is always at least 1 here, so maps starting with "1" have
                                    // their item's y set to 2000 and all others have it set to 0.
                                    if (mapID.Substring(0, 1) == "1" && jm > 0)
                                    {
                                        int hei;
                                        hei = 2000;
                                        Vector3 itemPos = MapYouItems[jm - 1].gameObject.transform.localPosition;
                                        itemPos.y = hei;
                                        MapYouItems[jm - 1].gameObject.transform.localPosition = itemPos;
                                    }
                                    else
                                    {
                                        int wei;
                                        wei = 0;
                                        Vector3 itemPos = MapYouItems[jm - 1].gameObject.transform.localPosition;
                                        itemPos.y = wei;
                                        MapYouItems[jm - 1].gameObject.transform.localPosition = itemPos;
                                    }
                                }
                                // An item whose flag is enabled is selected once more after
                                // positioning.
                                if (((Behaviour)tk.tanhao).enabled == bd)
                                {
                                    tk.SelectOneRightMap();
                                }
                            }
                        }
                    }
                    else
                    {
                        //==1||==2时
                        for (int jm = 0; jm < taskMapCont.HeroMap.Length; jm++)
                        {
                            // For any other nandu, a map listed in HeroMap hides all three items
                            // and selects item 2 as level 5. GoMapRigthAsInt refuses level 5 while
                            // item 2 is inactive.
                            if (mapID == taskMapCont.HeroMap[jm])
                            {
                                tk = null;
                                MapYouItems[0].gameObject.SetActiveRecursively(false);
                                MapYouItems[1].gameObject.SetActiveRecursively(false);
                                MapYouItems[2].gameObject.SetActiveRecursively(false);
                                tk = MapYouItems[2];
                                tk.SetRigthMap(mapID, 5);
                                tk.mtw = this;
                                MapYouObj.Add(MapYouItems[2].gameObject);
                                tk.SelectOneRightMap();
                            }
                        }
                    }
                }
            }
        }
    }

    //默认删除右侧多余地图图标
    public virtual void MapYouObjInit()
    {
        // Clears only the list. The item objects themselves stay.
        MapYouObj = new UnityScript.Lang.Array(0);
    }

    //获取临时队伍信息，根据ID号，导航
    public virtual void SetPaiDuiAsID(string teamid)
    {
        // Stores the id and then requests the team list. SetPaiDuiAsID2 reads
        // btnGM.listBtnTeamForTask, so it relies on that list having been filled.
        btnGM.GetTempTeam();
        useTeamID = teamid;
    }

    public virtual void SetPaiDuiAsID2()
    {
        foreach (BtnTeamForCreate team in btnGM.listBtnTeamForTask)
        {
            if (team.teamID == useTeamID)
            {
                string[] str;
                str = null;
                // The label is split on spaces. Its first word becomes LevelJilu[1]. The second
                // word, if longer than three characters, is matched against four localized labels
                // to set slots 0 and 2. For example, the second word equal to info998's text gives
                // "0" and "2". A one-word label makes str[1] throw.
                str = team.lblName.text.Split(Kstr.ToCharArray());
                if (str[1].Length > 3)
                {
                    string left;
                    left = str[1];
                    if (left == AllManage.AllMge.Loc.Get("info997"))
                    {
                        LevelJilu[0] = "0";
                        LevelJilu[2] = "1";
                    }
                    else if (left == AllManage.AllMge.Loc.Get("info998"))
                    {
                        LevelJilu[0] = "0";
                        LevelJilu[2] = "2";
                    }
                    else if (left == AllManage.AllMge.Loc.Get("info999"))
                    {
                        LevelJilu[0] = "0";
                        LevelJilu[2] = "3";
                    }
                    else if (left == AllManage.AllMge.Loc.Get("info1000"))
                    {
                        LevelJilu[0] = "1";
                        LevelJilu[2] = "5";
                    }
                }
                LevelJilu[1] = str[0];
            }
        }
    }

    public virtual void setnowMen(TriggerLoadLevel nm)
    {
        // Stores the portal trigger whose barOpen this class sets and clears.
        nowMen = nm;
    }

    public virtual void setnowMenBool(bool @bool)
    {
        if (nowMen)
            nowMen.barOpen = @bool;
    }

    //开启传送门
    public virtual IEnumerator OpenChuanSongMen(MainPlayerStatus player, int nandu)
    {
        // Elite (nandu 1) is refused when the server's LockElite switch reads "0".
        if (nandu == 1 && InRoom.GetInRoomInstantiate().GetServerSwitchString(yuan.YuanPhoton.BenefitsType.LockElite) == "0")
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
        }
        else
        {
            // star is fetched from this GameObject if it was not assigned.
            if (null == star)
                star = (RefreshMapItemStart)GetComponent(typeof(RefreshMapItemStart));

            if (nowMen)
                nowMen.barOpen = true;

            // Waits one frame after starting show24, before the panel is rebuilt.
            StartCoroutine(AllManage.UIALLPCStatic.show24());
            yield return null;

            MapYouItems[0].gameObject.SetActiveRecursively(false);
            MapYouItems[1].gameObject.SetActiveRecursively(false);
            MapYouItems[2].gameObject.SetActiveRecursively(false);
            //右侧信息隐藏

            int highWei;
            // Both right panels get y 1000 while the map list is rebuilt.
            highWei = 1000;
            Vector3 rightPos = transRightInfo.localPosition;
            rightPos.y = highWei;
            transRightInfo.localPosition = rightPos;
            highWei = 1000;
            rightPos = transRightTeam.localPosition;
            rightPos.y = highWei;
            transRightTeam.localPosition = rightPos;
            //左侧更改材料

            if (nandu == 0)
            {
                // The flag label and sprite use "Level1" for nandu 0 and "Level2" for any other
                // value, and star.Difficulty receives 0 or 1 to match.
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add("messages112");
                AllManage.AllMge.SetLabelLanguageAsID(LabelFlag);
                SpriteFlag.spriteName = "Level1";
                star.Difficulty(0);
            }
            else
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add("messages113");
                AllManage.AllMge.SetLabelLanguageAsID(LabelFlag);
                SpriteFlag.spriteName = "Level2";
                star.Difficulty(1);
            }

            bool nof;
            nof = false;

            // Previous buttons are destroyed and the star list is cleared, so each call starts
            // from an empty list.
            ChuansongRightBan.SetActiveRecursively(false);
            listStar.Clear();
            MapRightObjInit();
            int n = 0, n1 = 0;

            //进入地图的信息共用，在进入远征的时候做调整
            chuansongPlayer = player;
            // The map set comes from taskMapCont, keyed by the first two characters of this map.
            mc = taskMapCont.GetMapContact(thisMapID.Substring(0, 2), mc);

            //判断是否在远征路上，在的话则加地图生产到远征地图后面
            if (nandu == 1 && UnityEngine.Application.loadedLevelName.Substring(3, 3) == "151")
            {
                // For elite on scene "151", every HeroMap entry is appended after the contact
                // maps, and the combined array replaces mc.contactMap.
                ArrayPlaceJiYe = new string[mc.contactMap.Length + taskMapCont.HeroMap.Length];
                for (n = 0; n < ArrayPlaceJiYe.Length; n++)
                {
                    if (n < mc.contactMap.Length)
                    {
                        ArrayPlaceJiYe[n] = mc.contactMap[n];
                    }
                    else
                    {
                        ArrayPlaceJiYe[n] = taskMapCont.HeroMap[n - mc.contactMap.Length];
                    }
                }
                mc.contactMap = ArrayPlaceJiYe;
            }

            // wz remembers the last map shown. It starts as "000" so that the first map never
            // matches it.
            string wz = "000";
            int hei = 0;
            TaskSceneIcon tk = null;
            // A map is listed only when the player's doneTaskMap contains it, getMapNameIsNull
            // allows it, and, for elite, it is in HeroMap.
            for (n = 0; n < mc.contactMap.Length; n++)
            {
                bool isone;
                isone = false;
                for (n1 = 0; n1 < player.doneTaskMap.Length; n1++)
                {
                    if (!isone && player.doneTaskMap[n1] != null && player.doneTaskMap[n1].mapID == mc.contactMap[n])
                    {
                        isone = true;
                    }
                }

                bool isHeroB;
                isHeroB = true;
                if (nandu == 1)
                {
                    isHeroB = false;

                    //精英去 1内容
                    if (mc.contactMap[n].Substring(0, 1) == "1" || wz.Substring(0, 2) == mc.contactMap[n].Substring(0, 2))
                    {
                        // For elite, maps starting with "1" are dropped, and so is any map sharing
                        // its first two characters with the previous one shown. For example, after
                        // "211x" is shown, "212x" is skipped.
                        isone = false;
                    }

                    for (int i = 0; i < taskMapCont.HeroMap.Length; i++)
                    {
                        if (mc.contactMap[n] == taskMapCont.HeroMap[i])
                        {
                            isHeroB = true;
                        }
                    }

                }

                //判断地图不存在，则不显示任何停止往下进行
                try
                {
                    // Exceptions from the name check are ignored, and the map keeps its earlier
                    // result.
                    if (!AllManage.dungclStatic.getMapNameIsNull(mc.contactMap[n].Substring(0, 3)))
                        isone = false;
                }
                catch (System.Exception)
                {
                }

                if (isone && isHeroB)
                {
                    wz = mc.contactMap[n];
                    wuneirong.active = false;
                    GameObject go;
                    // Each button is a clone of the template under MapRightParent at scale 1.6, y
                    // 210 and z 0. x advances by 500 per button: 0, 500, 1000 and so on.
                    go = (GameObject)Instantiate(UseMapRightObj.gameObject);
                    tk = null;
                    go.transform.parent = MapRightParent;
                    go.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                    Vector3 localPosition;
                    localPosition = go.transform.localPosition;
                    localPosition.z = 0;
                    go.transform.localPosition = localPosition;
                    localPosition = go.transform.localPosition;
                    localPosition.y = 210;
                    go.transform.localPosition = localPosition;
                    localPosition = go.transform.localPosition;
                    localPosition.x = hei;
                    go.transform.localPosition = localPosition;
                    hei = hei + 500;
                    //以上是对位置的校正
                    tk = (TaskSceneIcon)go.GetComponent(typeof(TaskSceneIcon));

                    //重新改变MAPID
                    string rmap;
                    rmap = string.Empty;
                    rmap = dungcl.getMapName(mc.contactMap[n].Substring(0, 3));
                    // For elite, every '1' character is removed from the shown name. For example,
                    // "Cave1" becomes "Cave".
                    if (nandu == 1)
                        //屏蔽正常难度和英雄难度的1_
                        rmap = rmap.Replace("1", string.Empty);


                    // SetMap receives the full contact-map entry, and the next line tells the
                    // button's GameObject its mapID.
                    tk.SetMap(mc.contactMap[n], rmap, nandu);
                    tk.mtw = this;
                    go.SendMessage("SetMapID", tk.mapID, SendMessageOptions.DontRequireReceiver);
                    MapRightObj.Add(go);

                    listStar.Add(go);
                    //显示任务地图位置，首先需要检查任务ID是否存在，然后检查地图是否对得上
                    if (taskinfolist.nowTaskInfo != null && taskinfolist.nowTaskInfo.task != null)
                    {
                        if (taskinfolist.nowTaskInfo.task.doneType != null && taskinfolist.nowTaskInfo.task.doneType.Length > 2)
                        {
                            // A button gets the flag mark when the current task's target map,
                            // doneType characters 4–6, equals the button's first three characters.
                            if (taskinfolist.nowTaskInfo.task.doneType.Substring(4, 3) == mc.contactMap[n].Substring(0, 3))
                            {
                                tk.OpenTanHao(true);
                            }
                            else
                            {
                                tk.OpenTanHao(false);
                            }
                        }
                    }

                    if (n1 == 0)
                    {
                        StartCoroutine(tk.SelectThisMap());
                    }
                }

                // When LevelJilu[0] matches this nandu, only the button whose label text equals
                // LevelJilu[1] is selected. Otherwise the latest created button, kept in tk from
                // earlier rounds, is selected again on every round.
                if (LevelJilu[0] == nandu.ToString())
                {
                    if (tk && LevelJilu[1] == tk.LabelMapName.text)
                    {
                        StartCoroutine(tk.SelectThisMap());
                        nof = true;
                    }
                }
                else if (tk)
                    StartCoroutine(tk.SelectThisMap());
            }
            // Waits one frame so the new buttons exist before the grid is repositioned and the
            // stars are refreshed.
            yield return null;
            UiGid.repositionNow = true;
            star.RefreshBtns(listStar);
        }
    }

    //右侧选择地图完毕，选择队伍
    public virtual void SelectMapRigthAsID(string str, int nd, TaskSceneIcon TSI)
    {
        // Sets the info panel's y to 0 and activates it. Sets the team panel's y to 1000 and
        // deactivates it. Then fills the info label from localized keys plus the map's level and
        // description.
        nowTSI = TSI;
        Vector3 rightPos = transRightInfo.localPosition;
        rightPos.y = 0;
        transRightInfo.localPosition = rightPos;
        rightPos = transRightTeam.localPosition;
        rightPos.y = 1000;
        transRightTeam.localPosition = rightPos;
        transRightInfo.gameObject.SetActiveRecursively(true);
        transRightTeam.gameObject.SetActiveRecursively(false);
        nowRightMapID = str;
        nowRightNanDu = nd;
        nowRightInfo = dungcl.getMapInfo(nowRightMapID);

        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages079");
        AllManage.AllMge.Keys.Add(nowRightNanDu + "\n");
        AllManage.AllMge.Keys.Add("messages080");
        AllManage.AllMge.Keys.Add(dungcl.getMapLevel(nowRightMapID, nowRightNanDu) + "\n");
        AllManage.AllMge.Keys.Add(nowRightInfo + string.Empty);
        AllManage.AllMge.SetLabelLanguageAsID(LabelInfo);
        // The sprite name is the first two characters of the map ID.
        nowRightSprite.spriteName = nowRightMapID.Substring(0, 2);
        int i = 0;
        TaskSceneIcon tk = null;
        GameObject go = null;

        // Highlights the left item matching both the map and the nandu.
        for (i = 0; i < MapYouObj.length; i++)
        {
            go = (GameObject)MapYouObj[i];
            tk = (TaskSceneIcon)go.GetComponent(typeof(TaskSceneIcon));
            if (tk.mapID == nowRightMapID && tk.nandu == nowRightNanDu)
                tk.OpenIsSelect(true);
            else
                tk.OpenIsSelect(false);
        }

        // Maps starting with "1" hide both the team and SaoDang buttons.
        if (nowRightMapID.Substring(0, 1) == "1")
        {
            //如果是地下城则隐藏队伍按钮
            BUttonZuDui.SetActiveRecursively(false);
            ButtonSaoDang.gameObject.SetActiveRecursively(false);
        }
        else
        {
            BUttonZuDui.SetActiveRecursively(true);
            //当前按钮可用
            ButtonSaoDang.gameObject.SetActiveRecursively(true);
        }

        string findMap;
        findMap = null;
        // The star key is the map ID followed by the nandu. For example, "21105" plus 5 gives
        // "211055".
        findMap = nowRightMapID + string.Empty + nowRightNanDu;

        // The button starts disabled at half alpha. It is enabled only when the star record for
        // the key reaches at least 8, so a map without a record, or one starting with "1", stays
        // disabled.
        SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
        ButtonSaoDang.collider.enabled = false;

        if (nowRightMapID.Substring(0, 1) != "1")
        {
            // nandu 5 also activates left item 2 and reads the Elite records. nandu 2 reads
            // Dungeon, and any other nandu reads Normal.
            if (nowRightNanDu == 5)
            {
                MapYouItems[2].gameObject.SetActiveRecursively(true);
                // The first matching record decides the button state and returns. Every
                // non-matching slot before it keeps the button disabled.
                for (i = 0; i < DuplicateEvaElite.Length; i++)
                {
                    if (DuplicateEvaElite[i] != null && DuplicateEvaElite[i].map == findMap)
                    {
                        if (DuplicateEvaElite[i].xingxing >= 8)
                        {
                            ButtonSaoDang.collider.enabled = true;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 1);
                        }
                        else
                        {
                            ButtonSaoDang.collider.enabled = false;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                        }
                        return;
                    }
                    ButtonSaoDang.collider.enabled = false;
                    SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                }
            }
            else if (nowRightNanDu == 2)
            {
                for (i = 0; i < DuplicateEvaDungeon.Length; i++)
                {
                    if (DuplicateEvaDungeon[i] != null && DuplicateEvaDungeon[i].map == findMap)
                    {
                        if (DuplicateEvaDungeon[i].xingxing >= 8)
                        {
                            ButtonSaoDang.collider.enabled = true;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 1);
                        }
                        else
                        {
                            ButtonSaoDang.collider.enabled = false;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                        }
                        return;
                    }
                    ButtonSaoDang.collider.enabled = false;
                    SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                }
            }
            else
            {
                for (i = 0; i < DuplicateEvaNormal.Length; i++)
                {
                    if (DuplicateEvaNormal[i] != null && DuplicateEvaNormal[i].map == findMap)
                    {
                        if (DuplicateEvaNormal[i].xingxing >= 8)
                        {
                            ButtonSaoDang.collider.enabled = true;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 1);
                        }
                        else
                        {
                            ButtonSaoDang.collider.enabled = false;
                            SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                        }
                        return;
                    }
                    ButtonSaoDang.collider.enabled = false;
                    SaoDangSprite.color = new Color(SaoDangSprite.color.r, SaoDangSprite.color.g, SaoDangSprite.color.b, 0.5f);
                }
            }
        }
    }

    //GO按钮去右侧地图选中关卡
    public virtual void GoMapRigthAsInt()
    {
        if (nowTSI != null)
        {
            // Level 5 proceeds only while left item 2 is active.
            if (!MapYouItems[2].gameObject.activeSelf && nowRightNanDu == 5)
                return;
            nowTSI.GoLevelLeft();
        }

    }

    public override void UseDaoju()
    {
        // Consumes the entry that GoSaoDang stored in StrID.
        AllManage.InvclStatic.UseDaojuAsID(StrID);
    }

    public override void UseShangdian()
    {
        StartCoroutine(AllManage.UICLStatic.StoreOpenMoveOn());
    }

    public virtual void GoSaoDang()
    {
        // A full bag, or a SaoDang panel that is already open, only shows a tip.
        if (AllManage.InvclStatic.isBagFull())
        {
            AllManage.tsStatic.Show("tips049");
        }
        else
        {
            if (!AllManage.SaoDangDJstatic.parentTanKuang.active)
            {
                if (nowTSI != null)
                {
                    SaoDangMapID = nowTSI.mapID;
                    SaoDangNanDu = nowTSI.nandu;
                    // The cost depends on the map and the nandu. ps is filled lazily before Power
                    // is parsed and compared.
                    costSaoDangPower = AllResources.GetMapCostPower(SaoDangMapID, SaoDangNanDu);
                    if (ps == null)
                    {
                        if (PlayerStatus.MainCharacter)
                            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
                    }
                    //先看看体力够不够
                    if (int.Parse(ps.Power) >= costSaoDangPower)
                    {
                        // Enough Power starts the chain right away.
                        NowSaoDang();
                    }
                    else
                    {
                        //找找背包里面有没有体力药，有就问是用体力药扫荡吗？没有就问买体力药扫荡吗？
                        bool isMiyao = false;
                        // Otherwise the Item column is split on ';'. Each entry whose first three
                        // characters equal the checked prefix is stored in StrID and triggers a
                        // confirmation for UseDaoju. When none has matched yet, the prompt offers
                        // UseShangdian instead.
                        string serverS = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
                        string[] serverSplit = serverS.Split(';');
                        for (int i = 0; i < serverSplit.Length; i++)
                        {
                            if (serverSplit[i] != string.Empty && serverSplit[i].Substring(0, 3).Equals("884"))
                            {
                                StrID = serverSplit[i];
                                isMiyao = true;
                                AllManage.qrStatic.ShowQueRen(this.gameObject, "UseDaoju", string.Empty, "info1119");
                            }
                            if (!isMiyao)
                                AllManage.qrStatic.ShowQueRen(this.gameObject, "UseShangdian", string.Empty, "info1120");
                        }

                    }
                }
            }
            else
            {
                AllManage.tsStatic.Show("tips073");
            }
        }
    }


    public virtual void ShowUseMoney()
    {
        // Asks for the cost at the map's level, with mode 2 for nandu 2 and 1 otherwise. The reply
        // goes to ShowTipsNowTwo or ShowTipsNow respectively.
        if (SaoDangNanDu != 2)
            AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.SaoDangCost, int.Parse(AllManage.dungclStatic.getMapLevel(SaoDangMapID, SaoDangNanDu)), 1, string.Empty, this.gameObject, "ShowTipsNow");
        else
            AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.SaoDangCost, int.Parse(AllManage.dungclStatic.getMapLevel(SaoDangMapID, SaoDangNanDu)), 2, string.Empty, this.gameObject, "ShowTipsNowTwo");
    }

    public virtual void ShowTipsNow(object[] objs)
    {
        string ss = null;
        // The third element of the reply array is placed between two localized strings. Confirming
        // calls returnMoneyNow.
        ss = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info1224"), objs[2], AllManage.AllMge.Loc.Get("meg0081"));
        AllManage.qrStatic.ShowQueRen(this.gameObject, "returnMoneyNow", string.Empty, ss);
    }

    public virtual void ShowTipsNowTwo(object[] objs)
    {
        string ss = null;
        ss = string.Format("{0} {1} {2}", AllManage.AllMge.Loc.Get("info1224"), objs[2], AllManage.AllMge.Loc.Get("meg0081"));
        AllManage.qrStatic.ShowQueRen(this.gameObject, "returnMoneyNowTwo", string.Empty, ss);
    }

    public virtual void ClickMapNoSao()
    {
    }

    public virtual IEnumerator YesSao()
    {
        // Waits one frame, copies the map and nandu from nowTSI, then starts SaoDang, after a
        // confirmation only when ConsumerTip is 1.
        yield return null;
        if (nowTSI != null)
        {
            SaoDangMapID = nowTSI.mapID;
            SaoDangNanDu = nowTSI.nandu;
            if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
                AllManage.qrStatic.ShowBuyQueRen(this.gameObject, "SaoDangStart", string.Empty, "messages017");
            else
                SaoDangStart();
        }
    }

    public virtual void SaoDangStart()
    {
        // Sends two behaviour values: the literal 40 as text, and an empty string. It then closes
        // panel 30, before checking the remaining count.
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.CacheCancelAttackStone, (40).ToString());
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.CacheEliteAttackStone, string.Empty);
        AllManage.UIALLPCStatic.DesObj30();
        if (SaoDangTimes > 0)
        {
            // With remaining runs, the dungeon control is pointed at the chosen map and level and
            // given a fresh "MapLevel" table before the charge is requested.
            AllManage.dungclStatic.mtwMapID = SaoDangMapID;
            DungeonControl.NowMapLevel = SaoDangNanDu;
            AllManage.dungclStatic.yt = new yuan.YuanMemoryDB.YuanTable("MapLevel", "id");
            StartCoroutine(AllManage.dungclStatic.StartSetAttr());
            if (ps == null)
            {
                if (PlayerStatus.MainCharacter)
                    ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
            }

            //扣除扫荡次数
            AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.SaoDangTimesCost, 0, 0, string.Empty, this.gameObject, "realSaoDangStart");
            // The local count drops right away, before realSaoDangStart is called back.
            SaoDangTimes--;
        }
        else
        {
            AllManage.tsStatic.Show("tips074");
        }
    }

    public virtual void realSaoDangStart()
    {
        // Opens the SaoDang panel with 180 and three callbacks: OtherNowSao, GiveUpSaoDang and
        // NowSaoDang.
        StartCoroutine(AllManage.SaoDangDJstatic.Show(this.gameObject, "OtherNowSao", "GiveUpSaoDang", "NowSaoDang", 180, "messages034", "messages035", "messages036", false));
    }

    public virtual void NowSaoDang()
    {
        // Start of the paid chain. CostNewPower calls back ShowUseMoney, which asks for the money
        // cost. Its tip confirms into returnMoneyNow or returnMoneyNowTwo, which finally calls
        // getHuntingMap.
        AllManage.AllMge.CostNewPower(yuan.YuanPhoton.CostPowerType.SaoDangPowerCost, costSaoDangPower, 0, string.Empty, this.gameObject, "ShowUseMoney");
    }

    public virtual void returnMoneyNow()
    {
        // getHuntingMap runs inside the loading wrapper, with the map level, the map, the nandu
        // and mode 1. returnMoneyNowTwo passes mode 2.
        PanelStatic.StaticBtnGameManager.RunOpenLoading(new System.Action(() => InRoom.GetInRoomInstantiate().getHuntingMap(
            int.Parse(dungcl.getMapLevel(SaoDangMapID, SaoDangNanDu)), SaoDangMapID, SaoDangNanDu, 1)));
    }

    public virtual void returnMoneyNowTwo()
    {
        PanelStatic.StaticBtnGameManager.RunOpenLoading(new System.Action(() => InRoom.GetInRoomInstantiate().getHuntingMap(
            int.Parse(dungcl.getMapLevel(SaoDangMapID, SaoDangNanDu)), SaoDangMapID, SaoDangNanDu, 2)));
    }

    public virtual void returnNowSaoDang()
    {
        // Does the same setup as SaoDangStart, but uses YieldStartSetAttr and does not charge.
        AllManage.dungclStatic.mtwMapID = SaoDangMapID;
        DungeonControl.NowMapLevel = SaoDangNanDu;
        AllManage.dungclStatic.yt = new yuan.YuanMemoryDB.YuanTable("MapLevel", "id");
        StartCoroutine(AllManage.dungclStatic.YieldStartSetAttr());
    }



    public virtual void ClearDungeon()
    {
        // Closes the SaoDang panel, finishes the dungeon cards, then shows the same tip as an
        // exhausted count.
        AllManage.SaoDangDJstatic.parentTanKuang.SetActiveRecursively(false);
        AllManage.dungclStatic.DoneCard();
        AllManage.tsStatic.Show("tips074");
    }

    public virtual void GiveUpSaoDang()
    {
        AllManage.SaoDangDJstatic.parentTanKuang.SetActiveRecursively(false);
        AllManage.tsStatic.Show("tips075");
    }

    public virtual void OtherNowSao()
    {
        // With ConsumerTip 1, the cost for the current dungeon level is shown first. Otherwise the
        // purchase goes straight to buyNowSao.
        if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
            AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.RmSaoDangCost, DungeonControl.level, 0, string.Empty, this.gameObject, "buyNowSaoTips");
        else
            buyNowSao();
    }

    public virtual void buyNowSaoTips(object[] objs)
    {
        // Shows the third reply element between the info305 and info306 strings. Confirming calls
        // buyNowSao.
        AllManage.qrStatic.ShowBuyQueRen1(this.gameObject, "buyNowSao", string.Empty, AllManage.AllMge.Loc.Get("info305") + string.Empty + objs[2] + AllManage.AllMge.Loc.Get("info306") + string.Empty);
    }

    public virtual void buyNowSao()
    {
        if (ps == null)
        {
            if (PlayerStatus.MainCharacter)
                ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        }
        // Charges at DungeonControl.level. On success realbuyNowSao runs.
        AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.RmSaoDangCost, DungeonControl.level, 0, string.Empty, this.gameObject, "realbuyNowSao");
    }

    public virtual void realbuyNowSao()
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.CacheCancelAttackStone, (40).ToString());
        // Adds one to the SaoDang panel's times and then starts the Power chain again.
        AllManage.SaoDangDJstatic.times = AllManage.SaoDangDJstatic.times + 1;
        NowSaoDang();
    }

    public virtual void GoMapRightTeam()
    {
        //跳转正常---------
        if (nowTSI != null)
        {
            // Any exception thrown while starting GoLevel is swallowed.
            try
            {
                StartCoroutine(nowTSI.GoLevel());
            }
            catch (System.Exception)
            {
            }
        }
    }


    public virtual void GoMapTeamRetrun()
    {

        // With no team-head state pending, the view switches back to the info panel. Otherwise
        // TeamHeadYesOK runs.
        if (UIControl.TeamHeadYesOKmapid == string.Empty && !UIControl.boolTeamHeadYes)
        {
            int highWei = 0;
            Vector3 rightPos = transRightInfo.localPosition;
            rightPos.y = highWei;
            transRightInfo.localPosition = rightPos;
            highWei = 1000;
            rightPos = transRightTeam.localPosition;
            rightPos.y = highWei;
            transRightTeam.localPosition = rightPos;
            transRightTeam.gameObject.SetActiveRecursively(false);
            transRightInfo.gameObject.SetActiveRecursively(true);
        }
        else
        {
            StartCoroutine(AllManage.UICLStatic.TeamHeadYesOK());
        }
    }

    public virtual void MapRightObjInit()
    {
        // Clears the left list too, then destroys every right button before replacing the array.
        MapYouObjInit();
        for (int i = 0; i < MapRightObj.length; i++)
        {
            Object.Destroy((Object)MapRightObj[i]);
        }
        MapRightObj = new UnityScript.Lang.Array(0);
    }

    public virtual void ShowDoneTaskName(string str)
    {
        // Plays the completion effect and shows the name between messages152 and messages153, both
        // as a toast and in chat.
        particDoneTask.Emit();
        AllManage.tsStatic.Show1("[ffff00] " + AllManage.AllMge.Loc.Get("messages152") + str + AllManage.AllMge.Loc.Get("messages153"));
        AllManage.tsStatic.LiaoTian(AllManage.AllMge.Loc.Get("messages152") + str + AllManage.AllMge.Loc.Get("messages153"), Color.yellow);
    }

    public virtual void ShowGetTaskName(string str)
    {
        // Uses messages154 as the closing text instead of messages153.
        AllManage.tsStatic.Show1("[ffff00] " + AllManage.AllMge.Loc.Get("messages152") + str + AllManage.AllMge.Loc.Get("messages154"));
        AllManage.tsStatic.LiaoTian(AllManage.AllMge.Loc.Get("messages152") + str + AllManage.AllMge.Loc.Get("messages154"), Color.yellow);
    }

    public virtual void ShowGetItemName(string str)
    {
        AllManage.tsStatic.LiaoTian(AllManage.AllMge.Loc.Get("info278") + str, Color.yellow);
    }

    public virtual void InTaskInfoStep1()
    {
        // Works like InTaskInfoStep and sends "StepOne". After a server-side accept it enables NPC
        // task buttons. It skips FindNpcOtherTask for jiaocheng, and it catches errors in the
        // stepping branch.
        if (Step >= OneTask.dialog.Length - 1 && OneTask.jindu == 0 && !isItemNPC)
        {
            if (!MainPS.CanAddTask())
                AllManage.tsStatic.Show("tips072");
            else
            {
                if (!stepIsServer)
                {
                    stepValue = "StepOne";
                    MainPS.AddNewTask(OneTask, 0);
                }
                else
                {
                    if (stepIsServer)
                    {
                        StartCoroutine(MainPS.returnAddNewTask(serverNowTaskID));
                        if (serverNowTaskID != OneTask.id)
                            return;
                    }
                    //判断connIndex、conn为0，1、否则just close the panel
                    UICL.TaskKuangBack();
                    OneTask.jindu = 1;
                    if (OneTask.npc == null)
                        OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                    OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);
                    UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    if (OneTask.taskType == MainTaskType.jiaocheng)
                    {
                        StartCoroutine(UICL.lookCanShowRealButtonAsID(OneTask.id));
                        StartCoroutine(TaskJiaoChengC.SelectJiaoChengAsID(int.Parse(OneTask.doneType)));
                    }
                    else if (OneTask.taskType == MainTaskType.duihua)
                    {
                        GameValue gv = new GameValue();
                        gv.task = OneTask;
                        gv.mtw = this;
                        gv.npcid = GetItemIDAsLevel(OneTask.doneType.Substring(0, 4));
                        OneTask.npc = AllManage.npcclStatic.SetNPCTask(gv);
                        //判断是否可以关闭
                        AllManage.npcclStatic.NPCGuanBi(OneTask.mainNPC.id);
                    }

                    // Only non-tutorial tasks search for another NPC task here.
                    if (OneTask.taskType != MainTaskType.jiaocheng)
                        StartCoroutine(UICL.FindNpcOtherTask());

                    // These two calls run after every server-side accept in this walker.
                    UICL.canOpenNPCTaskGO = true;
                    UICL.OneNPCTalkNoClick();
                }
            }
        }
        else if (OneTask.dialog2 != null && Step >= OneTask.dialog2.Length - 1 && OneTask.jindu == 1 && isItemNPC)
        {
            if (UICL.NowNPCID == GetItemIDAsLevel(OneTask.doneType.Substring(0, 4)))
            {
                if (!stepIsServer)
                {
                    stepValue = "StepOne";
                    MainPS.TaskDone(OneTask);
                }
                else
                {
                    if (stepIsServer)
                    {
                        StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                        if (serverNowTaskID != OneTask.id)
                            return;
                    }
                    // Raising jindu 1 by 2 gives 3, because the item NPC completes the task.
                    OneTask.jindu += 2;
                    //jindu=3
                    Step = 0;
                    isItemNPC = false;
                    if (OneTask.npc == null)
                        OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                    OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);
                    //						判断connIndex、conn为0，1、否则just close the panel
                    UICL.TaskKuangBack();
                    UICL.ShowTaskInfoList(MainPS.player, OneTask);
                    StartCoroutine(UICL.FindNpcOtherTask());
                    // Task "4" also triggers BeginnerGuideClickTalkBtn, whose body here is empty.
                    if (OneTask.id == "4")//新手引导WAA
                        BeginnerGuideClickTalkBtn();
                }
            }
            else
            {
                // At any other NPC the panel simply closes, and isGUanBi is not consulted.
                UICL.TaskKuangBack();
                StartCoroutine(UICL.FindNpcOtherTask());
            }
        }
        else
        {
            // Any exception in stepping, such as a dialog index out of range, falls to the catch
            // below. There the local pass asks for the task to be added whatever its jindu.
            try
            {
                switch (OneTask.jindu)
                {
                    case 0:
                        if (Step == OneTask.dialog.Length - 2)
                        {
                            // For task "4" on the second-to-last line, the guide points at
                            // guidPanelPos1. Clicking it calls InTaskInfoStep1 again, which
                            // reaches the accept branch.
                            if (OneTask.id == "4")//首次提示-引导WAA
                            {
                                if (null == beginnersGuide)
                                    CreateBeginnerGuid();
                                BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", OneTask.taskName, ",点击接受按钮"));
                                BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.CenterOk3, guidPanelPos1, StaticLoc.Loc.Get("info832"), gameObject, "InTaskInfoStep1", yuan.YuanPhoton.GameScheduleType.getFirstTask);
                            }
                            StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[Step], OneTask, true, 1));
                        }
                        else
                        {
                            StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog[Step], OneTask, false, 0));
                        }
                        Step++;
                        if (Step >= OneTask.dialog.Length - 1 && !isItemNPC)
                            UICL.ShowFindWay(OneTask);

                        break;
                    case 1:
                        if (!isItemNPC)
                        {
                            UICL.TaskKuangBack();
                            StartCoroutine(UICL.FindNpcOtherTask());
                        }
                        else
                        {
                            if (Step == OneTask.dialog2.Length - 2)
                            {
                                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 2));
                            }
                            else
                            {
                                StartCoroutine(UICL.TaskInfoKuangOn(OneTask.dialog2[Step], OneTask, false, 0));
                            }
                            Step++;
                        }
                        break;
                    case 2:
                        if (OneTask.taskType == MainTaskType.wupin)
                        {
                            // stepIsServer skips the item check, so items are taken only in the
                            // local pass.
                            if (stepIsServer || GetAndUseTaskItem(OneTask.doneItem.Substring(0, 4), OneTask.doneNum, OneTask.id))
                            {
                                if (!stepIsServer)
                                {
                                    stepValue = "StepOne";
                                    MainPS.TaskDone(OneTask);
                                    return;
                                }
                                else
                                {
                                    if (stepIsServer)
                                    {
                                        StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                                        if (serverNowTaskID != OneTask.id)
                                            return;
                                    }
                                    OneTask.jindu += 1;
                                    Step = 0;
                                    isItemNPC = false;
                                    if (OneTask.npc == null)
                                        OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                                    OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);

                                    UICL.TaskKuangBack();
                                    StartCoroutine(UICL.FindNpcOtherTask());
                                }

                            }
                        }
                        else
                        {
                            if (!stepIsServer)
                            {
                                stepValue = "StepOne";
                                MainPS.TaskDone(OneTask);
                                return;
                            }
                            else
                            {
                                if (stepIsServer)
                                {
                                    StartCoroutine(MainPS.returnTaskComplet(serverNowTaskID));
                                    if (serverNowTaskID != OneTask.id)
                                        return;
                                }
                                OneTask.jindu += 1;
                                Step = 0;
                                isItemNPC = false;
                                if (OneTask.npc == null)
                                    OneTask.npc = AllManage.npcclStatic.GetNPCAsID(OneTask.mainNPC.id).gameObject;
                                OneTask.npc.SendMessage("SendJindu", OneTask, SendMessageOptions.DontRequireReceiver);

                                UICL.TaskKuangBack();
                                StartCoroutine(UICL.FindNpcOtherTask());
                            }
                        }

                        UICL.ShowTaskInfoList(MainPS.player, OneTask);

                        break;

                }
            }
            catch (System.Exception)
            {
                // Both passes of the fallback show show0. Only the local pass also requests
                // AddNewTask.
                if (!stepIsServer)
                {
                    stepValue = "StepOne";
                    MainPS.AddNewTask(OneTask, 0);
                    StartCoroutine(AllManage.UIALLPCStatic.show0());
                }
                else
                {
                    StartCoroutine(AllManage.UIALLPCStatic.show0());
                }
            }
        }
    }

    //首次提示-引导WAA
    public virtual void BeginnerGuideClickTalkBtn()
    {
    }

    public virtual void SetObj(AwakeSet AS)
    {
        // Replaces the right-panel references with those of the AwakeSet, including MapRightObj,
        // so the button list becomes that object's array. These fields must be set before
        // OpenChuanSongMen or SelectMapRigthAsID run.
        MapYouParent = AS.MapYouParent;
        UiGidYou = AS.UiGidYou;
        MapRightObj = AS.MapRightObj;
        MapRightParent = AS.MapRightParent;
        UiGid = AS.UiGid;
        ChuansongRightBan = AS.ChuansongRightBan;
        wuneirong = AS.wuneirong;
        SpriteFlag = AS.SpriteFlag;
        LabelFlag = AS.LabelFlag;
        transRightInfo = AS.transRightInfo;
        transRightTeam = AS.transRightTeam;
        LabelInfo = AS.LabelInfo;
        nowRightSprite = AS.nowRightSprite;
        BUttonZuDui = AS.BUttonZuDui;
        ButtonSaoDang = AS.ButtonSaoDang;
        SaoDangSprite = AS.SaoDangSprite;

        MapYouItems = AS.MapYouItems;
        LabelTemTeamReturn = AS.LabelTemTeamReturn;
        LabelTemTeamGO = AS.LabelTemTeamGO;
    }

    public virtual IEnumerator show0()
    {
        // Waits three frames, closes the portal bar, destroys the right buttons, then calls the
        // shared show0.
        yield return null;
        yield return null;
        yield return null;
        if (nowMen.barOpen)
            nowMen.barOpen = false;
        MapRightObjInit();
        StartCoroutine(AllManage.UIALLPCStatic.show0());
        yield break;
    }

    /// <summary>
    /// pa is filled lazily with the scene's PanelActivity. HDtsk holds the last activity task
    /// looked up by SetHuoDongTask.
    /// </summary>
    public PanelActivity pa;
    public MainTask HDtsk;
    public virtual void SetHuoDongTask()
    {
        int i = 0;
        MainTask tsk = null;
        string str;
        string[] strs;
        string[] strs1;
        if (!pa)
            pa = (PanelActivity)FindObjectOfType(typeof(PanelActivity));
        // Nothing happens while the activity's enter button is disabled.
        if (!pa.btnEnter.Disable)
        {
            // Accept: unlike the dialogue path, jindu is set to 1 locally and copied into myTask
            // before AddNewTask is sent.
            if (pa.taskFunType == TaskFunType.Accept)
            {
                if (!MainPS.CanAddTask())
                    AllManage.tsStatic.Show("tips072");
                else
                {
                    HDtsk = GetTaskAsId(pa.yrSelect["ActivityTaskID"].YuanColumnText);
                    if (HDtsk != null)
                    {
                        tsk = HDtsk;
                        // The main NPC is looked up three times. It also becomes UICL.nowNPC.
                        if (AllManage.npcclStatic.GetNPCAsID(tsk.mainNPC.id))
                        {
                            tsk.npc = AllManage.npcclStatic.GetNPCAsID(tsk.mainNPC.id).gameObject;
                            UICL.nowNPC = AllManage.npcclStatic.GetNPCAsID(tsk.mainNPC.id);
                        }
                        tsk.jindu = 1;
                        for (i = 0; i < myTask.Length; i++)
                        {
                            if (myTask[i].id == tsk.id)
                                myTask[i].jindu = tsk.jindu;
                        }

                        // Sent once, with 0 as the second argument, just as the dialogue walkers
                        // send it.
                        MainPS.AddNewTask(tsk, 0);
                        //已接该NPC头顶任务

                        if (tsk.npc == null)
                        {
                            npcAI t = AllManage.npcclStatic.GetNPCAsID(tsk.mainNPC.id);
                            if (t)
                                tsk.npc = t.gameObject;
                        }
                        // Tells the main NPC the new jindu, when an NPC was found.
                        if (tsk.npc)
                            tsk.npc.SendMessage("SendJindu", tsk, SendMessageOptions.DontRequireReceiver);

                        UICL.ShowTaskInfoList(MainPS.player, tsk);
                        //植入教程类型判断
                        if (tsk.taskType == MainTaskType.jiaocheng)
                        {
                            StartCoroutine(UICL.lookCanShowRealButtonAsID(tsk.id));
                            StartCoroutine(TaskJiaoChengC.SelectJiaoChengAsID(int.Parse(tsk.doneType)));
                        }
                        //植入谈话类型判断
                        else if (tsk.taskType == MainTaskType.duihua)
                        {
                            GameValue gv = new GameValue();
                            gv.task = tsk;
                            gv.mtw = this;
                            gv.npcid = GetItemIDAsLevel(tsk.doneType.Substring(0, 4));
                            if (tsk.npc)
                                tsk.npc = AllManage.npcclStatic.SetNPCTask(gv);
                            //判断是否可以关闭
                            AllManage.npcclStatic.NPCGuanBi(tsk.mainNPC.id);
                        }
                        else if (tsk.taskType == MainTaskType.PVPKiller || tsk.taskType == MainTaskType.PVPWin)
                        {
                            //加入战场
                            InRoom.GetInRoomInstantiate().ActivityPVPAdd(tsk.doneType.Substring(4, 3));
                            PVPControl.PVPTaskNanDu = AllManage.mtwStatic.GetTaskLevel(tsk.doneType);
                            AllManage.tsStatic.ShowBlue("tips101");
                        }
                        // Activities of type "2" skip automatic navigation.
                        if (pa.yrSelect["Type"].YuanColumnText != "2")
                        {
                            //直接导航
                            MainPS.setNowTask(tsk);
                            MainPS.GoWayNow();
                        }

                        StartCoroutine(AllManage.UIALLPCStatic.show0());
                    }
                    // The entry "id,1;" is appended after the panel update, and this happens
                    // whether or not GetTaskAsId found the task.
                    pa.SetTaskFun();
                    InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText += pa.yrSelect["ActivityTaskID"].YuanColumnText + ",1;";

                }
            }
            else if (pa.taskFunType == TaskFunType.Finish)
            {
                // Finish: TaskDone is sent first. Then, depending on PlayerGet, the entry is
                // rewritten: "1" removes it, and "0" turns it into "id,3". For example, "12,1;"
                // becomes "12,3;".
                HDtsk = GetTaskAsId(pa.yrSelect["ActivityTaskID"].YuanColumnText);
                tsk = HDtsk;
                MainPS.TaskDone(tsk);
                pa.SetItem();
                str = InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText;
                strs = str.Split(FStr.ToCharArray());
                for (i = 0; i < strs.Length; i++)
                {
                    if (strs[i].Length > 1)
                    {
                        strs1 = strs[i].Split(DStr.ToCharArray());
                        if (strs1[0] == pa.yrSelect["ActivityTaskID"].YuanColumnText)
                        {
                            if (pa.yrSelect["PlayerGet"].YuanColumnText == "1")
                                strs[i] = string.Empty;
                            else if (pa.yrSelect["PlayerGet"].YuanColumnText == "0")
                                strs[i] = strs1[0] + ",3";
                        }
                    }
                }
                str = string.Empty;
                for (i = 0; i < strs.Length; i++)
                {
                    if (strs[i] != string.Empty)
                        str = str + strs[i] + ";";
                }
                InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText = str;

                pa.SetTaskFun();

            }
            else if (pa.taskFunType == TaskFunType.Doing)
            {
                // Doing: routes to the running copy of the task, or rejoins PVP for type "2". Any
                // exception, such as a null HDtsk, is swallowed.
                HDtsk = GetTaskAsId(pa.yrSelect["ActivityTaskID"].YuanColumnText);

                try
                {
                    for (i = 0; i < MainPS.player.nowTask.Length; i++)
                    {
                        if (MainPS.player.nowTask[i] != null)
                        {
                            if (HDtsk.id == MainPS.player.nowTask[i].task.id)
                            {
                                if (pa.yrSelect["Type"].YuanColumnText != "2")
                                {
                                    MainPS.setNowTask(MainPS.player.nowTask[i].task);
                                    MainPS.GoWayNow();
                                }
                                else
                                {
                                    InRoom.GetInRoomInstantiate().ActivityPVPAdd(HDtsk.doneType.Substring(4, 3));
                                    PVPControl.PVPTaskNanDu = AllManage.mtwStatic.GetTaskLevel(HDtsk.doneType);
                                    AllManage.tsStatic.ShowBlue("tips101");
                                }
                                StartCoroutine(AllManage.UIALLPCStatic.show0());
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
    }

    public virtual int GetTaskLevel(string str)
    {
        // Returns 5 only when doneType character 13 is the digit 5. Any other digit gives 1, as
        // does a doneType too short for index 13 or a non-digit there. For example, a 13-character
        // doneType gives 1.
        try
        {
            int i = 0;
            i = int.Parse(str.Substring(13, 1));
            if (i == 5)
                return 5;
            return 1;
        }
        catch (System.Exception)
        {
            return 1;
        }
    }

    public virtual void BtnTaskTempTeamAdd()
    {
        // When no team-head, team or team-member map state is pending, the add panel opens.
        // Otherwise the player leaves: a team head removes the team, and any other player removes
        // only themselves.
        if (UIControl.TeamHeadYesOKmapid == string.Empty && !UIControl.boolTeamHeadYes && (UIControl.tempTeamPlayerGoMapID == string.Empty))
        {
            PanelStatic.StaticBtnGameManager.BtnTaskTempTeamAdd();
        }
        else
        {
            if (UIControl.boolTeamHeadYes)
                InRoom.GetInRoomInstantiate().RemoveTempTeam();
            else
                InRoom.GetInRoomInstantiate().TempTeamPlayerRemove();
            // The team panel (show40) goes back to its create layer, once it has been made.
            if (AllManage.creatFriendTeam)
                AllManage.creatFriendTeam.ShowTeamLayer(true);
        }
    }

    public virtual void AddActivitiesTask(string taskid)
    {
        // Starts returnAddNewTask for serverNowTaskID, so that field must already hold the
        // activity's task id when this is called.
        StartCoroutine(MainPS.returnAddNewTask(serverNowTaskID));
    }
}
