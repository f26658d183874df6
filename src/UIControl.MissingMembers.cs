using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The UIControl members that callers use and no other piece declares.
/// </summary>
public partial class UIControl : Song
{
	/// <summary>The unlock rules that lookCanShowRealButtonAsID tests (slots 0-5).</summary>
	public ButtonsActive[] buttonsActives;

	/// <summary>The real-build buttons, one per level bracket of GetRealButtonsID.</summary>
	public Transform[] Realbuild;

	/// <summary>The right step label of the navigation bar, and the list it slides.</summary>
	public Transform LabelButtonStepRight;
	public UIGrid parentListC;

	/// <summary>The buy-info request that the blood-store panel sends through RunOpenLoading.</summary>
	internal Action RequestBuyInfoAction { get { return RequestBuyInfo; } }

	/// <summary>One frame of MainTweenMove's tweens: the list slides to the tween's value.</summary>
	public virtual void InvkoeInvoke(GameObject target, int times)
	{
		Vector3 p = parentListC.transform.localPosition;
		p.x = TweenInt.value;
		parentListC.transform.localPosition = p;
	}

	/// <summary>Waits three frames, then lets the current NPC show its other tasks, if any.</summary>
	public virtual IEnumerator FindNpcOtherTask() { return new FindNpcOtherTaskGenerator(this).GetEnumerator(); }
}
