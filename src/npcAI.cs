/*
 * Drives a task-giving NPC: it holds a task array, shows a pooled marker above itself for the most
 * urgent task state, and opens dialogue or task panels through UIControl when the player clicks or
 * arrives. Tasks enter through SetTask, SetItemTask and addTask, change progress through SendJindu
 * and SendTaskJinDuAsID, and leave through removeTask. The SetTask, SetItemTask, SendJindu and
 * removeTask paths rerun ShowFuHao, which picks the marker and rebuilds map task dots when the
 * marker type changes. Clicks run TestDistance, which turns the NPC toward a nearby player or back
 * to its starting facing and records the outcome in bb.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable()]
public class npcAI : MonoBehaviour
{
    public string npcid;
    public NPCFunctions npctype;
    public MainTask[] task;
    public MainTaskWork mtw;
    public GameObject[] icon;
    private bool isItem = false;
    public UIControl uicl;
    /// <summary>
    /// Point one unit ahead of the starting position, captured in Start; TestDistance turns the NPC
    /// back toward it when the player is farther than 5 units.
    /// </summary>
    private Vector3 aa;
    /// <summary>
    /// Outcome of the last finished TestDistance: true once the NPC has turned to face a player
    /// within 5 units, false once it has turned back.
    /// </summary>
    private bool bb = false;
    public ReGamePool regPool;
    private float ptime = 0.0f;
    public int yieldOnClickTimes = 0;
    public XmlControl xmlc;
    public String NPCTalk;
    public String NPCname;
    public String NPCTypeName;
    public GameObject objMyName;
    public MainTask[] useTask;
    public GameObject fuhao;
    /// <summary>
    /// Pool index of the current marker: 2 for a task to hand in, 0 for a new task, 1 for one in
    /// progress; -1 until one is chosen.
    /// </summary>
    public int fuhaoID = -1;
    /// <summary>
    /// Starts at 100 so the first ShowFuHao always differs from it and rebuilds the map task dots.
    /// </summary>
    private int oldFuhaoID = 100;
    public bool canFuhao = false;
    public MainPersonStatus MainPlayerS;
    /// <summary>
    /// Priority of the marker chosen so far in one ShowFuHao scan: 2 ends the scan, 1 blocks
    /// in-progress markers, 0 lets later tasks replace it.
    /// </summary>
    private int maxFuHaoID = 0;
    /// <summary>
    /// True while a TestDistance run is active; OnClick starts a new check only while it is false.
    /// </summary>
    private bool canClick;

    public virtual void Start()
    {
        if (uicl == null)
            uicl = (UIControl)FindObjectOfType(typeof(UIControl));

        regPool = AllResources.FuhaopoolStatic;

        aa = transform.position + transform.forward;

        // Idle loops on the base layer; work on layer 1 overrides it when present, and talk on
        // layer 2, played once, overrides both.
        animation.wrapMode = WrapMode.Loop;
        animation.CrossFade("idle");
        if (animation["work"] != null)
        {
            animation["work"].layer = 1;
            animation.CrossFade("work");
        }

        if (animation["talk"] != null)
        {
            animation["talk"].layer = 2;
            animation["talk"].wrapMode = WrapMode.Once;
        }

        InvokeRepeating("ShowFuHao", 3, 2);
    }


    public virtual IEnumerator OnClick()
    {
        yieldOnClickTimes++;
        var yTimes = 0;
        yTimes = yieldOnClickTimes;
        ptime = Time.time + 0.4f;
        if (uicl == null)
            uicl = (UIControl)FindObjectOfType(typeof(UIControl));

        var target = PlayerStatus.MainCharacter;
        if (target && !canClick)
        {
            // TestDistance runs on its own; OnClick reads bb and the distance after a fixed 0.5 s
            // instead of waiting for the turn to finish.
            StartCoroutine(TestDistance(target));
            yield return new WaitForSeconds(0.5f);
            bb = true;
            canClick = false;

            if (bb)
            {
                if (Vector3.Distance(target.position, transform.position) < 5)
                {

                    uicl.GetNowNpcID(npcid);
                    // Without a MainTaskWork only plain talk is shown; with one, the task panel
                    // opens with this NPC's task array.
                    if (mtw == null) StartCoroutine(uicl.NPCTalk(NPCTalk));
                    else
                    {
                        if (PhotonNetwork.connected && MainPlayerS == null)
                            MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
                        StartCoroutine(uicl.OpenNPC(task, NPCTalk));
                    }

                    StartCoroutine(uicl.SHowNPCTalk(NPCTalk, npctype, NPCname));
                    if (animation["talk"] != null) animation.Play("talk");

                    // Rechecks every 1.5 s (1 s wait plus 0.5 s after starting TestDistance); the
                    // loop ends once a check leaves bb false, meaning the NPC turned back because
                    // the player was beyond 5 units.
                    while (true)
                    {
                        yield return new WaitForSeconds(1);

                        StartCoroutine(TestDistance(target));
                        yield return new WaitForSeconds(0.5f);

                        if (!bb)
                        {
                            canClick = false;
                            break;
                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Unlike OnClick and TriggerOn, opens the task panel without checking mtw and without turning
    /// the NPC.
    /// </summary>
    public virtual void NpcMoveOn()
    {
        if (Vector3.Distance(PlayerStatus.MainCharacter.position, transform.position) < 5)
        {
            uicl.GetNowNpcID(npcid);
            StartCoroutine(uicl.OpenNPC(task, NPCTalk));
            StartCoroutine(uicl.SHowNPCTalk(NPCTalk, npctype, NPCname));
        }
    }

    /// <summary>
    /// Acts only for the NPC whose id matches NPCControl.NowGoID, and defers opening by three
    /// frames.
    /// </summary>
    public virtual IEnumerator TriggerOn()
    {
        if (npcid == NPCControl.NowGoID)
        {
            yield return null;
            yield return null;
            yield return null;
            if (uicl == null)
                uicl = (UIControl)FindObjectOfType(typeof(UIControl));
            uicl.GetNowNpcID(npcid);
            if (mtw == null) StartCoroutine(uicl.NPCTalk(NPCTalk));
            else
            {
                if (PhotonNetwork.connected && MainPlayerS == null)
                    MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
                StartCoroutine(uicl.OpenNPC(task, NPCTalk));
            }

            StartCoroutine(uicl.SHowNPCTalk(NPCTalk, npctype, NPCname));
        }
    }

    public virtual void ShowNpcTieJiang()
    {
        StartCoroutine(uicl.SHowNPCTalk(NPCTalk, npctype, NPCname));
    }

    public virtual void OpenNPCInfo(MainTask ts)
    {
        // The item view is chosen only for a dialogue task at progress 1; progress 0, 2 or
        // anything else shows the info view.
        if (ts.jindu == 2) isItem = false;
        else if (ts.jindu == 1 && ts.taskType == MainTaskType.duihua) isItem = true;
        else if (ts.jindu == 0) isItem = false;
        else isItem = false;
        if (!isItem) mtw.TaskInfoValue(ts, TaskValueType.info);
        else mtw.TaskInfoValue(ts, TaskValueType.item);
    }

    /// <summary>
    /// Returns true if any task reported by LookTaskIsDone is ready to hand in (jindu 2), new
    /// (jindu 0), or a dialogue task at jindu 1 whose target, looked up from the first four
    /// characters of doneType, is this NPC. Needs MainPlayerS set and such doneType values at least
    /// four characters long; also starts a marker refresh.
    /// </summary>
    public virtual bool FindOtherCanShow()
    {
        if (!xmlc) xmlc = (XmlControl)FindObjectOfType(typeof(XmlControl));
        StartCoroutine(ShowFuHao());
        var a = 0;
        var b = 0;
        for (a = 0; a < task.Length; a++)
            if (task[a] != null && MainPlayerS.LookTaskIsDone(task[a].id))
            {
                if (task[a].jindu == 2)
                {
                    b = 1;
                    break;
                }
                else if (task[a].jindu == 1 && task[a].taskType == MainTaskType.duihua && npcid == xmlc.GetItemIDAsLevel(task[a].doneType.Substring(0, 4)))
                {
                    b = 1;
                    break;
                }
                else if (task[a].jindu == 0)
                {
                    b = 1;
                    break;
                }

            }

        if (b == 0) return false;
        else return true;
    }


    //NPC名字
    public virtual void setName(string name, string title, string talk, string TypeName)
    {
        objMyName = AllManage.NpcNameStatic;
        // Spawns the floating label from font pool entry 7 with the name above the title.
        AllResources.FontpoolStatic.SpawnEffect(7, this.transform, name + "\n" + title, 3, null, null, 0);
        NPCTypeName = TypeName;
        NPCname = name;
        NPCTalk = talk;
    }

    public virtual void addTask(MainTask ts)
    {
        // A task whose id is already present is not added again; its progress is copied only when
        // it is 2, or 0 for a leixing 5 task, since && binds tighter than ||. Example: an existing
        // task resent with jindu 1 keeps its old jindu.
        for (var a = 0; a < task.Length; a++)
            if (task[a] != null && task[a].id == ts.id)
            {
                if (ts.leixing == 5 && ts.jindu == 0 || ts.jindu == 2)
                    task[a].jindu = ts.jindu;
                return;
            }

        // New tasks go to index 0, so the newest task is scanned first by ShowFuHao and the other
        // loops.
        useTask = (new MainTask[task.Length + 1]);
        for (var b = 1; b < useTask.Length; b++)
            useTask[b] = task[b - 1];
        useTask[0] = ts;
        task = useTask;
    }


    public virtual IEnumerator SetTask(GameValue g)
    {
        // If this NPC's panel is already the open one, waits one frame before resetting the
        // open-panel state.
        if (AllManage.mtwStatic.MainPS.openNpcID == npcid)
            yield return null;

        AllManage.mtwStatic.MainPS.openNPCGo = false;
        AllManage.mtwStatic.MainPS.openNpcID = npcid;
        // Tasks of leixing 3 are not attached, and mtw is left as it was.
        if (g.task.leixing != 3)
        {
            addTask(g.task);
            mtw = g.mtw;
            StartCoroutine(ShowFuHao());
        }
    }

    public virtual void SetItemTask(GameValue g)
    {
        // The ShowFuHao started below can overwrite isItem depending on the task's progress.
        isItem = true;
        addTask(g.task);
        mtw = g.mtw;
        StartCoroutine(ShowFuHao());

    }


    public virtual void SendTaskJinDuAsID(string id, int jindu)
    {
        // Updates every entry with a matching id, not just the first, and does not refresh the
        // marker itself.
        for (var a = 0; a < task.Length; a++)
            if (task[a] != null && task[a].id == id)
                task[a].jindu = jindu;
    }

    public virtual void SendJindu(MainTask t)
    {
        try
        {
            if (t != null)
                SendTaskJinDuAsID(t.id, t.jindu);
        }
        catch (Exception) { }
        StartCoroutine(ShowFuHao());
    }

    public virtual void removeTask(MainTask tks)
    {
        // Matching slots become null rather than being removed, so the array keeps its length and
        // the loops here skip those entries.
        for (var a = 0; a < task.Length; a++)
            if (task[a] != null && task[a].id == tks.id)
                task[a] = null;
        StartCoroutine(ShowFuHao());
    }

    /// <summary>
    /// Returns the marker to the pool and clears canFuhao, then after one second and three frames
    /// rebuilds the map task dots; fuhaoID is left unchanged.
    /// </summary>
    public virtual IEnumerator GuanBiFuHao()
    {
        if (fuhao != null)
        {
            if (regPool == null) regPool = AllResources.FuhaopoolStatic;
            regPool.UnspawnEffect(fuhaoID, fuhao);
            fuhao = null;
        }
        canFuhao = false;
        yield return new WaitForSeconds(1);
        yield return null;
        yield return null;
        yield return null;
        AllManage.mmp.CreateTaskDot();
    }

    /// <summary>
    /// Removes the current marker and rescans tasks. A task counts if LookTaskIsDone returns true,
    /// if it is leixing 5, or if it is leixing 4 with its daily activity not done, since &amp;&amp;
    /// binds before ||.
    /// </summary>
    public virtual IEnumerator ShowFuHao()
    {
        if (regPool == null) regPool = AllResources.FuhaopoolStatic;
        if (!xmlc) xmlc = (XmlControl)FindObjectOfType(typeof(XmlControl));
        if (fuhao != null)
            regPool.UnspawnEffect(fuhaoID, fuhao);

        fuhao = null;
        canFuhao = false;
        maxFuHaoID = 0;
        for (var a = 0; a < task.Length; a++)
        {
            if (task[a] != null)
            {
                if (PhotonNetwork.connected && MainPlayerS == null)
                    MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
                if (MainPlayerS.LookTaskIsDone(task[a].id) || task[a].leixing == 5 ||
                 task[a].leixing == 4 && MainPlayerS.LookEveryDayActivityIsDone(task[a].id) == false)
                {
                    // A hand-in marker (index 2) wins outright and stops the scan. Example: tasks
                    // at jindu 1 (not dialogue), 0, then 2 show marker 1, then 0, then 2.
                    if (task[a].jindu == 2)
                    {

                        if (fuhao != null)
                            regPool.UnspawnEffect(fuhaoID, fuhao);
                        fuhao = null;
                        // The pool passes the spawned object back through the GetFuHao message,
                        // which fills fuhao.
                        StartCoroutine(regPool.SpawnEffect(2, transform, string.Empty, 2f, "GetFuHao")); //任务完成
                        fuhaoID = 2;
                        canFuhao = true;
                        isItem = false;
                        task[a].readyDone = true;
                        maxFuHaoID = 2;
                        break;
                    }
                    else if (task[a].jindu == 1 && task[a].taskType == MainTaskType.duihua && npcid == xmlc.GetItemIDAsLevel(task[a].doneType.Substring(0, 4)))
                    {
                        if (fuhao != null)
                            regPool.UnspawnEffect(fuhaoID, fuhao);
                        fuhao = null;
                        StartCoroutine(regPool.SpawnEffect(2, transform, string.Empty, 2f, "GetFuHao")); //任务完成
                        isItem = true;
                        fuhaoID = 2;
                        canFuhao = true;
                        task[a].readyDone = true;
                        maxFuHaoID = 2;
                        break;
                    }
                    else if (task[a].jindu == 0)
                    {
                        // A new-task marker replaces an in-progress one and raises maxFuHaoID to
                        // 1, so later in-progress tasks cannot replace it.
                        if (maxFuHaoID < 2)
                        {
                            if (fuhao != null)
                                regPool.UnspawnEffect(fuhaoID, fuhao);
                            fuhao = null;
                            StartCoroutine(regPool.SpawnEffect(0, transform, string.Empty, 2f, "GetFuHao"));
                            fuhaoID = 0;
                            canFuhao = true;
                            task[a].readyDone = false;
                            maxFuHaoID = 1;
                        }
                    }
                    else
                    {
                        // An in-progress marker is placed only while nothing of higher priority is
                        // shown, and it leaves maxFuHaoID at 0, so a later new or in-progress task
                        // replaces it.
                        if (maxFuHaoID < 1)
                        {
                            if (fuhao != null)
                                regPool.UnspawnEffect(fuhaoID, fuhao);
                            fuhao = null;
                            StartCoroutine(regPool.SpawnEffect(1, transform, string.Empty, 2f, "GetFuHao"));
                            task[a].readyDone = false;
                            fuhaoID = 1;
                            canFuhao = true;
                            isItem = false;
                            maxFuHaoID = 0;
                        }
                        // jindu 3 clears an in-progress marker but still leaves canFuhao true.
                        if (task[a].jindu == 3 && maxFuHaoID < 1)
                        {
                            if (fuhao != null)
                                regPool.UnspawnEffect(fuhaoID, fuhao);
                            fuhao = null;

                            canFuhao = true;
                            maxFuHaoID = 0;

                        }
                    }

                }
            }

        }
        // Map dots are rebuilt only when the marker type changes; fuhaoID is not reset at the
        // start of the scan, so a scan with no qualifying task keeps the previous type and
        // triggers no rebuild.
        if (oldFuhaoID != fuhaoID)
        {
            oldFuhaoID = fuhaoID;
            yield return new WaitForSeconds(1);
            yield return null;
            yield return null;
            yield return null;
            if (AllManage.mmp)
                AllManage.mmp.CreateTaskDot();
        }
    }

    /// <summary>
    /// Callback named in the SpawnEffect calls; storing the object lets the next scan or
    /// GuanBiFuHao unspawn it under fuhaoID.
    /// </summary>
    public virtual void GetFuHao(GameObject obj)
    {
        fuhao = obj;
    }

    //开始对话
    public virtual void InitTaskNPCOn()
    {
        // Opens the task panel at most once, and only if some task has jindu 0.
        for (var a = 0; a < task.Length; a++)
            if (task[a] != null && task[a].jindu == 0)
            {
                StartCoroutine(uicl.OpenNPC(task, NPCTalk));
                break;
            }
    }

    /// <summary>
    /// canClick stays true until the turn ends. Within 5 units the NPC stops work, raises idle to
    /// layer 2 and turns toward the player, ending with bb true; farther away it resumes work and
    /// turns back toward aa, ending with bb false.
    /// </summary>
    private IEnumerator TestDistance(Transform target)
    {
        if (!target) yield break;
        canClick = true;
        var distanceToPlayer = Vector3.Distance(target.position, transform.position);
        var angle = 180f;
        if (distanceToPlayer <= 5)
        {
            animation["idle"].layer = 2;
            animation.CrossFade("idle");
            if (animation["work"] != null)
                animation.Stop("work");
            // Turning stops once the remaining angle is 5 degrees or less; if the target is
            // destroyed mid-turn the loop ends and bb is still set true.
            while (target && angle > 5)
            {
                angle = Mathf.Abs(RotateTowardsPosition(target.position));
                yield return null;
            }
            bb = true;
            canClick = false;
        }
        else
        {
            animation["idle"].layer = 0;
            if (animation["work"] != null)
                animation.CrossFade("work");
            while (angle > 5)
            {
                angle = Mathf.Abs(RotateTowardsPosition(aa));
                yield return null;
            }
            bb = false;
            canClick = false;
            yield break;
        }
    }

    /// <summary>
    /// Atan2 of the local x and z gives the signed yaw to the target in degrees, positive to the
    /// right. Each call turns at most 200 degrees per second: at deltaTime 0.02 that is 4 degrees,
    /// so a 90-degree offset takes about 23 frames. The unclamped angle is returned so callers loop
    /// until it is small.
    /// </summary>
    private float RotateTowardsPosition(Vector3 targetPos)
    {
        // Compute relative point and get the angle towards it
        var relative = transform.InverseTransformPoint(targetPos);
        var angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
        // Clamp it with the max rotation speed
        var maxRotation = 200 * Time.deltaTime;
        var clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);
        // Rotate
        transform.Rotate(0, clampedAngle, 0);
        return angle;
    }


}
