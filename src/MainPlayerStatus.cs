using System;

/// <summary>
/// The task state of the local player, rebuilt by MainPersonStatus from the saved row: the tasks
/// held now (ten slots, a null slot is free), the finished task ids and the maps done with their
/// difficulty.
/// </summary>
[Serializable]
public class MainPlayerStatus
{
    public PrivateTask[] nowTask = new PrivateTask[10];
    public string[] doneTaskID = new string[0];
    public TaskMap[] doneTaskMap = new TaskMap[0];
    public int level;
    public int pro;
}
