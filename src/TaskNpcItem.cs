/*
 * Displays one task offered by an NPC, colours its label by task state, and drives beginner-guide
 * prompts for tasks 4, 11 and 294. SetNPCTask stores the task and NPC ID and, in the highlighted
 * states, calls CheckGuideTask. CheckGuideTask makes sure a guide exists and points it at this
 * row's text, passing selectme as the method name. When the row is clicked, selectme hands the
 * task to NPCControl and retargets the guide to button_GO.
 */
using System;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;
using UnityEngine;

[Serializable()]
public class TaskNpcItem : MonoBehaviour
{
	public UILabel LabelTask;
	public string npcid;
	public MainTask myTask;
    public DungeonControl dungcl;
    public NPCControl npcCL;
    public bool isPointtoTalk;
    public Transform guidePanelParentObj;
    GameObject beginnersGuide;
    public Transform guidPanelPos;
    public Transform guidPanelPos1;
    public GameObject button_GO;
	public TaskNpcItem()
	{
		this.showTxt = string.Empty;
	}
    private string showTxt;
    private GameScheduleType gameScheduleType;
    public virtual void Start()
	{
        dungcl = AllManage.dungclStatic;
        // selectme dereferences npcCL, so an NPCControl must exist in the scene when Start runs.
        npcCL  =  (NPCControl)UnityEngine.Object.FindObjectOfType(typeof(NPCControl));
	}

    public virtual void OnEnable()
    {
        // Each time the row is enabled, a jindu of 3 is put back to 2; other values are left
        // alone.
        if (this.myTask != null)
        {
            if (this.myTask.jindu == 3)
                this.myTask.jindu = 2;
        }
    }

