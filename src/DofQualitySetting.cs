/*
 * Two quality choices, numbered from 1: background only, or background and foreground.
 */
using System;
using UnityEngine;
[System.Serializable]
public enum DofQualitySetting : int
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
