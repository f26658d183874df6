using System;
using UnityEngine;

/// <summary>The description box of a task in the task list; it shows or hides the reward item.</summary>
[Serializable]
public class TaskDescription : MonoBehaviour
{
    public TaskDescriptionItem item;

    public virtual void SetTaskinv(InventoryItem inv)
    {
        if (!item) return;
        item.gameObject.SetActive(true);
        item.inv = inv;
        item.ShowLabelName();
    }

    public virtual void NonTaskinv()
    {
        if (!item) return;
        item.inv = null;
        item.gameObject.SetActive(false);
    }
}
