/*
 * Monster task hook: once SetTask supplies a task and its MainTaskWork, a Player-tagged collider
 * entering the trigger plays idle and reports the task as a monster event.
 */
using System;
using UnityEngine;

[Serializable()]
public class xiaoguaiAI : MonoBehaviour
{
    public MainTask task;
    private MainTaskWork mtw;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            animation.Play("idle");
            mtw.TaskInfoValue(task, TaskValueType.monster);
        }
    }


    public virtual void SetTask(GameValue g)
    {
        task = g.task;
        mtw = g.mtw;
    }
}
