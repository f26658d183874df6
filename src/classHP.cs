/*
 * Serializable plain data holder with public fields and no behavior of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class classHP
{
    public float mi;
    public float ma;
    public Quaternion rot;
    public float gao;
    public int lv;
    public string name;
    public int rankLevel;
    public PlayerStatus ps;

    public classHP()
    {
    }
}
