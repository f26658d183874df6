/*
 * Represents one row of the active-task list: it holds a PrivateTask and forwards clicks to its
 * owning TaskNowControl. FindWay marks this row selected and then shows its details, and SelectMe
 * also makes the task current in AllManage.taskILStatic.
 */
using System;
using UnityEngine;
[Serializable()]
public class TaskNowControlItem : MonoBehaviour
{
	public TaskNowControl TaskNowCL;
	public PrivateTask pTask;
	public UILabel TextTaskName;
	public string[] strLeiXing;
	public UISprite SpriteLeiXing;
	public UISprite biankuang;

	public TaskInfoList TaskInfost;
	public int id;
	public virtual void Start()
	{

	}
	public virtual void Update()
	{

	}
	public virtual void ShowNowTaskItem(PrivateTask p)
	{
		this.pTask = p;
		this.TextTaskName.text = "(" + UIControl.taskLeixingStrs[this.pTask.task.leixing] + ")" + p.task.taskName;
		// strLeiXing needs an entry for every leixing value a task can carry.
		this.SpriteLeiXing.spriteName = this.strLeiXing[this.pTask.task.leixing];
	}
	public virtual void FindWay()
	{
		this.TaskNowCL.SelectOneInv(this);
		this.TaskNowCL.ShowTaskInfo(this.pTask, this.id);
	}
	public virtual void otherFindWay()
	{
		this.TaskInfost.setNow(this.pTask);
		this.TaskInfost.FindWay();
	}
	public virtual void SelectMe()
	{
		if (this.pTask != null)
		{
			AllManage.taskILStatic.setNow(this.pTask);
		}
		this.biankuang.enabled = true;
	}
	public virtual void DontSelectMe()
	{
		this.biankuang.enabled = false;
	}
	static void Main()
	{
	}
}
