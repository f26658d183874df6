/*
 * Start applies oldScale, which is zero unless set in the inspector; CloseNow saves the current
 * scale and then collapses the object to zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class WaringControl : MonoBehaviour
{

	public Vector3 oldScale;

	public virtual void  Start (){ transform.localScale = oldScale; }

	public virtual void  CloseNow (){
		oldScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}
}
