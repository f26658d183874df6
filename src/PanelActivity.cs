using System;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>
/// The activity panel: the selected activity row (yrSelect) and what its enter button does, read
/// from the character's "ActivtyTask" list of "taskID,state" entries (1 taken, 3 done).
/// </summary>
[Serializable]
public class PanelActivity : MonoBehaviour
{
	public YuanRow yrSelect;
	public TaskFunType taskFunType;
	public BtnDisable btnEnter;

	/// <summary>Not taken: Accept; taken and ready to hand in: Finish; taken: Doing; done: disabled.</summary>
	public virtual void SetTaskFun()
	{
		if (yrSelect == null) return;
		string id = yrSelect["ActivityTaskID"].YuanColumnText;
		string state = string.Empty;
		foreach (string entry in InventoryControl.yt.Rows[0]["ActivtyTask"].YuanColumnText.Split(';'))
		{
			string[] parts = entry.Split(',');
			if (parts.Length > 1 && parts[0] == id) state = parts[1];
		}
		btnEnter.Disable = state == "3";
		if (state == string.Empty) taskFunType = TaskFunType.Accept;
		else
		{
			MainTask task = AllManage.mtwStatic ? AllManage.mtwStatic.GetTaskAsId(id) : null;
			taskFunType = task != null && task.jindu == 2 ? TaskFunType.Finish : TaskFunType.Doing;
		}
	}

	/// <summary>Shows the selected activity again after its task was handed in.</summary>
	public virtual void SetItem()
	{
		SetTaskFun();
	}
}
