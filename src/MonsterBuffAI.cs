/*
 * Passes a buff to the monster's current target when it enters this trigger, then makes obj die.
 * Start caches obj's MonsterAI and MonsterStatus, so obj must be assigned before Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class MonsterBuffAI : MonoBehaviour
{
    private MonsterAI mAI;
    private MonsterStatus ms;
    public GameObject obj;
    public int buffID;
    public int buffValue;
    public int buffTime;

    public virtual void Start()
    {
        mAI = (MonsterAI)obj.GetComponent(typeof(MonsterAI));
        ms = (MonsterStatus)obj.GetComponent(typeof(MonsterStatus));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            // Only the collider the AI is targeting counts; any other Enemy-tagged collider passes
            // through without effect.
            if (mAI.targetm == other.transform)
            {
                var buffInfo = new int[4];
                buffInfo[0] = ms.PlayerID;
                buffInfo[1] = buffID;
                buffInfo[2] = buffValue;
                buffInfo[3] = buffTime;
                other.SendMessage("ApplyBuff", buffInfo, SendMessageOptions.DontRequireReceiver);
                obj.SendMessage("RPCDie", buffInfo, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual void Main()
    {
    }
}
