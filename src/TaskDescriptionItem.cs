using System;
using UnityEngine;

/// <summary>The reward item line of a task description: the item's name in its quality colour.</summary>
[Serializable]
public class TaskDescriptionItem : MonoBehaviour
{
    public InventoryItem inv;
    public UILabel LabelName;

    public virtual void ShowLabelName()
    {
        if (LabelName == null) return;
        LabelName.text = inv == null ? string.Empty : AllManage.AllMge.GetColorAsQuality(inv.itemQuality) + inv.itemName;
    }
}
