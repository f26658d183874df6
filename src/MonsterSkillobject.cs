/*
 * Runs one monster skill instance from start to removal. An instance with PlayerID 0 only disables
 * its collider. Otherwise it picks the enemy tag, sends scopesy and then findtargetp with a frame
 * between them, and plays a mid effect. After waiting skillTime it removes itself through
 * DestroyOb. Trigger contacts with enemy-tagged colliders go through SkillFX, which sends damage
 * and buffs at most once every 1.5 seconds.
 */
using System;
using System.Collections;


[System.Serializable]
public class MonsterSkillobject : UnityEngine.MonoBehaviour
{
    public PhotonView photonView;
    public string selftag;
    public int skilltype;
    public int skilltime;
    public int scope;
    public UnityEngine.Vector3 targetp;
    public int PlayerID;
    public int Damagetype;
    public int attackerLV = 1;
    public int mideffectID;
    public int endeffectID;
    public int damage;
    public int buffID;
    public int buffvalue;
    public int bufftime;
    private string Enemytag;
    public float skillTime = 0.5f;
    private float hittime;


    public virtual IEnumerator Start()
    {
        yield return null;
        // With PlayerID 0 no RPCs are sent and no destroy is scheduled.
        if (PlayerID == 0)
        {
            collider.enabled = false;
            yield break;
        }

        if (selftag == "Enemy" || selftag == "Neutral") Enemytag = "Player";
        else if (selftag == "Player") Enemytag = "Enemy";
        photonView.RPC("scopesy", scope, skilltype, skilltime);
        // One frame separates the two RPCs so scopesy's settings are in place before findtargetp
        // copies skillTime.
        yield return null;
        photonView.RPC("findtargetp", targetp);
        if (mideffectID != 0) photonView.RPC("PlayEffect", mideffectID);
        // Reads skillTime only now, after findtargetp may have overwritten it.
        yield return new UnityEngine.WaitForSeconds(skillTime);
        StartCoroutine(DestroyOb(mideffectID));
    }


    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        // hittime is shared by all colliders, so the cooldown is 1.5 seconds for the whole object,
        // not per target.
        if (col.CompareTag(Enemytag) && !(hittime + 1.5f >= UnityEngine.Time.time))
        {
            hittime = UnityEngine.Time.time;
            SkillFX(col);
        }
    }


    public virtual IEnumerator OnTriggerStay(UnityEngine.Collider col)
    {
        if (col.CompareTag(Enemytag))
        {
            // Waits a frame before the cooldown check.
            yield return null;
            if (!(hittime + 1.5f >= UnityEngine.Time.time))
            {
                hittime = UnityEngine.Time.time;
                SkillFX(col);
            }
        }
    }


    public virtual void SkillFX(UnityEngine.Collider col)
    {
        if (col == null) return;
        // Payload order: PlayerID, damage twice, Damagetype, attackerLV.
        var weaponda = new int[] {PlayerID, damage, damage, Damagetype, attackerLV};
        col.SendMessage("ApplyDamage", weaponda, UnityEngine.SendMessageOptions.DontRequireReceiver);
        var value = buffvalue;
        // For these buff IDs buffvalue is a percentage of damage: buffvalue 20 with damage 150
        // gives 30.
        if (buffID >= 11 && buffID <= 16 || buffID >= 34 && buffID <= 38) value = (int) (buffvalue * damage * 0.01f);
        // IDs 16 and below, and 34 to 38, send a buff; IDs 17 to 33 and above 38 send damage only.
        if (buffID <= 16 || buffID >= 34 && buffID <= 38)
        {
            var buffs = new int[] {PlayerID, buffID, value, bufftime};
            col.SendMessage("ApplyBuff", buffs, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }

        if (endeffectID != 0) photonView.RPC("PlayEffect", endeffectID);
        // Skill type 5 is removed on its first hit.
        if (skilltype == 5) StartCoroutine(DestroyOb(mideffectID));
    }


    public virtual IEnumerator DestroyOb(int mideffectID)
    {
        // The effect removal and huandong go out two frames before the object is destroyed; any
        // exception from Destroy is swallowed.
        photonView.RPC("UnEffect", mideffectID);
        photonView.RPC("huandong", 1, transform.position);
        yield return null;
        yield return null;
        {
            try
            {
                PhotonNetwork.Destroy(gameObject);
            }
            catch (System.Exception)
            {
            }
        }
    }


    [UnityEngine.RPC]
    public virtual void huandong(int ID, UnityEngine.Vector3 position)
    {
        newCamera.huandong(ID, position);
    }


    [UnityEngine.RPC]
    public virtual void PlayEffect(int i)
    {
        AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
    }


    [UnityEngine.RPC]
    public virtual void UnEffect(int i)
    {
        // Sends Unspawn with the effect ID to this object and all its children.
        gameObject.BroadcastMessage("Unspawn", i, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
}
