using System;
using UnityEngine;

/// <summary>The NGUI on-screen joystick held by AllManage and ButtonJoystick; nothing reads it.</summary>
[Serializable]
public class NGUIJoystick : MonoBehaviour
{
}
