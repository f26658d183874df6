/*
 * When something is dropped and ItemMove.mInv holds an item, starts the soul control's ButtonDesDS
 * coroutine with it and turns the particle emitter on for 0.1 seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SoulDesButton : MonoBehaviour
{
	public SoulControl soucl;

	public BagItem bagit;

	public ItemMove itemMove;

	public ParticleEmitter emits;

	public virtual System.Collections.IEnumerator OnDrop(GameObject go)
	{
		if (!RuntimeServices.EqualityOperator(ItemMove.mInv, null))
		{
			StartCoroutine_Auto(soucl.ButtonDesDS(ItemMove.mInv));
			emits.emit = true;
			yield return new WaitForSeconds(0.1f);
			emits.emit = false;
		}
	}

	public virtual void Main()
	{
	}
}
