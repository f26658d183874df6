/*
 * Serializable holder pairing an effect pool and prefab with two numbers.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffEffect
{
	public GameObjectPool effectPool;
	
	public GameObject effectprefab;
	
	public float up = 3.8f;
	
	public int cache;
}
