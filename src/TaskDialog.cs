/*
 * Serializable holder of three strings, npcLog, playerLog and npcId, with no defaults.
 */
using System;

[Serializable]
public class TaskDialog
{
    public string npcLog;
    public string playerLog;
    public string npcId;

}
