/*
 * A pickup that heals whichever collider carrying a PlayerStatus enters its trigger, then asks all
 * clients through a Photon RPC to play its animation, particles, sound and effect before
 * destroying it. Health restored scales with dungeon level and mana gets half of it.
 */
using System;
using System.Collections;
using UnityEngine;

public class Jitang : MonoBehaviour
{
    private ParticleEmitter emitter;
    private PhotonView photonView;
    private bool aa = true;
    public int amount = 1;
    public AudioClip sound;

    public virtual void Awake()
    {
        this.photonView = (PhotonView) this.GetComponent(typeof(PhotonView));
        this.emitter = (ParticleEmitter) this.transform.Find("Particle").GetComponent(typeof(ParticleEmitter));
        this.animation["jitang"].wrapMode = WrapMode.ClampForever;
        this.animation.Stop();
        this.aa = true;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (this.aa)
        {
            PlayerStatus playerStatus = (PlayerStatus) col.GetComponent(typeof(PlayerStatus));
            if (playerStatus == null)
            {
                return;
            }
            // Level 3 gives 3 * 28 + 50 = 134 health and (int)(134 * 0.5) = 67 mana.
            this.amount = DungeonControl.level * 28 + 50;
            playerStatus.AddHealth(this.amount);
            playerStatus.AddMana((int) (this.amount * 0.5F));
            this.photonView.RPC("Bomba", PhotonTargets.All);
        }
    }

    [RPC]
    public virtual IEnumerator Bomba()
    {
        // aa is never set back to true, so once Bomba runs this client heals nobody else.
        this.aa = false;
        this.animation.Play("jitang");
        yield return new WaitForSeconds(0.3F);
        if ((bool)this.emitter)
        {
            this.emitter.emit = true;
        }
        if ((bool)this.sound)
        {
            AudioSource.PlayClipAtPoint(this.sound, this.transform.position, 1F);
        }
        AllResources.EffectGamepoolStatic.SpawnEffect(72, this.transform);
        yield return new WaitForSeconds(0.5F);
        if ((bool)this.emitter)
        {
            this.emitter.emit = false;
        }
        yield return new WaitForSeconds(5);
        // Any exception from the networked destroy is swallowed.
        try
        {
            PhotonNetwork.Destroy(this.gameObject);
        }
        catch (Exception)
        {
        }
    }
}
