/*
 * Makes an object explode once it is clicked or sent ApplyDamage. Bomba emits particles for three
 * seconds, then damages and pushes every collider within 15 units, retags itself as Ground, and
 * destroys itself over Photon five seconds later. While enabled it holds a local instance ID from
 * PlayerUtil, which goes out as the first value of each damage message.
 */
using System;
using System.Collections;
using UnityEngine;

public class Bombtong : MonoBehaviour
{
    private ParticleEmitter emitter;
    private PhotonView photonView;
    private int damage = 1;
    private bool aa = true;
    private int LocalInstanceID;
    private float explosionRadius = 15F;

    public virtual void Awake()
    {
        this.photonView = (PhotonView) this.GetComponent(typeof(PhotonView));
        this.emitter = (ParticleEmitter) this.transform.Find("Particle").GetComponent(typeof(ParticleEmitter));
        this.animation["idle"].wrapMode = WrapMode.ClampForever;
        this.animation.Stop();
        this.tag = "Neutral";
    }

    public virtual void OnClick()
    {
        this.ApplyDamage();
    }

    public virtual void OnEnable()
    {
        this.LocalInstanceID = PlayerUtil.GetNewLocalInstanceID();
        PlayerUtil.RegisterNewLocalObject(this.LocalInstanceID);
    }

    public virtual void OnDisable()
    {
        PlayerUtil.UnregisterLocalObject(this.LocalInstanceID);
    }

    public virtual void ApplyDamage()
    {
        this.StartCoroutine(this.Bomba());
    }

    public virtual IEnumerator Bomba()
    {
        // aa is cleared here and set again only just before destruction, so clicks during the fuse
        // start coroutines that end at once.
        if (this.aa)
        {
            this.aa = false;
            this.emitter.emit = true;
            yield return new WaitForSeconds(3);
            try
            {
                // Damage grows with dungeon level: level 2 gives 2 * 100 + 50 = 250 at the centre.
                // Exceptions here are swallowed, so a failure part way still lets the wait and
                // destroy below run.
                this.damage = DungeonControl.level * 100 + 50;
                this.emitter.emit = false;
                this.animation.Play("idle");
                AllResources.EffectGamepoolStatic.SpawnEffect(112, this.transform);
                this.Bomb(this.damage);
                if ((bool)this.collider)
                {
                    this.collider.enabled = false;
                }
                this.tag = "Ground";
                if (qiuai.objs == this.transform)
                {
                    qiuai.objs = null;
                }
            }
            catch (Exception)
            {
            }
            yield return new WaitForSeconds(5);
            try
            {
                this.aa = true;
                PhotonNetwork.Destroy(this.gameObject);
            }
            catch (Exception)
            {
            }
        }
    }

    public virtual void Bomb(int explosionDamage)
    {
        Vector3 vector = this.transform.position;
        Collider[] array = UnityEngine.Physics.OverlapSphere(vector, this.explosionRadius);
        for (int i = 0; i < array.Length; i++)
        {
            Collider collider = array[i];
            Vector3 b = collider.ClosestPointOnBounds(vector);
            float num = Vector3.Distance(b, vector);
            // Falloff is linear from the nearest point of each collider's bounds: with radius 15
            // and damage 250, a collider 6 units away gets (1 - 0.4) * 250 = 150.
            float num2 = 1F - UnityEngine.Mathf.Clamp01(num / this.explosionRadius);
            num2 *= explosionDamage;
            // Payload is the source instance ID, the scaled damage twice, the constant 3 and the
            // dungeon level.
            int[] obj = new int[5];
            obj[0] = this.LocalInstanceID;
            obj[1] = (int) num2;
            obj[2] = (int) num2;
            obj[3] = 3;
            obj[4] = DungeonControl.level;
            collider.SendMessageUpwards("ApplyDamage", obj, SendMessageOptions.DontRequireReceiver);
        }
        // The sphere is queried again for the push, so it sees colliders as they are after the
        // damage messages.
        array = UnityEngine.Physics.OverlapSphere(vector, this.explosionRadius);
        int j = 0;
        Collider[] array2 = array;
        for (int k = array2.Length; j < k; j++)
        {
            Collider collider2 = array2[j];
            if ((bool)collider2.rigidbody)
            {
                collider2.rigidbody.AddExplosionForce(10, vector, this.explosionRadius, 3F);
            }
        }
    }
}
