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

    public virtual void OpenTowerPanel(bool win)
    {
        gameObject.SetActive(true);
        if (objWin) objWin.SetActive(win);
        if (objLose) objLose.SetActive(!win);
        if (labelFloor) labelFloor.text = UIControl.towerNum.ToString();
    }
}
