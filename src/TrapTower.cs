using System;
using UnityEngine;

/// <summary>The result panel of the trial tower (opened by UIControl.ShowTowerPanel): floor cleared or failed.</summary>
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

    public virtual void OpenTowerPanel(bool win)
    {
        gameObject.SetActive(true);
        if (objWin) objWin.SetActive(win);
        if (objLose) objLose.SetActive(!win);
        if (labelFloor) labelFloor.text = UIControl.towerNum.ToString();
    }
}
