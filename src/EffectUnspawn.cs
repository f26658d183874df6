/*
 * Returns this object to the shared effect pool under entry index i, through the registered
 * EffectGamepool.
 */
using System;
using UnityEngine;

[Serializable]
public class EffectUnspawn : MonoBehaviour
{
    public EffectUnspawn()
    {
    }

    public virtual void Unspawn(int i)
    {
        AllResources.EffectGamepoolStatic.UnspawnEffect(i, base.gameObject);
    }

    public virtual void Main()
    {
    }
}
