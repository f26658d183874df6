/*
 * Per-step combo settings: animation, impact sound, damage multiplier, lunge cap, projectile,
 * buff, effect.
 */
using System;
using UnityEngine;

[Serializable]
public class ComboAttack
{
	public AnimationClip animation;

	public AudioClip impact;

	public float HitPoint = 1f;

	public int qianjin;

	public GameObject fxobject;

	public fxType fxtype;

	public int EffectID;
}
