using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The task table and what the task scripts share (MainTaskWork, MainPersonStatus,
/// PlayerCollisionControl derive from it). The tasks are the ones a scene's XmlControl holds in
/// taskList; they join one table for all, by id. GetTaskAsId hands out a fresh copy, so the
/// progress a player writes into it never changes the table.
/// </summary>
[Serializable]
public class XmlControl : Photon.MonoBehaviour
{
    /// <summary>A task entry as the task scripts keep it on an object.</summary>
    [Serializable]
    public class TaskData
    {
        public string id = string.Empty;
        public MainTask task;
    }

    [NonSerialized]
    private static Dictionary<string, MainTask> tasks = new Dictionary<string, MainTask>();
    public MainTask[] taskList = new MainTask[0];
    // The ids of the tasks of this scene, rebuilt by SceneTaskInit.
    public UnityScript.Lang.Array SceneTaskList = new UnityScript.Lang.Array();

    // The subclasses have an Awake of their own, so the lists of the scene's XmlControls are joined
    // when the table is read (the player's MainPersonStatus reads it before MainTaskWork does).
    private static void JoinTable()
    {
        foreach (XmlControl x in FindObjectsOfType(typeof(XmlControl)))
            foreach (MainTask t in x.taskList)
                if (t != null && !string.IsNullOrEmpty(t.id)) tasks[t.id] = t;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        yield break;
    }

    public virtual MainTask GetTaskAsId(string id)
    {
        JoinTable();
        MainTask t;
        return id != null && tasks.TryGetValue(id, out t) ? t.Copy() : null;
    }

    /// <summary>Every task of the table is looked at in a scene; TaskObjectMakerInit sorts out which belong here.</summary>
    public virtual void SceneTaskInit(MainPlayerStatus player)
    {
        JoinTable();
        SceneTaskList = new UnityScript.Lang.Array();
        foreach (string id in tasks.Keys) SceneTaskList.Add(id);
    }

    /// <summary>
    /// The NPC that a task's target code names: the first four characters of doneType are an
    /// NPCInfo id, the answer is that row's NPCID (as DungeonControl.GetNPCIDAsID finds it).
    /// </summary>
    public virtual string GetItemIDAsLevel(string code)
    {
        int id;
        if (!AllManage.dungclStatic || !int.TryParse(code, out id)) return string.Empty;
        return AllManage.dungclStatic.GetNPCIDAsID(id.ToString());
    }

    /// <summary>
    /// False when the player has finished or holds one of the tasks that shut this one out
    /// (ExcludeTask, ';'-separated ids).
    /// </summary>
    public virtual bool LookTaskPaiChi(MainPlayerStatus player, string excludeTask)
    {
        if (player == null || string.IsNullOrEmpty(excludeTask)) return true;
        foreach (string id in excludeTask.Split(';'))
        {
            if (id == string.Empty) continue;
            if (player.doneTaskID != null && System.Array.IndexOf(player.doneTaskID, id) >= 0) return false;
            if (player.nowTask != null)
                foreach (PrivateTask p in player.nowTask)
                    if (p != null && p.id == id) return false;
        }
        return true;
    }

    public virtual void TaskDone(MainTask task)
    {
    }

    public virtual System.Collections.IEnumerator desP()
    {
        yield break;
    }

    public virtual void UseDaoju()
    {
    }

    public virtual void UseShangdian()
    {
    }
}
