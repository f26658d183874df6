/*
 * Hands a ProducedObject to the main character's CreateTaskObject message once. This happens
 * either automatically after Start waits for the character, or when the local player enters the
 * trigger. The once flag, reset in OnEnable, stops both paths from firing. Each path disables the
 * collider and destroys this object, except for a guaiwu task at jindu 1, where the object stays.
 * MonsterDie only sets clear.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class SceneTaskObjectMaker : MonoBehaviour
{
    private bool once;
    public ProducedObject produced;
    public Collider col;
    public PlayerStatus ps;
    public string npcID;
    public bool clear;

    public virtual void Awake()
    {
        if (UIControl.mapType == MapType.zhucheng)
        {
        }
    }

    public virtual void OnEnable()
    {
        once = true;
    }

    /// <summary>
    /// Waits three frames and then until PlayerStatus.MainCharacter exists. Tasks of type daoda are
    /// skipped here, so they only go through OnTriggerEnter.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return null;
        yield return null;
        yield return null;
        while (PlayerStatus.MainCharacter == null)
        {
            yield return null;
        }

        if (!ReferenceEquals(produced, null) && once && produced.task.taskType != MainTaskType.daoda)
        {
            produced.spawnObj = gameObject;
            PlayerStatus.MainCharacter.SendMessage("CreateTaskObject", produced, SendMessageOptions.DontRequireReceiver);
            once = false;
            clear = false;
            col.enabled = false;
            if (produced.task.jindu == 1 && produced.task.taskType == MainTaskType.guaiwu) yield break;
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ps = (PlayerStatus)other.GetComponent(typeof(PlayerStatus));
            if (ps == null)
            {
                return;
            }

            // PlayerUtil.isMine restricts the hand-off to the local player's own character, so
            // other players entering do nothing.
            if (PlayerUtil.isMine(ps.instanceID) && !ReferenceEquals(produced, null) && once)
            {
                produced.spawnObj = gameObject;
                other.SendMessage("CreateTaskObject", produced, SendMessageOptions.DontRequireReceiver);
                once = false;
                clear = false;
                col.enabled = false;
                if (produced.task.jindu == 1 && produced.task.taskType == MainTaskType.guaiwu) return;
                Destroy(gameObject);
            }
        }
    }

    public virtual void SetNPCID(string id)
    {
        npcID = id;
    }

    public virtual void MonsterDie()
    {
        clear = true;
    }
}
