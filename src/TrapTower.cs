using System;
using UnityEngine;

/// <summary>The trial tower's panel (UIControl.ShowTowerPanel → show47, from level 15): its entry, and a floor's result, cleared or failed.</summary>
[Serializable]
public class TrapTower : MonoBehaviour
{
    [NonSerialized]
    public static TrapTower instance;
    public GameObject objWin;
    public GameObject objLose;
    public UILabel labelFloor;

    public virtual void Awake()
    {
        instance = this;
    }

    public virtual void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>The entry button: the server answers the floor and difficulty (UIControl.TrappedtowerLoadLevel).</summary>
    public virtual void EnterTower()
    {
        InRoom.GetInRoomInstantiate().TrappedTower();
    }

    // The last floor's result, 1 cleared, 0 failed (-1: none yet), which the panel shows once it is shown.
    private int result = -1;

    public virtual void OpenTowerPanel(bool win)
    {
        result = win ? 1 : 0;
        gameObject.SetActive(true);
        ShowResult();
        if (labelFloor) labelFloor.text = UIControl.towerNum.ToString();
    }

    // Showing the panel (UIAllPanelControl.showThisPanel) switches all its children on: the result is shown again after it.
    public virtual void LateUpdate()
    {
        if (result >= 0) ShowResult();
    }

    private void ShowResult()
    {
        if (objWin) objWin.SetActive(result == 1);
        if (objLose) objLose.SetActive(result == 0);
    }
}
