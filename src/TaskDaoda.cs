/*
 * Marks a spot for a task. SetTask stores the task and its MainTaskWork from a GameValue, and any
 * collider tagged Player that enters reports TaskValueType.monster for that task.
 */
using System;
using UnityEngine;

[Serializable]
public class TaskDaoda : MonoBehaviour
{
    public MainTask task;
    public MainTaskWork mtw;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void SetTask(GameValue g)
    {
        task = g.task;
        mtw = g.mtw;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // mtw is used unchecked, so SetTask must run before a player can enter.
        if (other.CompareTag("Player")) mtw.TaskInfoValue(task, TaskValueType.monster);
    }
}
