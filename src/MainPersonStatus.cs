/*
 * Keeps the local player's task state in step with row 0 of InventoryControl.yt and drives travel
 * to task locations. PrivateStatusInit reads the Task, CompletTask, GetPlace and EveryDayActivity
 * strings, and SetPlayer parses them into a fresh MainPlayerStatus with ten task slots. The
 * Update* methods write changed state back into the same row. Accept, give-up, progress and
 * complete requests go through InRoom, and the matching return* coroutines rebuild everything by
 * rerunning PrivateStatusInit. GoWay, GoWayNow and YesDaoHang work out a destination map code from
 * the active task, prompt the player, and hand off to a Photon room leave and a level load.
 */
using UnityEngine;
using System.Collections;
using System;
using yuan.YuanPhoton;

[Serializable]
public class MainPersonStatus : XmlControl
{
    /// <summary>
    /// Rebuilt from scratch on every PrivateStatusInit run, so references to it or its slots become
    /// stale after each rebuild.
    /// </summary>
    public MainPlayerStatus player;

    public MainTaskWork MainTW;

    public InventoryControl invControl;

    public ThirdPersonController playerC;

    public PlayerStatus playerS;

    /// <summary>
    /// Receives the same object as player at the end of PrivateStatusInit.
    /// </summary>
    public MainPlayerStatus pppp;

    /// <summary>
    /// Receives the same reference as MainTW in Start.
    /// </summary>
    public MainTaskWork mmmm;

    private PlayerStatus ps;

    /// <summary>
    /// Serialized held tasks: entries end with ';' and hold "id,jindu,doneNum", e.g. "A,1,3;" is
    /// task A at jindu 1 with 3 counted.
    /// </summary>
    public string DBTaskStr;

    /// <summary>
    /// Serialized completed task ids, each followed by ';'.
    /// </summary>
    public string DBCompletTask;

    /// <summary>
    /// Serialized visited maps: each entry is a three-character map code followed by one digit of
    /// nandu, then ';'.
    /// </summary>
    public string DBGetPlace;

    /// <summary>
    /// Serialized daily activity ids, each followed by ';'; StrEveryDayActivity is its split form.
    /// </summary>
    public string DBEveryDayActivity;

    public string[] StrEveryDayActivity;

    /// <summary>
    /// Separator between entries in every serialized column.
    /// </summary>
    private string FStr = ";";

    /// <summary>
    /// Separator between the fields of one Task entry.
    /// </summary>
    private string DStr = ",";

    /// <summary>
    /// Task id set by returnAddNewTask. While it is non-empty, the next PrivateStatusInit skips
    /// resuming navigation and then clears it together with FindWayGoOn.
    /// </summary>
    private string goWayAddTask = string.Empty;

    private MainTask useTask;

    /// <summary>
    /// Static, so the resume-navigation request outlives this component; PrivateStatusInit consumes
    /// it in the main city.
    /// </summary>
    [NonSerialized]
    public static bool FindWayGoOn;

    /// <summary>
    /// Id of the task navigation targets, set by setNowTask and matched against slot ids in
    /// PrivateStatusInit, GoWay, GoWayNow and YesDaoHang.
    /// </summary>
    [NonSerialized]
    public static string FindWayID;

    /// <summary>
    /// Three-character map code computed by the navigation methods; it is compared against the
    /// loaded level name and prefixed with "Map" for loading.
    /// </summary>
    private string UseDaoHangMap;

    /// <summary>
    /// Inventory entry chosen in YesDaoHangTipsPower and used later by UseDaoju.
    /// </summary>
    public string StrID;

    /// <summary>
    /// Portal registered through SetNowPortal; NoDaoHang only acts when it is set and its flag is
    /// true.
    /// </summary>
    private TriggerLoadLevel nowTriggerLL;

    /// <summary>
    /// Ids of pending completion requests. TaskDone grows it by one, and returnTaskComplet blanks
    /// matching entries instead of removing them.
    /// </summary>
    public string[] requestComplet = { };

    /// <summary>
    /// Ids of pending accept requests, handled the same way as requestComplet by AddNewTask and
    /// returnAddNewTask.
    /// </summary>
    public string[] requestNewTask = { };

    /// <summary>
    /// Ids whose completed-progress tip has already been shown, so returnTaskAddNumsAsID shows that
    /// tip once per id.
    /// </summary>
    private UnityScript.Lang.Array tipsComplete = new UnityScript.Lang.Array();

    private InventoryItem invReward;

    public int Rtime;

    private int it;

    private string itemid2;

    private npcAI nowTaskMainNpc;

    public bool openNPCGo;

    public string openNpcID = string.Empty;

    private int openNPCint;

    /// <summary>
    /// Task chosen by setNowTask; GoWay, GoWayNow and GoWay1 do nothing while it is null.
    /// </summary>
    public MainTask nowTaskGo;
    /// <summary>
    /// Whether this agent is enabled decides between the direct navigation path and the delayed
    /// portal path in GoWay, GoWay1, LookisGoOn and returnLevel.
    /// </summary>
    public UnityEngine.NavMeshAgent navMA;

