/*
 * Activating this object also sets its parent GameObject active.
 */
using UnityEngine;

[System.Serializable]
public class EnableParentOn : MonoBehaviour
{
	public virtual void OnEnable ()
	{
		transform.parent.gameObject.active = true;
	}
	
	public virtual void Main ()
	{
	}
}
