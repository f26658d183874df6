using System;

/// <summary>What an activity task button does: take the task, hand it in, or show it in progress.</summary>
[Serializable]
public enum TaskFunType
{
    Accept = 0,
    Finish = 1,
    Doing = 2,
}
