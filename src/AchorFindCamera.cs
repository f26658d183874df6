using UnityEngine;

/// <summary>
/// 控制UI 2d
/// </summary>
[System.Serializable]
public class AchorFindCamera : MonoBehaviour
{
    /// <summary>
    /// 自适应脚本
    /// </summary>
    public UIAnchor anch;
	
	/// <summary>
	/// Points the NGUI anchor at the shared UI camera; requires a UIAnchor on the same object.
	/// </summary>
	public virtual void Start ()
    {
        anch = (UIAnchor)GetComponent(typeof(UIAnchor));  
        anch.uiCamera = UIControl.UICamStatic;
	}
}