    public override IEnumerator Start()
    {
        // Only the locally owned player wires itself into the shared managers; remote copies stop
        // here.
        if (!PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
        {
            yield break;
        }
        invControl = AllManage.InvclStatic;
        MainTW = AllManage.mtwStatic;
        // Back-reference so the shared task worker can call into this player's state.
        MainTW.MainPS = this;
        mmmm = MainTW;
        ps = (PlayerStatus)GetComponent(typeof(PlayerStatus));
        // Uses the shared PlayerStatus reference fetched on the line above.
        MainTW.ps = ps;
        // TaskCreateRobot runs only after the task state has been built, because the coroutine is
        // awaited first.
        yield return StartCoroutine(PrivateStatusInit());
        MainTW.TaskCreateRobot();
    }

    /// <summary>
    /// Re-splits DBEveryDayActivity on every call. It returns true when id is absent, meaning the
    /// activity can still be recorded, and false when it is already listed.
    /// </summary>
    public virtual bool EveryDayActivityIsGet(string id)
    {
        StrEveryDayActivity = DBEveryDayActivity.Split(FStr.ToCharArray());
        int i = 0;
        while (i < StrEveryDayActivity.Length)
        {
            if (StrEveryDayActivity[i] == id)
            {
                return false;
            }
            i++;
        }
        return true;
    }

    /// <summary>
    /// The waits before and after the load give other components a few frames to start, e.g. the
    /// data row and the UI task list. Callers that yield on this coroutine resume only after
    /// navigation has been resumed or cleared.
    /// </summary>
    public virtual IEnumerator PrivateStatusInit()
    {
        yield return null;
        yield return null;
        yield return null;
        // A new status object replaces the old one, so previously added slots and maps are dropped
        // and rebuilt from the row.
        player = new MainPlayerStatus();
        player.nowTask = new PrivateTask[10];
        DBTaskStr = (string)InventoryControl.yt.Rows[0]["Task"].YuanColumnText;
        DBCompletTask = (string)InventoryControl.yt.Rows[0]["CompletTask"].YuanColumnText;
        DBGetPlace = (string)InventoryControl.yt.Rows[0]["GetPlace"].YuanColumnText;
        DBEveryDayActivity = (string)InventoryControl.yt.Rows[0]["EveryDayActivity"].YuanColumnText;
        StrEveryDayActivity = DBEveryDayActivity.Split(FStr.ToCharArray());
        SetPlayer(DBTaskStr, DBCompletTask, DBGetPlace);
        // Missing or non-numeric columns fall back to level 1 and pro 0 through GetBDInfoInt.
        player.level = GetBDInfoInt("PlayerLevel", 1);
        player.pro = GetBDInfoInt("ProID", 0);
        MainTW.TaskObjectMakerInit(player);
        MainTW.UICLShowTaskInfo();
        pppp = player;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        // Resumes pending navigation only in the main city. The flag is cleared before FindWay so
        // it fires once, and any pending goWayAddTask suppresses it.
        if (FindWayGoOn && UIControl.mapType == MapType.zhucheng)
        {
            for (int i = 0; i < player.nowTask.Length; i++)
            {
                if (player.nowTask[i] != null && goWayAddTask == string.Empty)
                {
                    if (FindWayID == player.nowTask[i].id)
                    {
                        FindWayGoOn = false;
                        MainTW.FindWay(player.nowTask[i]);
                    }
                }
            }
        }
        // A goWayAddTask set by returnAddNewTask blocks the resume above and is consumed here, so
        // navigation started there is not repeated.
        if (goWayAddTask != string.Empty)
        {
            FindWayGoOn = false;
            goWayAddTask = string.Empty;
        }
    }

    /// <summary>
    /// Matches on the slot's task.id rather than the slot id, and returns null when no slot holds
    /// it.
    /// </summary>
    public virtual PrivateTask GetPrivateTask(string id)
    {
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null && player.nowTask[i].task.id == id)
            {
                return player.nowTask[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Any failure, such as a missing column, a null value or non-numeric text, returns the
    /// fallback it. The parameter hides the field of the same name.
    /// </summary>
    public virtual int GetBDInfoInt(string bd, int it)
    {
        int gold = 0;
        try
        {
            gold = int.Parse((string)InventoryControl.yt.Rows[0][bd].YuanColumnText);
            return gold;
        }
        catch (Exception)
        {
            return it;
        }
    }

    /// <summary>
    /// Parses the three serialized columns into player. Call it only on a fresh player, because
    /// SetAnyTask fills the first empty slots and would otherwise add to existing ones.
    /// </summary>
    public virtual void SetPlayer(string taskID, string CompletTask, string GetPlace)
    {
        int i = 0;
        string[] arr = null;
        // Empty entries, such as the one after the trailing ';', leave null elements in
        // doneTaskID, and LookTaskIsDone simply skips past them.
        arr = CompletTask.Split(FStr.ToCharArray());
        player.doneTaskID = new string[arr.Length];
        i = 0;
        while (i < arr.Length)
        {
            if (arr[i] != string.Empty)
            {
                player.doneTaskID[i] = arr[i];
            }
            i++;
        }
        arr = GetPlace.Split(FStr.ToCharArray());
        // Sized one less than the split result because a correctly written string ends with ';'.
        // For "1012;1033;" the split gives three parts, so the array gets two slots.
        player.doneTaskMap = new TaskMap[arr.Length - 1];
        i = 0;
        while (i < arr.Length)
        {
            // Entries of four characters or more give a map code of three characters and a nandu
            // of one digit, e.g. "1012" gives map "101" and nandu 2. Only single-digit nandu
            // values survive the write and read cycle.
            if (arr[i] != string.Empty && arr[i].Length > 3)
            {
                player.doneTaskMap[i] = new TaskMap();
                player.doneTaskMap[i].mapID = arr[i].Substring(0, 3);
                player.doneTaskMap[i].nandu = int.Parse(arr[i].Substring(3, 1));
            }
            i++;
        }
        MainTask task;
        arr = taskID.Split(FStr.ToCharArray());
        i = 0;
        while (i < arr.Length)
        {
            if (arr[i] != string.Empty)
            {
                // Each task entry must contain at least three comma fields, or the index or parse
                // below throws.
                string[] ii = arr[i].Split(DStr.ToCharArray());
                task = GetTaskAsId(ii[0]);
                if (task != null)
                {
                    // jindu is set on the shared MainTask before SetAnyTask, because SetAnyTask
                    // copies task.jindu into the new slot.
                    task.jindu = int.Parse(ii[1]);
                    SetAnyTask(task, int.Parse(ii[2]));
                    MainTW.UICL.ShowTaskInfoList(player, task);
                }
            }
            i++;
        }
    }

    /// <summary>
    /// Re-reads the Task column rather than using the parsed slots. It returns false when an
    /// entry's id equals nowID, so true means the task is not currently held.
    /// </summary>
    public virtual bool LookTaskIsGet(string nowID)
    {
        DBTaskStr = (string)InventoryControl.yt.Rows[0]["Task"].YuanColumnText;
        string[] arr = null;
        arr = DBTaskStr.Split(FStr.ToCharArray());
        int i = 0;
        while (i < arr.Length)
        {
            if (arr[i] != string.Empty)
            {
                string[] b = null;
                b = arr[i].Split(DStr.ToCharArray());
                if (b.Length > 0 && (string)b[0] == nowID)
                {
                    return false;
                }
            }
            i++;
        }
        return true;
    }

    public virtual void CreateTaskObject(ProducedObject prd)
    {
        // Only the owner's copy with a photonView creates task objects.
        if (!photonView || !PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
        {
            return;
        }
        if (MainTW == null || prd == null)
        {
            return;
        }
        MainTW.CreateTaskObjectManager(prd.task, prd);
    }

    /// <summary>
    /// Sends the accept request only when the task is not in the completed list. The id is recorded
    /// in requestNewTask whatever the outcome. doneNum is not used.
    /// </summary>
    public virtual void AddNewTask(MainTask task, int doneNum)
    {
        MainTask task_ = task;
        if (LookTaskIsDone(task_.id))
        {
            // The request runs inside the loading overlay callback, using a captured copy of the
            // task.
            PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
            {
                InRoom.GetInRoomInstantiate().TaskAcceptedAsID(task_.id);
            });
            string[] tela = null;
            tela = requestNewTask;
            // Grows the array by one and copies the old entries, e.g. length 2 becomes 3 with the
            // new id in the last slot.
            requestNewTask = new string[requestNewTask.Length + 1];
            for (int i = 0; i < requestNewTask.Length - 1; i++)
            {
                requestNewTask[i] = tela[i];
            }
            requestNewTask[requestNewTask.Length - 1] = task_.id;
        }
    }

    /// <summary>
    /// Clears the pending id, rebuilds state, and then navigates to the accepted task unless an NPC
    /// conversation is open. The talk flag is reset afterward either way.
    /// </summary>
    public virtual IEnumerator returnAddNewTask(string taskid)
    {
        if (InventoryControl.priyt != null && requestNewTask != null)
        {
            for (int i = 0; i < requestNewTask.Length; i++)
            {
                if (requestNewTask[i] == taskid)
                {
                    // Blanked rather than removed, so the array length never shrinks.
                    requestNewTask[i] = string.Empty;
                }
            }
        }
        AllManage.UICLStatic.isWayAddTask = false;
        yield return StartCoroutine(PrivateStatusInit());
        if (!AllManage.UICLStatic.isOpenNpcTalk)
        {
            // Set after the rebuild so that the next PrivateStatusInit skips auto-resume and
            // clears it.
            goWayAddTask = taskid;
            PrivateTask ts = null;
            ts = GetPrivateTask(goWayAddTask);
            // The GetPrivateTask result is not checked for null before FindWay.
            AllManage.mtwStatic.FindWay(ts);
        }
        AllManage.UICLStatic.isOpenNpcTalk = false;
    }

    /// <summary>
    /// Places the task in the first empty of the ten slots and records its map, then writes Task
    /// (and GetPlace when a map is added). It returns false if MainTW is missing or all slots are
    /// full.
    /// </summary>
    public virtual bool SetAnyTask(MainTask task, int doneNum)
    {
        if (MainTW == null)
        {
            return false;
        }
        // Stays true when no recorded map matches the task's map, and in that case a new map entry
        // is appended below.
        bool chongfu = true;
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] == null)
            {
                player.nowTask[i] = new PrivateTask();
                player.nowTask[i].id = task.id;
                player.nowTask[i].jindu = task.jindu;
                player.nowTask[i].doneNum = doneNum;
                player.nowTask[i].task = task;
                MainTW.UICL.TinfoList.AlreadyGetTask(task.id);
                if (player.doneTaskMap == null)
                {
                    // A placeholder entry with no map code, so the loop and append below have an
                    // array to work on.
                    player.doneTaskMap = new TaskMap[1];
                    player.doneTaskMap[0] = new TaskMap();
                }
                for (int j = 0; j < player.doneTaskMap.Length; j++)
                {
                    // Characters 4–6 of doneType are the map code and character 13 is the level
                    // digit. Matching maps only raise their nandu and never lower it.
                    if (task.doneType.Length > 3 && player.doneTaskMap[j] != null && (task.doneType.Substring(4, 3) == player.doneTaskMap[j].mapID))
                    {
                        if (int.Parse(task.doneType.Substring(13, 1)) > player.doneTaskMap[j].nandu)
                        {
                            player.doneTaskMap[j].nandu = AllManage.mtwStatic.GetTaskLevel(task.doneType);
                        }
                        chongfu = false;
                    }
                }
                if (chongfu)
                {
                    TaskMap[] arr = player.doneTaskMap;
                    // Appends by copying into an array one longer, e.g. 2 maps become 3 with the
                    // new map at index 2.
                    player.doneTaskMap = new TaskMap[(arr.Length) + 1];
                    for (int tt = 0; tt < arr.Length; tt++)
                    {
                        player.doneTaskMap[tt] = arr[tt];
                    }
                    player.doneTaskMap[arr.Length] = new TaskMap();
                    if (task.doneType.Length > 3)
                    {
                        player.doneTaskMap[arr.Length].mapID = task.doneType.Substring(4, 3);
                        player.doneTaskMap[arr.Length].nandu = AllManage.mtwStatic.GetTaskLevel(task.doneType);
                        UpdateDBGetPlace();
                    }
                }
                UpdateDBTaskStr();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only sends the give-up request inside the loading overlay; local state changes when
    /// returnTaskGiveUpAsID rebuilds it.
    /// </summary>
    public virtual void FangQiTask(MainTask task)
    {
        MainTask task_ = task;
        PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
        {
            InRoom.GetInRoomInstantiate().TaskGiveUpAsID(task_.id);
        });
    }

    /// <summary>
    /// Rebuilds the task state from the data row after a give-up.
    /// </summary>
    public virtual IEnumerator returnTaskGiveUpAsID(string taskid)
    {
        if (int.Parse((string)InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) <= 10)
        {
            MainTask ts = null;
            ts = MainTW.GetTaskAsId(taskid);
        }
        yield return StartCoroutine(PrivateStatusInit());
    }

    /// <summary>
    /// Appends the id with a trailing ';' only when it is absent, so repeated calls do not
    /// duplicate it. The row is written either way when it exists.
    /// </summary>
    public virtual void UpdateEveryDayActivity(string id)
    {
        if (EveryDayActivityIsGet(id))
        {
            DBEveryDayActivity = (string)(DBEveryDayActivity + (id + ";"));
            StrEveryDayActivity = DBEveryDayActivity.Split(FStr.ToCharArray());
        }
        if (InventoryControl.yt.Rows.Count > 0)
        {
            InventoryControl.yt.Rows[0]["EveryDayActivity"].YuanColumnText = DBEveryDayActivity;
        }
    }

    /// <summary>
    /// Serializes each non-empty slot as "id,jindu,doneNum;", e.g. slot A at jindu 1 with 3 done
    /// gives "A,1,3;", which SetPlayer reads back.
    /// </summary>
    public virtual void UpdateDBTaskStr()
    {
        DBTaskStr = string.Empty;
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null)
            {
                DBTaskStr = DBTaskStr + player.nowTask[i].id + "," + player.nowTask[i].jindu.ToString() + "," + player.nowTask[i].doneNum.ToString() + ";";
            }
        }
        if (DBTaskStr != null && InventoryControl.yt.Rows.Count > 0)
        {
            InventoryControl.yt.Rows[0]["Task"].YuanColumnText = DBTaskStr;
        }
    }

