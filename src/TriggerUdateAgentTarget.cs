/*
 * When a collider tagged Player enters this trigger, it is sent a DaoDa message; no receiver is
 * required.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerUdateAgentTarget : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			other.SendMessage("DaoDa", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
