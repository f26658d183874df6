/*
 * Keeps the scene's npcAI components in one inspector-filled array and registers itself in
 * AllManage.npcclStatic on Awake, so other code can reach NPCs by id. Every lookup is a linear
 * scan that compares npcid strings. SetNPCTask, GetNPCAsID and GetNPCPosition stop at the first
 * match, while NPCGuanBi and SelectOneTaskAsNPC act on every match. When no npcid matches, lookups
 * return null or the zero vector.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using yuan;
using yuan.YuanMemoryDB;

[Serializable]
public class NPCControl : MonoBehaviour
{
    public npcAI[] NPCs;
    [NonSerialized]
    public static string NowGoID = string.Empty;

    public virtual void Awake()
    {
        AllManage.npcclStatic = this;
    }

    /// <summary>
    /// For each table row, every NPC whose npcid equals the row's NPCID text gets that row's name,
    /// title, talk and info columns. If several rows share an id, the NPC ends up with the values
    /// of the last such row.
    /// </summary>
    public virtual void SetNPCName(YuanTable yt)
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(yt.Rows);
        while (enumerator.MoveNext())
        {
            object value = enumerator.Current;
            YuanRow r = (YuanRow)RuntimeServices.Coerce(value, typeof(YuanRow));
            var npcs = NPCs;
            int count = ((System.Array)npcs).Length;
            for (var i = 0; i < count; i++)
            {
                if (npcs[i].npcid == r["NPCID"].YuanColumnText)
                {
                    npcs[i].setName(r["NPCName"].YuanColumnText, r["NPCTitle"].YuanColumnText, r["NPCTalk"].YuanColumnText, r["npcInfo"].YuanColumnText);
                    UnityRuntimeServices.Update(enumerator, r);
                }
            }

        }
    }

    /// <summary>
    /// Runs the matching NPC's SetTask coroutine on this component, so it lives as long as this
    /// object does, and returns that NPC's GameObject. When no id matches, no coroutine starts and
    /// null is returned.
    /// </summary>
    public virtual GameObject SetNPCTask(GameValue gv)
    {
        var i = 0;
        for (; i < NPCs.Length; i++)
        {
            if (NPCs[i].npcid == gv.npcid)
            {
                StartCoroutine_Auto(NPCs[i].SetTask(gv));
                return NPCs[i].gameObject;
            }
        }

        return null;
    }

    public virtual npcAI GetNPCAsID(string id)
    {
        var i = 0;
        for (; i < NPCs.Length; i++)
        {
            if (NPCs[i].npcid == id)
            {
                return NPCs[i];
            }
        }

        return null;
    }

    public virtual Vector3 GetNPCPosition(string id)
    {
        for (var i = 0; i < NPCs.Length; i++)
        {
            if (NPCs[i].npcid == id)
            {
                return NPCs[i].gameObject.transform.position;
            }
        }
        // default(Vector3) is (0,0,0), which looks the same as an NPC standing at the origin.
        return default(Vector3);
    }

    public virtual void NPCGuanBi(string id)
    {
        for (var i = 0; i < NPCs.Length; i++)
        {
            if (NPCs[i].npcid == id)
            {
                StartCoroutine_Auto(NPCs[i].GuanBiFuHao());
            }
        }
    }

    public virtual void SelectOneTaskAsNPC(MainTask task, string id)
    {
        for (var i = 0; i < NPCs.Length; i++)
        {
            if (NPCs[i].npcid == id)
            {
                NPCs[i].OpenNPCInfo(task);
            }
        }
    }
}
