using System;
using UnityEngine;

/// <summary>A UI object switch held by UIControl (GameObjSwih); nothing reads it.</summary>
[Serializable]
public class GameObjectSwich : MonoBehaviour
{
}
