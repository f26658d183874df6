/*
 * Serializable record of one arena result row, holding display strings plus item and status
 * references.
 */
using UnityEngine;
[System.Serializable]
public class ArenaSettlement
{
    public string name;
    public string icon;
    public string jisha;
    public string siwang;
    public string jiqiao;
    public string rongyu;
    public ArenaItem at;
    public PlayerStatus pls;
}