    /// <summary>
    /// Writes each recorded map as its code followed by nandu and ';', e.g. "101" at nandu 2 gives
    /// "1012;". Entries without a map code, such as the SetAnyTask placeholder, are skipped.
    /// </summary>
    public virtual void UpdateDBGetPlace()
    {
        DBGetPlace = string.Empty;
        for (int i = 0; i < player.doneTaskMap.Length; i++)
        {
            if (player.doneTaskMap[i] != null && player.doneTaskMap[i].mapID != string.Empty)
            {
                DBGetPlace = DBGetPlace + player.doneTaskMap[i].mapID + player.doneTaskMap[i].nandu.ToString() + ";";
            }
        }
        if (InventoryControl.yt.Rows.Count > 0)
        {
            InventoryControl.yt.Rows[0]["GetPlace"].YuanColumnText = DBGetPlace;
        }
    }

    /// <summary>
    /// Null entries add a bare ';', and SetPlayer skips those empty parts when reading the string
    /// back.
    /// </summary>
    public virtual void UpdateDBCompletTask()
    {
        DBCompletTask = string.Empty;
        for (int i = 0; i < player.doneTaskID.Length; i++)
        {
            DBCompletTask = DBCompletTask + player.doneTaskID[i] + ";";
        }
        if (InventoryControl.yt.Rows.Count > 0)
        {
            InventoryControl.yt.Rows[0]["CompletTask"].YuanColumnText = DBCompletTask;
        }
    }

