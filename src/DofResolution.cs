/*
 * Three resolution levels numbered 2 to 4, with High the lowest value.
 */
using System;
[System.Serializable]
public enum DofResolution : int
{
    High = 2,
    Medium = 3,
    Low = 4,
}
