using System;
using UnityEngine;

/// <summary>The trigger area around a task NPC in the scene; the task list looks them up.</summary>
[Serializable]
public class NPCTrigger : MonoBehaviour
{
}
