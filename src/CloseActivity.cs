/*
 * show0 starts the shared UIALLPCStatic.show0 coroutine on this component, so disabling this
 * object stops it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class CloseActivity : MonoBehaviour
{

	public virtual void  Start (){}

	public virtual void  show0 (){ StartCoroutine_Auto(AllManage.UIALLPCStatic.show0()); }
}
