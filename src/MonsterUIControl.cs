using System;
using UnityEngine;

/// <summary>The monster panel of the main interface; it registers itself as AllManage.MonsterUICLStatic.</summary>
[Serializable]
public class MonsterUIControl : MonoBehaviour
{
    public virtual void Awake()
    {
        AllManage.MonsterUICLStatic = this;
    }
}
