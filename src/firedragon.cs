using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class firedragon : MonoBehaviour
{

	public ParticleSystem[] emits;

	/// <summary>
	/// Plays every listed particle system 4.1 seconds after this coroutine starts.
	/// </summary>
	public virtual IEnumerator  StartEffect (){
		yield return new WaitForSeconds((( float )4.100000));
		for ( int i = 0; i < (emits).Length; i++ )
		{
			emits[i].Play();
		}
	}

	public virtual void  Start (){}

	// Pooled copies are switched off and on again, so each enable plays the effect once.
	public virtual void  OnEnable (){ StartCoroutine(StartEffect()); }

	public virtual void  Update (){}
}
