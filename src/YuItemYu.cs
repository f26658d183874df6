using System;
using UnityEngine;

/// <summary>One side of the roasting fish: while it may roast (canKao) its heat (shuzhi) rises for
/// every second it stays in the fire's trigger.</summary>
[Serializable]
public class YuItemYu : MonoBehaviour
{
	public bool canKao;
	public float shuzhi;

	public virtual void OnTriggerStay(Collider other)
	{
		if (canKao) shuzhi += Time.deltaTime;
	}
}
