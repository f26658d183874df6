/*
 * Serializable pairing of a MainTask and TaskinfoParent with an id and two counters.
 */
using System;

[Serializable]
public class PrivateTask
{
    public string id;
    public int jindu;
    public int doneNum;
    public MainTask task;
    public TaskinfoParent taskInfo;

}
