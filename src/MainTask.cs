using System;
using UnityEngine;

/// <summary>
/// One task as the task tables describe it, plus the progress (jindu) of the copy a player holds.
/// doneType packs the target: its first four characters are the NPCInfo id of the target NPC,
/// characters 4 to 6 the target map, character 13 the difficulty.
/// </summary>
[Serializable]
public class MainTask
{
    public string id = string.Empty;
    public string taskName = string.Empty;
    // 0 main line, 4 daily activity, 5 repeatable; MainTaskWork and npcAI branch on it.
    public int leixing;
    public MainTaskType taskType = MainTaskType.duihua;
    public string doneType = string.Empty;
    public string doneItem;
    public int doneNum;
    // 0 can be taken, 1 taken, 2 ready to hand in, 10 hidden until unlocked.
    public int jindu;
    public bool readyDone;
    public MainTaskNPC mainNPC = new MainTaskNPC();
    public GameObject npc;
    public TaskDialog[] dialog = new TaskDialog[0];
    public TaskDialog[] dialog2;
    public MainTaskReward reward = new MainTaskReward();
    public string ComplateInfo = string.Empty;
    // ';'-separated ids of tasks that shut this one out (see XmlControl.LookTaskPaiChi).
    public string ExcludeTask = string.Empty;

    /// <summary>A fresh copy with its own progress, so a table entry is never changed by a player.</summary>
    public virtual MainTask Copy()
    {
        return (MainTask)MemberwiseClone();
    }
}