    /// <summary>
    /// Sends the progress request only; counts and tips update in returnTaskAddNumsAsID.
    /// </summary>
    public virtual void  AddNewDoneObject(MainTask task)
    {
        InRoom.GetInRoomInstantiate().TaskAddNumsAsID(task.id);
    }

    /// <summary>
    /// Rebuilds state, then shows progress text. While the slot's task jindu is not 2 it shows
    /// every time, and at jindu 2 only the first time per id.
    /// </summary>
    public virtual IEnumerator returnTaskAddNumsAsID(string taskid)
    {
        yield return StartCoroutine(PrivateStatusInit());
        // useTask is dereferenced below without a null check, so taskid must resolve to a known
        // task.
        useTask = MainTW.GetTaskAsId(taskid);
        PrivateTask ts = GetPrivateTask(taskid);
        if (ts != null)
        {
            if (ts.task.jindu != 2)
            {
                AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[ts.task.leixing] + ")" + ts.task.ComplateInfo + "  " + ts.doneNum + "/" + ts.task.doneNum);
            }
            else if (!LookTaskIsTips(taskid))
            {
                tipsComplete.Add(taskid);
                AllManage.tsStatic.Show1("(" + UIControl.taskLeixingStrs[ts.task.leixing] + ")" + ts.task.ComplateInfo + "  " + ts.doneNum + "/" + ts.task.doneNum);
            }
        }
        // When the counted amount reaches the required amount for the listed task types, a pointer
        // message is shown unless the dungeon is already finished.
        for (int j = 0; j < player.nowTask.Length; j++)
        {
            if (player.nowTask[j] != null && player.nowTask[j].id == useTask.id && player.nowTask[j].doneNum >= useTask.doneNum)
            {
                MainTaskType type = player.nowTask[j].task.taskType;
                if (type == MainTaskType.guaiwu || type == MainTaskType.daoda || type == MainTaskType.wupin || type == MainTaskType.PVPKiller || type == MainTaskType.PVPWin || type == MainTaskType.WaKuang)
                {
                    if (!AllManage.dungclStatic.DungeonIsDone)
                    {
                        AllManage.tsStatic.ShowFinger(useTask.taskName + " " + AllManage.AllMge.Loc.Get("meg0121"), Vector3.zero);
                    }
                }
            }
        }
        // Tasks of this type are completed immediately after progress, without player input.
        if (useTask.taskType == MainTaskType.jiaocheng)
        {
            AllManage.mtwStatic.stepValue = "StepTutorials";
            PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
            {
                InRoom.GetInRoomInstantiate().TaskComplete(useTask.id);
            });
        }
    }

    public virtual bool LookTaskIsTips(string taskid)
    {
        for (int i = 0; i < tipsComplete.Count; i++)
        {
            if ((tipsComplete[i] as string) == taskid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Updates the in-memory count for slots with jindu below 2, and does not write the Task
    /// column.
    /// </summary>
    public virtual void ShowShouJiTaskNum(string taskid, int num)
    {
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null && player.nowTask[i].id == taskid && player.nowTask[i].jindu < 2)
            {
                player.nowTask[i].doneNum = num;
            }
        }
    }

    /// <summary>
    /// Mirrors AddNewTask: the completion request is sent only for tasks not already completed, and
    /// the id is appended to requestComplet.
    /// </summary>
    public override void TaskDone(MainTask task)
    {
        MainTask task_ = task;
        if (LookTaskIsDone(task_.id))
        {
            PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
            {
                InRoom.GetInRoomInstantiate().TaskComplete(task_.id);
            });
            string[] tela = null;
            tela = requestComplet;
            requestComplet = new string[requestComplet.Length + 1];
            for (int i = 0; i < requestComplet.Length - 1; i++)
            {
                requestComplet[i] = tela[i];
            }
            requestComplet[requestComplet.Length - 1] = task_.id;
        }
    }

    public virtual void Update()
    {        
    }

    /// <summary>
    /// Clears the pending completion id and rebuilds state. The looked-up task is not used.
    /// </summary>
    public virtual IEnumerator returnTaskComplet(string taskid)
    {
        MainTask task = MainTW.GetTaskAsId(taskid);
        if (InventoryControl.priyt != null && requestComplet != null)
        {
            for (int i = 0; i < requestComplet.Length; i++)
            {
                if (requestComplet[i] == taskid)
                {
                    requestComplet[i] = string.Empty;
                }
            }
        }
        yield return StartCoroutine(PrivateStatusInit());
    }

    /// <summary>
    /// Starts first-time guidance only for a level-1 character with all three task strings empty,
    /// while in level "Map111".
    /// </summary>
    public virtual void FirstClickGOBtn()
    {
        if (player.level == 1 && DBTaskStr == string.Empty && DBCompletTask == string.Empty && DBGetPlace == string.Empty && Application.loadedLevelName == "Map111")
        {
            MainTW.FirstDaoHang();
        }
    }
    /// <summary>
    /// Returns true when at least one of the ten slots is free.
    /// </summary>
    public virtual bool CanAddTask()
    {
        bool i = false;
        for (int j = 0; j < player.nowTask.Length; j++)
        {
            if (player.nowTask[j] == null)
            {
                i = true;
            }
        }
        return i;
    }

    /// <summary>
    /// Returns the slot index, but also returns 0 when nothing matches, so a miss cannot be told
    /// apart from slot 0.
    /// </summary>
    public virtual int GetPlayerNowTaskAsID(string id)
    {
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null && player.nowTask[i].id == id)
            {
                return i;
            }
        }
        return 0;
    }

    public virtual int GetPlayerDoneTaskIDLength()
    {
        if (player.doneTaskID != null)
        {
            return player.doneTaskID.Length;
        }
        return 0;
    }

    /// <summary>
    /// Null is ignored, leaving the previous target and FindWayID unchanged.
    /// </summary>
    public virtual void setNowTask(MainTask task)
    {
        if (task != null)
        {
            nowTaskGo = task;
            FindWayID = nowTaskGo.id;
        }
    }

    /// <summary>
    /// Returns false when id is in the completed list, so true means the task has not been
    /// completed yet.
    /// </summary>
    public virtual bool LookTaskIsDone(string id)
    {
        string[] arrr = player.doneTaskID;
        int i = 0;
        while (i < arrr.Length)
        {
            string tkk = arrr[i];
            if (tkk == id)
            {
                return false;
            }
            i++;
        }
        return true;
    }

    /// <summary>
    /// Opposite sense to EveryDayActivityIsGet: it returns true when id is present, and it uses the
    /// cached split instead of re-splitting.
    /// </summary>
    public virtual bool LookEveryDayActivityIsDone(string id)
    {
        string[] arrr = StrEveryDayActivity;
        int i = 0;
        while (i < arrr.Length)
        {
            string tkk = arrr[i];
            if (tkk == id)
            {
                return true;
            }
            i++;
        }
        return false;
    }

    public virtual void LookisGoOn()
    {
        if (navMA.enabled)
        {
            FindWayGoOn = true;
        }
    }

    /// <summary>
    /// Like GoWay, but it does not check the bag, it treats a short doneType by using the NPC map,
    /// and it only prompts without opening a portal path.
    /// </summary>
    public virtual void GoWayNow()
    {
        if (nowTaskGo != null && PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
        {
            FindWayGoOn = true;
            AllManage.timeDJStatic = AllManage.timeDJStatic;
            for (int tt = 0; tt < player.nowTask.Length; tt++)
            {
                if (player.nowTask[tt] != null)
                {
                    if (FindWayID == player.nowTask[tt].id)
                    {
                        if (player.nowTask[tt].jindu == 1)
                        {
                            if (player.nowTask[tt].task.doneType.Length > 2)
                            {
                                // A level of 5 keeps the first two characters of the map code and
                                // sets the third to '1', e.g. code "102" becomes "101".
                                if (AllManage.mtwStatic.GetTaskLevel(player.nowTask[tt].task.doneType) == 5)
                                {
                                    UseDaoHangMap = player.nowTask[tt].task.doneType.Substring(4, 2) + "1";
                                }
                                else
                                {
                                    UseDaoHangMap = player.nowTask[tt].task.doneType.Substring(4, 3);
                                }
                                // Level names are expected to look like "Map" plus a
                                // three-character code, so characters 3–5 give the current map
                                // code.
                                if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                                {
                                    // The YesDaoHang and NoDaoHang callbacks are invoked by name
                                    // on this gameObject.
                                    StartCoroutine(AllManage.timeDJStatic.Show(gameObject, "YesDaoHang", "NoDaoHang", 3, "messages031", "messages032", "messages033",false));
                                }
                            }
                            else
                            {
                                UseDaoHangMap = player.nowTask[tt].task.mainNPC.map;
                                if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                                {
                                    StartCoroutine(AllManage.timeDJStatic.Show(gameObject, "YesDaoHang", "NoDaoHang", 3, "messages031", "messages032", "messages033",false));
                                }
                            }
                        }
                        else if (player.nowTask[tt].jindu == 2)
                        {
                            UseDaoHangMap = player.nowTask[tt].task.mainNPC.map;
                            if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                            {
                                StartCoroutine(AllManage.timeDJStatic.Show(gameObject, "YesDaoHang", "NoDaoHang", 3, "messages031", "messages032", "messages033",false));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Prompts to travel when the target map differs from the current one. If no prompt is shown,
    /// it falls back to the portal path with mode 0. A full bag aborts with a message.
    /// </summary>
    public virtual IEnumerator GoWay()
    {
        if (nowTaskGo != null && PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
        {
            if (navMA.enabled)
            {
                // Set when a travel prompt is shown, which suppresses the portal fallback below.
                bool istruebl = false;
                FindWayGoOn = true;
                AllManage.timeDJStatic = AllManage.timeDJStatic;
                for (int tt = 0; tt < player.nowTask.Length; tt++)
                {
                    if (player.nowTask[tt] != null && FindWayID == player.nowTask[tt].id)
                    {
                        if (player.nowTask[tt].jindu == 1)
                        {
                            if (player.nowTask[tt].task.doneType.Length > 2)
                            {
                                if (AllManage.mtwStatic.GetTaskLevel(player.nowTask[tt].task.doneType) == 5)
                                {
                                    UseDaoHangMap = player.nowTask[tt].task.doneType.Substring(4, 2) + "1";
                                }
                                else
                                {
                                    UseDaoHangMap = player.nowTask[tt].task.doneType.Substring(4, 3);
                                }
                                if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                                {
                                    if (!AllManage.InvclStatic.isBagFull())
                                    {
                                        istruebl = true;
                                        StartCoroutine(AllManage.timeDJStatic.Show(gameObject, "YesDaoHang", "NoDaoHang", 3, "messages031", "messages032", "messages033", false));
                                        // The shared task worker is flagged while travel is
                                        // pending.
                                        MainTW.setnowMenBool(true);
                                    }
                                    else
                                    {
                                        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info885"));
                                        yield break;
                                    }
                                }
                            }
                        }
                        else if (player.nowTask[tt].jindu == 2)
                        {
                            UseDaoHangMap = player.nowTask[tt].task.mainNPC.map;
                            if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                            {
                                if (!AllManage.InvclStatic.isBagFull())
                                {
                                    istruebl = true;
                                    StartCoroutine(AllManage.timeDJStatic.Show(gameObject, "YesDaoHang", "NoDaoHang", 3, "messages031", "messages032", "messages033", false));
                                    MainTW.setnowMenBool(true);
                                }
                                else
                                {
                                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info885"));
                                    yield break;
                                }
                            }
                        }
                    }
                }
                // Reached when no slot matched, the destination is the current map, or a jindu-1
                // task has a short doneType. Exceptions from starting the portal coroutine are
                // swallowed.
                if (!istruebl)
                {
                    try
                    {
                        StartCoroutine(MainTW.OpenChuanSongMen(player, 0));//传送门
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            else
            {
                // With the agent disabled, it waits three frames and then opens the portal path
                // directly.
                yield return null;
                yield return null;
                yield return null;
                StartCoroutine(MainTW.OpenChuanSongMen(player, 0));
            }
        }
    }

    /// <summary>
    /// Confirm callback of the travel prompt. It sets the target level and nandu, then asks for the
    /// power cost, which calls back into YesDaoHangTipsPower.
    /// </summary>
    public virtual void YesDaoHang()
    {
        for (int i = 0; i < player.nowTask.Length; i++)
        {
            if (player.nowTask[i] != null && FindWayID == player.nowTask[i].id)
            {
                if (player.nowTask[i].jindu == 1)
                {
                    if (player.nowTask[i].task.doneType.Length > 2)
                    {
                        if (AllManage.mtwStatic.GetTaskLevel(player.nowTask[i].task.doneType) == 5)
                        {
                            UseDaoHangMap = player.nowTask[i].task.doneType.Substring(4, 2) + "1";
                        }
                        else
                        {
                            UseDaoHangMap = player.nowTask[i].task.doneType.Substring(4, 3);
                        }
                        if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                        {
                            Loading.Level = "Map" + UseDaoHangMap;
                            // Remembers the main city level so that returnLevel can load it again.
                            if(UIControl.mapType==MapType.zhucheng)
                                DungeonControl.ReLevel = Application.loadedLevelName;
                            if (player.nowTask[i].task.doneType.Length > 2)
                            {
                                // Loading.nandu is static, so if doneType is short it keeps its
                                // previous value; only an empty value becomes "1" below.
                                DungeonControl.NowMapLevel = AllManage.mtwStatic.GetTaskLevel(player.nowTask[i].task.doneType);
                                Loading.nandu = AllManage.mtwStatic.GetTaskLevel(player.nowTask[i].task.doneType).ToString();                                
                            }

                            if (Loading.nandu == string.Empty)
                            {
                                Loading.nandu = "1";
                            }

                            // nandu 5 is charged with the pro2 cost type, and every other value
                            // with pro1.
                            if (int.Parse(Loading.nandu) == 5)
                            {
                                AllManage.AllMge.TipsNewPower(CostPowerType.pro2, int.Parse(Loading.nandu), 0, UseDaoHangMap, gameObject,"YesDaoHangTipsPower");
                            }
                            else
                            {
                                AllManage.AllMge.TipsNewPower(CostPowerType.pro1, int.Parse(Loading.nandu), 0, UseDaoHangMap, gameObject, "YesDaoHangTipsPower");
                            }
                        }
                        
                    }
                }
                else if (player.nowTask[i].jindu == 2)
                {
                    UseDaoHangMap = player.nowTask[i].task.mainNPC.map;
                    if (UseDaoHangMap != Application.loadedLevelName.Substring(3, 3))
                    {
                        Loading.Level = "Map" + UseDaoHangMap;
                        if (UIControl.mapType == MapType.zhucheng)
                            DungeonControl.ReLevel = Application.loadedLevelName;
                        if (player.nowTask[i].task.doneType.Length > 2)
                        {
                            DungeonControl.NowMapLevel = AllManage.mtwStatic.GetTaskLevel(player.nowTask[i].task.doneType);
                            Loading.nandu = AllManage.mtwStatic.GetTaskLevel(player.nowTask[i].task.doneType).ToString();
                        }

                        if (Loading.nandu == string.Empty)
                        {
                            Loading.nandu = "1";
                        }

                        if (int.Parse(Loading.nandu) == 5)
                        {
                            AllManage.AllMge.TipsNewPower(CostPowerType.pro2, int.Parse(Loading.nandu), 0, UseDaoHangMap, gameObject, "YesDaoHangTipsPower");
                        }
                        else
                        {
                            AllManage.AllMge.TipsNewPower(CostPowerType.pro1, int.Parse(Loading.nandu), 0, UseDaoHangMap, gameObject, "YesDaoHangTipsPower");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// true means the cost was accepted: mastership is handed over, the room is left, and "Loading
    /// 1" loads Loading.Level. false offers an item or the store instead.
    /// </summary>
    public virtual IEnumerator YesDaoHangTipsPower(bool isBool)
    {
        if (isBool)
        {
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            alljoy.DontJump=true;
            // Waits one frame between the mastership handoff and leaving the room.
            yield return null;
            PhotonNetwork.LeaveRoom();
            InRoom.isMessageQueueRunning = false;
            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
        else
        {
            bool Istrue = false;
            string StrItem = (string)InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
            // Scans every inventory entry whose first three characters equal the fixed prefix. The
            // last match stays in StrID, and the prompt is shown once for each match.
            string[] str = StrItem.Split(";"[0]);
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != string.Empty)
                {
                    if (str[i].Substring(0, 3).Equals("884"))
                    {
                        StrID = str[i];
                        Istrue = true;
                        AllManage.qrStatic.ShowQueRen(gameObject, "UseDaoju", string.Empty, "info1119");
                    }
                }
            }
            // With no matching item, the player is offered the store instead.
            if (!Istrue)
            {
                AllManage.qrStatic.ShowQueRen(gameObject, "UseShangdian", string.Empty, "info1120");
            }
        }
    }

    /// <summary>
    /// Uses the inventory entry that YesDaoHangTipsPower stored in StrID.
    /// </summary>
    public override  void UseDaoju()
    {
        AllManage.InvclStatic.UseDaojuAsID(StrID);
    }

    public override void UseShangdian()
    {
        StartCoroutine(AllManage.UICLStatic.StoreOpenMoveOn());
    }

    /// <summary>
    /// Waits until this client is no longer master before destroying its own networked objects.
    /// </summary>
    public override IEnumerator desP()
    {
        while (PhotonNetwork.isMasterClient)
        {
            yield return null;
        }
        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
    }

    public virtual void SetNowPortal(TriggerLoadLevel nowPortal)
    {
        nowTriggerLL = nowPortal;
    }

    /// <summary>
    /// Decline callback of the travel prompt: it opens the portal path only while the registered
    /// portal's flag is true.
    /// </summary>
    public virtual void NoDaoHang()
    {
        if (nowTriggerLL!=null&& nowTriggerLL.@bool)
        {
            StartCoroutine(MainTW.OpenChuanSongMen(player, 0));
        }
    }

    /// <summary>
    /// With the agent enabled it defers to GoWay; otherwise, after three frames, it opens the
    /// portal path with mode 1.
    /// </summary>
    public virtual IEnumerator GoWay1()
    {
        if (navMA.enabled==true)
        {
            StartCoroutine(GoWay());
        }
        else
        {
            if (nowTaskGo != null&&PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
            {
                if (navMA.enabled)
                {
                    FindWayGoOn = true;
                }
                yield return null;
                yield return null;
                yield return null;

                StartCoroutine(MainTW.OpenChuanSongMen(player, 1));
            }
        }
    }
    /// <summary>
    /// Goes back to the level remembered in DungeonControl.ReLevel. It leaves the team and room
    /// first, then loads through "Loading 1", and it also re-arms navigation resume when the agent
    /// is enabled.
    /// </summary>
    public virtual IEnumerator returnLevel()
    {
        if (PlayerUtil.isMine(GetComponent<PlayerStatus>().instanceID))
        {
            if (navMA.enabled)
            {
                FindWayGoOn = true;
            }
            Loading.Level = DungeonControl.ReLevel;
            AllManage.UICLStatic.RemoveAllTeam();
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            alljoy.DontJump = true;
            yield return null;
            InRoom.isMessageQueueRunning = false;
            PhotonNetwork.LeaveRoom();
            StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }
}
