using System;

/// <summary>The counted deeds of an 8-player battlefield: flags taken and towers destroyed.</summary>
[Serializable]
public enum PVP8InfoType
{
    JIQIAO = 0,
    DESTORY = 1,
}
