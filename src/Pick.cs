/*
 * A breakable object that, on click or ApplyDamage, rolls 0 to 99 and passes the roll through a
 * Photon RPC to Bomba. Bomba plays the break animation and effect, disables the collider, spawns a
 * pickup chosen by the roll, retags itself as Ground, clears qiuai.objs if it points here, and
 * destroys the object five seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

public class Pick : MonoBehaviour
{
    private PhotonView photonView;
    private Transform dropped;
    private bool aa = true;

    public virtual void Awake()
    {
        this.photonView = (PhotonView) this.GetComponent(typeof(PhotonView));
        this.animation["idle"].wrapMode = WrapMode.ClampForever;
        this.animation.Stop();
        this.tag = "Neutral";
    }

    public virtual void OnClick()
    {
        this.ApplyDamage();
    }

    public virtual void ApplyDamage()
    {
        // The roll is made once by the caller and sent as the RPC argument, so receivers pick the
        // pickup type from the same value.
        int ttt = UnityEngine.Random.Range(0, 100);
        this.photonView.RPC("Bomba", new object[] { ttt });
    }

    [RPC]
    public virtual IEnumerator Bomba(int ttt)
    {
        if (this.aa)
        {
            this.aa = false;
            yield return new WaitForSeconds(0.3F);
            // Leaving here keeps aa false, so the object cannot break again.
            if (AllResources.EffectGamepoolStatic == null)
            {
                yield break;
            }
            this.animation.Play("idle");
            AllResources.EffectGamepoolStatic.SpawnEffect(105, this.transform);
            if ((bool)this.collider)
            {
                this.collider.enabled = false;
            }
            // Bands: 0 to 49 gives pickup 0 (50%), 50 to 69 pickup 1 (20%), 70 to 89 pickup 2
            // (20%), 90 to 99 pickup 3 (10%); ttt = 73 spawns pickup 2.
            if (ttt < 50)
            {
                AllResources.PickpoolStatic.SpawnPickup(0, this.transform);
            }
            else if ((ttt >= 50) && (ttt < 70))
            {
                AllResources.PickpoolStatic.SpawnPickup(1, this.transform);
            }
            else if ((ttt >= 70) && (ttt < 90))
            {
                AllResources.PickpoolStatic.SpawnPickup(2, this.transform);
            }
            else if (ttt >= 90)
            {
                AllResources.PickpoolStatic.SpawnPickup(3, this.transform);
            }
            this.tag = "Ground";
            if (qiuai.objs == this.transform)
            {
                qiuai.objs = null;
            }
            yield return new WaitForSeconds(5);
            // The effect pool is checked again after the wait; if it is gone the object is left in
            // place with aa false.
            if (AllResources.EffectGamepoolStatic == null)
            {
                yield break;
            }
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
}
