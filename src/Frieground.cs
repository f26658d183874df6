/*
 * Sends ApplyBuff to Player or Enemy colliders staying inside this trigger, at most once every two
 * seconds.
 */
using UnityEngine;

public class Frieground : MonoBehaviour
{
    private float hittime;

    public virtual void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("Player") || col.CompareTag("Enemy"))
        {
            // The cooldown is one timestamp for the whole trigger, so a buff to one collider
            // delays buffs for all others inside.
            if (!(this.hittime + 2 >= UnityEngine.Time.time))
            {
                this.hittime = UnityEngine.Time.time;
                this.addbuff(col);
            }
        }
    }

    public virtual void addbuff(Collider col)
    {
        int[] obj = new int[4];
        obj[0] = -1;
        obj[1] = 11;
        obj[2] = 300;
        obj[3] = 3;
        col.SendMessage("ApplyBuff", obj, SendMessageOptions.DontRequireReceiver);
    }
}
