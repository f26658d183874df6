using System;
using UnityEngine;

/// <summary>The training panel's settings (instance): the cost shown for each training tier and
/// the VIP levels that unlock the higher tiers (v1, v2).</summary>
[Serializable]
public class TrainingViplevel : MonoBehaviour
{
	[NonSerialized] public static TrainingViplevel instance;
	public int shiBing;
	public int yongShi;
	public int qiShi;
	public int duJun;
	public int v1;
	public int v2;

	public virtual void Awake()
	{
		instance = this;
	}
}
