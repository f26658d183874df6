using System;

/// <summary>A defence tower's place in a lane battle: its team ("0" or "1") and the lane it guards.</summary>
[Serializable]
public class TowerClass
{
    public string team = string.Empty;
    public int posID;
}
