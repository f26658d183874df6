/*
 * Calls VipC.Select1 when OnEnabled is invoked, which lights the tip at index 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class VipActive : MonoBehaviour
{
	public VipControl VipC;
	
	public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnEnabled()
	{
		VipC.Select1();
	}
	
	public virtual void Main()
	{
		
	}
}
