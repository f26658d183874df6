using System;
using UnityEngine;

/// <summary>One tutorial: the localisation keys of its steps and the controls each step points at.</summary>
[Serializable]
public class JiaoChengInfo
{
    public string[] str = new string[0];
    public GameObject[] obj = new GameObject[0];
}
