/*
 * One row of the task list UI, bound to a PrivateTask. setTask and SetGetTask build a short line
 * (type, completion info, progress) and tooltip text (description, progress, gold, exp, rank).
 * showInfo shows that tooltip, plus an item preview when the reward names an item. selectMe makes
 * this task the owning TaskInfoList's current one and pathfinds to it, and GoTuGet asks the list
 * to head to the task giver.
 */
using System;
using UnityEngine;
using yuan.YuanPhoton;

[Serializable]
public class TaskInfoItem : MonoBehaviour
{
    public PrivateTask pTask;
    private string useStr;
    private string useTaskDescription;
    public TaskDescription taskDes;
    private InventoryItem inv;
    public int NowTaskID;
    public TaskInfoList infoList;
    public Transform FirstObj;
    private PlayerStatus ps;
    private NPCTrigger[] npcTs;
    public MainTaskWork mtw;
    public Transform chuansongObj;

    public virtual void setTask(PrivateTask p)
    {
        pTask = p;
        // leixing indexes UIControl.taskLeixingStrs, so it must be in range; for example, 2 done
        // of 5 needed ends the line with "2/5".
        useStr = "(" + UIControl.taskLeixingStrs[pTask.task.leixing] + ")" + pTask.task.ComplateInfo + " " + p.doneNum + "/" + p.task.doneNum;
        useTaskDescription = p.task.reward.taskDescription + "\n" + p.doneNum + "/" + p.task.doneNum + "\nGold : "
                             + p.task.reward.gold + "\nEXP : " + p.task.reward.exp + "\nRank : " + p.task.reward.rank +
                             "";
    }

    public virtual void showInfo()
    {
        string value = null;
        value = useTaskDescription;
        if (!ReferenceEquals(pTask, null))
        {
            if (pTask.task.reward.itemId != string.Empty)
            {
                // When a reward item preview is shown, two blank lines come before the description
                // in the tooltip.
                value = "\n" + "\n" + useTaskDescription;
                taskDes.SetTaskinv(AllResources.InvmakerStatic.GetItemInfo(pTask.task.reward.itemId, inv));
            }
            else
            {
                value = useTaskDescription;
                taskDes.NonTaskinv();
            }
        }

        UITooltipSong.ShowText((string)value);
    }

    public virtual void selectMe()
    {
        // Tasks of type zhijiezhaobuju are never selected for pathfinding.
        if (pTask != null && pTask.task != null && pTask.task.taskType != MainTaskType.zhijiezhaobuju)
        {
            infoList.setNow(pTask);
            infoList.FindWay();
        }
    }

    public virtual void SetGetTask(MainTask task)
    {
        // Only replaces the task on the existing pTask, so pTask must already be set. The short
        // line always shows 0 progress, while the tooltip uses pTask.doneNum.
        pTask.task = task;
        useStr = "(" + UIControl.taskLeixingStrs[task.leixing] + ")" + pTask.task.ComplateInfo +
                  " 0" + "/" + task.doneNum;
        useTaskDescription = pTask.task.reward.taskDescription + "\n" + pTask.doneNum + "/" + pTask.task.doneNum +
                             "\nGold : " + pTask.task.reward.gold + "\nEXP : " + pTask.task.reward.exp + "\nRank : " +
                             pTask.task.reward.rank + "";
    }

    public virtual void GoTuGet()
    {
        // Does nothing in the scene named Map200.
        if (Application.loadedLevelName == "Map200") return;
        // Caches the main character's PlayerStatus on first use.
        if (ps == null && (bool)PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        // Skipped in the jingjichang map type and while the player is dead.
        if (UIControl.mapType != MapType.jingjichang && ps != null && !ps.dead)
        {
            if (Application.loadedLevelName == "Map200" && mtw != null)
            {
                go1();
            }
            else
            {
                // With FirstObj set, reports PlayerBehaviorType.SetTaskWays with the string "7" to
                // the room before asking the list to find the NPC.
                if ((bool)FirstObj)
                    InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.SetTaskWays,
                        (1 + 6).ToString());
                infoList.FindNPC();
            }
        }
    }

    public virtual void go1()
    {
        mtw.FindWay(chuansongObj.position);
    }
}
