/*
 * When this trigger meets a collider tagged GUICube, it sends TriggerCube with message, needing no
 * receiver.
 */
using System;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class GUICube
	:
	MonoBehaviour
{
	public string message;
	
	public virtual void OnTriggerEnter(Collider Other)
	{
		if (Other.tag == "GUICube")
		{
			Other.SendMessage("TriggerCube", message, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Main()
	{
	}
}
