/*
 * Drives the task tracker panel. It holds the tracked PrivateTask (nowTaskInfo) and an offered,
 * not yet accepted task (canGetTask), and shows one of two slots by moving NowObj or InfoItemGet
 * to a visible y while parking the other at y 1000. Update closes the detail panel on each Fire1
 * release and runs LookGuang about once a second to toggle the highlight ring. OpenTaskInfo fills
 * the InfoItem rows from Player.nowTask. FindWay picks between the tracked task, the offered
 * task's giver and the teleporter.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class TaskInfoList : Song
{
    public UIPopupList popup;
    private int ptime;
    public MainPersonStatus mainPS;
    public Transform item5;
    public MainPlayerStatus Player;
    public PrivateTask nowTaskInfo;
    public bool CanShowQuan;
    public GameObject GuangQuanObj;
    public GameObject NowObj;
    public UILabel NowLabel;
    private string useStr;
    private string useTaskDescription;
    public TaskDescription taskDes;
    private InventoryItem inv;
    public TaskNowControl TaskNowCL;
    public TaskInfoItem[] InfoItem;
    public UIPanel PanelInfo;
    public MainTaskWork mtw;
    private NPCTrigger[] npcTs;
    public MainTask canGetTask;
    public UILabel canGetTaskLabel;
    public TaskInfoItem InfoItemGet;
    public TweenPosition TweenTaskAll;
    public UIPanel TaskPanel;
    public UIControl uicl;

    /// <summary>
    /// Registers in AllManage.taskILStatic so other UI code can reach this list.
    /// </summary>
    public override void Awake()
    {
        AllManage.taskILStatic = this;
    }

    public override IEnumerator Start()
    {
        nowTaskInfo = null;
        TweenTaskAll.Play(false);
        return UnityRuntimeServices.EmptyEnumerator;
    }

    public virtual void Update()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            CloseMyTween();
            PanelInfo.enabled = false;
        }

        // ptime holds the next whole-second deadline. For example, at Time.time 12.4 the check
        // runs and ptime becomes 13, so LookGuang runs again once time passes 13.
        if (!(Time.time <= ptime))
        {
            ptime = (int)(Time.time + 1);
            LookGuang();
        }
    }

    /// <summary>
    /// Shows the ring only while the player's nav agent is disabled. With a tracked task that has a
    /// doneType, it is shown unless the map is fuben and MapID matches doneType, in which case only
    /// daoda tasks show it. With no such task, it shows while the offered slot is not parked at y
    /// 1000. Returns whether the ring is shown.
    /// </summary>
    public virtual bool LookGuang()
    {
        if (mainPS == null && PlayerStatus.MainCharacter != null)
            mainPS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
        CanShowQuan = false;
        if (mainPS != null)
        {
            if (mainPS.navMA.enabled)
            {
                CanShowQuan = false;
            }
            else if (!ReferenceEquals(nowTaskInfo, null) && nowTaskInfo.task != null &&
                     !string.IsNullOrEmpty(nowTaskInfo.task.doneType))
            {
                if (nowTaskInfo.task.doneType.Length > 3)
                {
                    // Substring(4, 3) takes the characters at index 4 to 6 of doneType and
                    // compares them with the current MapID.
                    if (UIControl.mapType == MapType.fuben && MainTaskWork.MapID == nowTaskInfo.task.doneType.Substring(4, 3))
                    {
                        if (nowTaskInfo.task.taskType == MainTaskType.daoda)
                        {
                            CanShowQuan = true;
                        }
                    }
                    else
                    {
                        CanShowQuan = true;
                    }
                }
                else
                {
                    CanShowQuan = true;
                }
            }
            else if (item5.localPosition.y != 1000)
            {
                CanShowQuan = true;
            }
        }

        int result;
        if (CanShowQuan)
        {
            GuangQuanObj.SetActiveRecursively(true);
            result = 1;
        }
        else
        {
            GuangQuanObj.SetActiveRecursively(false);
            result = 0;
        }

        return (result != 0);
    }

    public virtual void SetNowTasklist(MainPlayerStatus p)
    {
        Player = p;
        ShouNowTaskList(Player);
    }

    /// <summary>
    /// The first pass tracks the first entry with a task when nothing is tracked, or refreshes the
    /// tracked entry when its id reappears. The second pass then tracks each leixing 0 task, so the
    /// last leixing 0 entry in the array replaces the earlier choice.
    /// </summary>
    public virtual void ShouNowTaskList(MainPlayerStatus p)
    {
        var i = 0;
        i = 0;
        for (; i < Player.nowTask.Length; i++)
        {
            if (!ReferenceEquals(Player.nowTask[i], null))
            {
                if (ReferenceEquals(nowTaskInfo, null) && !ReferenceEquals(Player.nowTask[i].task, null))
                    setNow(Player.nowTask[i]);
                else if (nowTaskInfo != null && nowTaskInfo.id == Player.nowTask[i].id) setNow(Player.nowTask[i]);
            }
        }

        i = 0;
        for (; i < Player.nowTask.Length; i++)
        {
            if (!ReferenceEquals(Player.nowTask[i], null) && !ReferenceEquals(Player.nowTask[i].task, null) &&
                Player.nowTask[i].task.leixing == 0) setNow(Player.nowTask[i]);
        }
    }

    /// <summary>
    /// Shows the tracked slot at y 269.72 and parks the offered slot at y 1000, which is the value
    /// LookGuang checks for.
    /// </summary>
    public virtual void setNow(PrivateTask p)
    {
        uicl.isTaskGroundBack = true;
        nowTaskInfo = p;
        NowObj.SetActiveRecursively(true);
        Vector3 nowPosition = NowObj.transform.localPosition;
        nowPosition.y = 269.72f;
        NowObj.transform.localPosition = nowPosition;
        Vector3 getPosition = InfoItemGet.transform.localPosition;
        getPosition.y = 1000;
        InfoItemGet.transform.localPosition = getPosition;
        // Any exception while building the text, such as a null reward or an out-of-range leixing,
        // is swallowed. The label stays unchanged even though nowTaskInfo is already set.
        try
        {
            useStr = "(" + UIControl.taskLeixingStrs[p.task.leixing] + ")" + p.task.ComplateInfo + "  " + p.doneNum + "/" + p.task.doneNum;
            useTaskDescription = p.task.reward.taskDescription + "\n" + p.doneNum + "/" + p.task.doneNum + "\nGold : "
                                 + p.task.reward.gold + "\nEXP : " + p.task.reward.exp + "\nRank : " +
                                 p.task.reward.rank + "";
            NowLabel.text = useStr;
            NowLabel.color = Color.green;
        }
        catch (Exception)
        {
        }
    }

    public virtual void showInfo()
    {
        StartCoroutine_Auto(AllManage.UIALLPCStatic.show6(Player));
    }

    public virtual void showActivity()
    {
        StartCoroutine_Auto(AllManage.UIALLPCStatic.show8());
    }

    public virtual void showGHTask()
    {
        StartCoroutine_Auto(AllManage.UIALLPCStatic.show35());
    }

    /// <summary>
    /// Clears and parks the tracked slot only when p has the same id as the tracked task.
    /// </summary>
    public virtual void NowDone(PrivateTask p)
    {
        if (!ReferenceEquals(nowTaskInfo, null) && !ReferenceEquals(p, null) && nowTaskInfo.id == p.id)
        {
            nowTaskInfo = null;
            NowObj.SetActiveRecursively(false);
            Vector3 nowPosition = NowObj.transform.localPosition;
            nowPosition.y = 1000;
            NowObj.transform.localPosition = nowPosition;
        }
    }

    /// <summary>
    /// Disables every row and clears its pTask, waits one frame, then gives each non-null entry of
    /// Player.nowTask to the first free row. pt limits each task to one row, and tasks beyond the
    /// row count get no row.
    /// </summary>
    public virtual IEnumerator OpenTaskInfo()
    {
        uicl.isTaskGroundBack = true;
        var i = 0;
        var j = 0;
        var pt = false;
        i = 0;
        // The loop's increment clause disables each row after its pTask is cleared.
        for (; i < InfoItem.Length; InfoItem[i].gameObject.SetActiveRecursively(false), i++)
        {
            InfoItem[i].pTask = null;
        }

        yield return null;
        i = 0;
        for (; i < Player.nowTask.Length; i++)
        {
            if (!ReferenceEquals(Player.nowTask[i], null))
            {
                pt = true;
                j = 0;
                for (; j < InfoItem.Length; j++)
                {
                    if (ReferenceEquals(InfoItem[j].pTask, null) && pt)
                    {
                        pt = false;
                        InfoItem[j].gameObject.SetActiveRecursively(true);
                        InfoItem[j].setTask(Player.nowTask[i]);
                    }
                }
            }
        }

        PanelInfo.enabled = true;
    }

    /// <summary>
    /// Does nothing in Map200 or jingjichang. With no tracked task, a named leixing 0 offered task
    /// in zhucheng sends the player to its giver. Otherwise it heads for the teleporter and shows
    /// tip tips080.
    /// </summary>
    public virtual void FindWay()
    {
        if (Application.loadedLevelName == "Map200") return;
        if (UIControl.mapType != MapType.jingjichang)
            if (!ReferenceEquals(nowTaskInfo, null) && !ReferenceEquals(nowTaskInfo.task, null))
                mtw.FindWay(nowTaskInfo);
            else if (canGetTask != null && canGetTask.leixing == 0 &&
                     canGetTask.taskName != null && canGetTask.taskName.Length > 0 &&
                     UIControl.mapType == MapType.zhucheng)
                mtw.FindNPC(canGetTask);
            else
            {
                mtw.Gochuansong();
                AllManage.tsStatic.Show("tips080");
            }
    }

    /// <summary>
    /// Shows the offered slot at y 267.9146 and parks the tracked slot at y 1000, but nowTaskInfo
    /// stays set, so FindWay still prefers the tracked task.
    /// </summary>
    public virtual void SetCanGetTaskInfo(MainTask task)
    {
        canGetTask = task;
        InfoItemGet.gameObject.SetActiveRecursively(true);
        InfoItemGet.SetGetTask(canGetTask);
        Vector3 getPosition = InfoItemGet.transform.localPosition;
        getPosition.y = 267.9146f;
        InfoItemGet.transform.localPosition = getPosition;
        Vector3 nowPosition = NowObj.transform.localPosition;
        nowPosition.y = 1000;
        NowObj.transform.localPosition = nowPosition;
        useStr = "(" + UIControl.taskLeixingStrs[task.leixing] + ")" + task.taskName;
        canGetTaskLabel.text = useStr;
    }

    /// <summary>
    /// Once the task with this id is taken, hides the offered slot and clears canGetTask, so
    /// FindWay stops routing to its giver.
    /// </summary>
    public virtual void AlreadyGetTask(string id)
    {
        if (canGetTask != null && canGetTask.id == id)
        {
            canGetTask = null;
            InfoItemGet.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void FindNPC()
    {
        mtw.FindNPC(canGetTask);
    }

    public virtual void CloseMyTween()
    {
    }

    /// <summary>
    /// Plays the panel tween forward, then fills the rows through the OpenTaskInfo coroutine.
    /// </summary>
    public virtual void Opendaohan()
    {
        TweenTaskAll.Play(true);
        uicl.isTaskGroundBack = true;
        StartCoroutine_Auto(OpenTaskInfo());
    }
}
