// A map scene's task data as set in the editor (used by SceneData.Layouts): the task list that its
// MainTaskWork holds (XmlControl.taskList) with its task object maker prefab, and the task NPCs
// standing in it. List and NPCs come from the server stand-in's tables, so that scene and server
// agree: the Task rows, and the NPCInfo rows of the map with isTaskNPC 1 (10 units apart along x).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using yuan.YuanMemoryDB;

public static class MapData
{
    /// <summary>The task list of MainTaskWork: every Task row.</summary>
    public static MainTask[] Tasks() => Boot.Server == null ? new MainTask[0] : Boot.Server.Tables["Task"].Rows.Select(Task).ToArray();

    /// <summary>MainTaskWork's task object maker: a prefab, not a scene object, so that clearing the scene's makers keeps it.</summary>
    public static SceneTaskObjectMaker Maker()
    {
        var go = (GameObject)Resources.Load("SceneTaskObjectMaker");
        var maker = go.GetComponent<SceneTaskObjectMaker>() ?? go.AddComponent<SceneTaskObjectMaker>();
        if (!maker.col) maker.col = go.AddComponent<BoxCollider>();
        return maker;
    }

    /// <summary>NPCControl's NPCs: one object (npcAI with its Animation) for each task NPC of the loaded map.</summary>
    public static void PlaceNPCs(NPCControl control)
    {
        var npcs = new List<npcAI>();
        if (Boot.Server != null && Application.loadedLevelName.StartsWith("Map"))
        foreach (var r in Boot.Server.Tables["NPCInfo"].Rows.Where(r => r["isTaskNPC"].YuanColumnText == "1" && r["MapID"].YuanColumnText == Application.loadedLevelName.Substring(3)))
        {
            var go = Scene.Make("NPC" + r["NPCID"].YuanColumnText, null, typeof(Animation), typeof(npcAI));
            go.tag = "NPC"; // as the minimap (Minimap, Minimapinfo) and the auto-targeting (qiuai) find them
            go.transform.position = new Vector3(2 + 10 * npcs.Count, 0, 0);
            var npc = go.GetComponent<npcAI>();
            npc.npcid = r["NPCID"].YuanColumnText;
            npc.task = new MainTask[0];
            npcs.Add(npc);
        }
        control.NPCs = npcs.ToArray();
    }

    static MainTask Task(YuanRow r)
    {
        System.Func<string, string> c = name => r[name].YuanColumnText;
        var t = new MainTask
        {
            id = c("id"), taskName = c("taskName"), leixing = int.Parse(c("leixing")), taskType = (MainTaskType)int.Parse(c("taskType")),
            doneType = c("doneType"), doneItem = c("doneItem") == "" ? null : c("doneItem"), // no item: null, as MainTaskWork tests it
            doneNum = int.Parse(c("doneNum")),
            ComplateInfo = c("ComplateInfo"), ExcludeTask = c("ExcludeTask"), dialog = Dialog(c("dialog")), dialog2 = Dialog(c("dialog2")),
        };
        t.mainNPC.id = c("npcID");
        t.mainNPC.map = c("npcMap");
        t.reward = new MainTaskReward { gold = int.Parse(c("gold")), exp = int.Parse(c("exp")), rank = int.Parse(c("rank")), itemId = c("itemId"), taskDescription = c("taskDescription") };
        return t;
    }

    // Lines "npcLog|playerLog" separated by ';'.
    static TaskDialog[] Dialog(string text) =>
        text == string.Empty ? new TaskDialog[0] : text.Split(';').Select(d => d.Split('|')).Select(p => new TaskDialog { npcLog = p[0], playerLog = p.Length > 1 ? p[1] : string.Empty }).ToArray();
}