    /// <summary>
    /// The colour tags are NGUI hex codes. ffff00 marks a readyDone task (for duihua, only at the
    /// NPC matching the first four digits of doneType) or a jindu 1 duihua task at that NPC. ffffff
    /// marks other NPCs, and 00ff00 marks jindu 0. If no branch matches, color stays null and the
    /// label gets no tag, as with a jindu 2 task that is not ready.
    /// </summary>
    public virtual void SetNPCTask(MainTask task, string id)    {
		string color = null;
		this.npcid = id;
		this.myTask = task;

        string tempNpcId = null;
        // readyDone is checked first, so a ready task never reaches the jindu checks.
        if (task.readyDone)    {
            if (task.taskType == MainTaskType.duihua)    {
                tempNpcId = dungcl.GetNPCIDAsID(int.Parse(task.doneType.Substring(0, 4)).ToString());
                if (npcid == tempNpcId)    {
                    color = "[ffff00]";
                    CheckGuideTask(task);
                }
                else    {
                    color = "[ffffff]";
                }
            }
            else    {
                color = "[ffff00]";
                CheckGuideTask(task);
            }
        }
        else if (task.jindu == 1 && task.taskType == MainTaskType.duihua)    {
            tempNpcId = dungcl.GetNPCIDAsID(int.Parse(task.doneType.Substring(0, 4)).ToString());

            if (npcid == tempNpcId)                color = "[ffff00]";
            else                            color = "[ffffff]";
        }
        else if (task.jindu == 0)    {
            color = "[00ff00]";
            CheckGuideTask(task);
        }
        this.LabelTask.text = "(" + UIControl.taskLeixingStrs[task.leixing] + ")" + color + task.taskName;
    }
	public virtual void selectme()
	{
        
        // NPCControl is told about the selection for every task, before any guide change.
        this.npcCL.SelectOneTaskAsNPC(this.myTask, npcid);

        //引导选中该npc是 需要 玩的guid步骤
        string taskNpcId = null;
        if (myTask.id == "4")
        {
            if (myTask.jindu == 0)
            {
                AllManage.UICLStatic.MainTW.guidPanelPos1 = guidPanelPos1;
                if (null != BeginnersGuide.beginnersGuide)
                {
                    BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", myTask.taskName, ",点击继续按钮"));
                    BeginnersGuide.beginnersGuide.SetSpriteAlpha(0.1f);
                    BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.接任务和dialog, guidPanelPos1,
                        StaticLoc.Loc.Get("info832"),
                        button_GO, "OnClick", GameScheduleType.xingGuid3dialog_argeeTask);
                }
            }
            else if (myTask.jindu == 1 && myTask.taskType == MainTaskType.duihua)
            {
                taskNpcId = dungcl.GetNPCIDAsID(int.Parse(myTask.doneType.Substring(0, 4)).ToString());
                if (npcid == taskNpcId)
                {
                    if (null != BeginnersGuide.beginnersGuide)
                    {
                        BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", myTask.taskName, ",点击完成按钮"));
                        BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.接任务和dialog, guidPanelPos1, 
                            StaticLoc.Loc.Get("info833"),
                            button_GO, "OnClick", GameScheduleType.xingGuid3dialog_taskDown);
                    }
                }
            }
        }
        else if (myTask.id == "11" || myTask.id == "294")
        {
            if (myTask.jindu == 0)
            {
                if (null != BeginnersGuide.beginnersGuide)
                {
                    BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", myTask.taskName, ",点击接受按钮"));
                    BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.接任务和dialog, guidPanelPos1,
                        StaticLoc.Loc.Get("info832"),
                        button_GO, "OnClick", GameScheduleType.xingGuid3dialog_argeeTask2);
                }
            }
            else if (myTask.jindu == 1 && myTask.taskType == MainTaskType.duihua || myTask.id == "294" && myTask.jindu == 2 && myTask.taskType == MainTaskType.Robot)
            {
                taskNpcId = dungcl.GetNPCIDAsID(int.Parse(myTask.doneType.Substring(0, 4)).ToString());
                if (npcid == taskNpcId)
                {
                    if (null != BeginnersGuide.beginnersGuide)
                    {
                        BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", myTask.taskName, ",点击完成按钮"));
                        BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.接任务和dialog, guidPanelPos1,
                            StaticLoc.Loc.Get("info833"),
                            button_GO, "OnClick", GameScheduleType.xingGuid3dialog_taskDown);
                    }
                }
            }
        }
    }
    public virtual void CheckGuideTask(MainTask task)
    {
        // Creates the guide through MainTW when none exists and caches MainTW's guide in
        // beginnersGuide; the prompt itself goes through the static BeginnersGuide.beginnersGuide.
        if (null == AllManage.UICLStatic.MainTW.beginnersGuide)
            AllManage.UICLStatic.MainTW.CreateBeginnerGuid();

        if (null == beginnersGuide)
            beginnersGuide = AllManage.UICLStatic.MainTW.beginnersGuide;


        // The three ifs are independent. If none matches, showTxt and gameScheduleType keep their
        // previous values (empty text and the default enum on first use), and the box is still
        // switched.
        if (task.id == "4" || task.id == "11" || task.id == "294")
        {
            if (task.jindu == 0)
            {
                showTxt = StaticLoc.Loc.Get("info823");
                BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", task.taskName, ",点击文字接受"));
                gameScheduleType = GameScheduleType.xingGuidAndTalk;
            }
            if (task.jindu == 1 && task.taskType == MainTaskType.duihua)
            {
                showTxt = StaticLoc.Loc.Get("info824");
                BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", task.taskName, ",点击文字完成"));
                gameScheduleType = GameScheduleType.xingGuidAndTalk2;
            }
            if (task.jindu == 2 && task.id == "294" && task.taskType == MainTaskType.Robot)
            {
                showTxt = StaticLoc.Loc.Get("info824");
                BeginnersGuide.beginnersGuide.SetTDString(string.Format("{0}{1}", task.taskName, ",点击文字完成"));
                gameScheduleType = GameScheduleType.xingGuidAndTalk2;
            }
            BeginnersGuide.beginnersGuide.SwitchInstructionsBoxStyle(InstructionsBoxStyle.点击文字, guidPanelPos, showTxt, this.gameObject,
                "selectme", gameScheduleType);
        }
        else
        {
            // For any other task, the cached guide object is destroyed.
            GameObject.Destroy(beginnersGuide);
        }
    }
	static void Main()
	{
	}
}
