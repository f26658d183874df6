/*
 * Passes the name of each entering collider tagged VipCube to VipControl to light the matching
 * tip.
 */
using UnityEngine;

[global::System.Serializable]
public class VipTrigger : MonoBehaviour
{
	public VipControl Vipcl;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("VipCube")) Vipcl.TriggerOnAsID(other.name);
	}
	
	public virtual void Main()
	{
		
	}
}
