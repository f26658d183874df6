using System;
using UnityEngine;

/// <summary>The store's item list (AllManage.storeItemCL).</summary>
[Serializable]
public class StoreItemControl : MonoBehaviour
{
	public virtual void Awake()
	{
		AllManage.storeItemCL = this;
	}
}
