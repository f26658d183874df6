/*
 * Shows a PrivateTask's progress as "done/needed" on a label, for example "3/10" for 3 of 10.
 * FindWay is forwarded to the MainTaskWork found in the scene at Start, so SetTask must run before
 * FindWay.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TaskinfoParent : MonoBehaviour
{
    public PrivateTask ptask;
    public MainTaskWork mtw;
    public UILabel LabeltaskInfo;
    private string useStr;

    public virtual void Start()
    {
        mtw = (MainTaskWork)FindObjectOfType(typeof(MainTaskWork));
    }

    public virtual void Update()
    {
    }

    public virtual void SetTask(PrivateTask t)
    {
        ptask = t;
        useStr = ptask.doneNum + "/" + ptask.task.doneNum;
        LabeltaskInfo.text = useStr + "\n";
    }

    public virtual void FindWay()
    {
        mtw.FindWay(ptask);
    }
}
