/*
 * Rewires UIButtonMessage components that have no target. When @bool is set, it briefly activates
 * inactive child objects so they can be found, and matches each untargeted button to another
 * button with the same functionName and a target. It then attaches a ButtonMessageItem to the
 * untargeted button, recording that target's name. Matched targets are gathered into allTarget,
 * which ButtonMessageItem later reads back by name through AllManage.buttonMessCL, set in Awake;
 * the objects are deactivated again afterwards.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMessageControl : MonoBehaviour
{	
	public bool  @bool ;
	public GameObject[] allTarget ;
	public Transform[] TransNotActive ;
	public UIButtonMessage[] btnMessg ;
	public void  Awake (){
		AllManage.buttonMessCL = this;
	}
	
	public void  Update (){
		if (@bool) {
			@bool = false;
			Transform[] array = null;
			int j = 0;
			array = (Transform[])FindObjectsOfType(typeof(Transform));
			j = 0;
			while (j < array.Length) {
				// Iterating a Transform walks its direct children, so inactive children of any
				// found Transform are collected.
				foreach (Transform i in array[j]) {
					if (!i.gameObject.active) {
						addTrans(i);
					}
				}
				j++;
			}
			j = 0;
			while (j < TransNotActive.Length) {
				// Activation is needed because FindObjectsOfType skips inactive objects.
				TransNotActive[j].gameObject.SetActiveRecursively(true);
				j++;
			}
			
			UIButtonMessage[] btnM = null;
			btnM = (UIButtonMessage[])FindObjectsOfType(typeof(UIButtonMessage));
			foreach (UIButtonMessage ts in btnM) {
				if (ts.target == null)
					addbtnM(ts);
			}
			foreach (UIButtonMessage tsd in btnMessg) {
				foreach (UIButtonMessage tsds in btnM) {
					if (tsd!=tsds) {
						// Only a different button with the same functionName and a non-null target
						// supplies the target name.
						if (tsd.functionName==tsds.functionName && tsds.target!=null) {
							tsd.gameObject.AddComponent(typeof(ButtonMessageItem));
							tsd.gameObject.SendMessage("SetTargetName", tsds.target.name, SendMessageOptions.DontRequireReceiver);
							AddTarget(tsds.target);
						}
					}
				}
			}
			j = 0;
			while (j < TransNotActive.Length) {
				TransNotActive[j].gameObject.SetActiveRecursively(false);
				j++;
			}
		}
	}//End UpDate function.
	
	/// <summary>
	/// Each known name maps to a fixed slot 0–5 of allTarget, and unknown names return null.
	/// </summary>
	public GameObject GetTargetAsName ( string str  )//根据名字返回物体
	{
		switch (str ) {
			case "0UIControl":
			return allTarget[0];
			case "InventoryControl":
			return allTarget[1];
			case "SendMangage":
			return allTarget[2];
			case "UIAllPanelControl":
			return allTarget[3];
			case "Anchor - CangKu":
			return allTarget[4];
			case "Button - SelectInfo":
			return allTarget[5];
			default:
			return null;
		}
	}
	
	/// <summary>
	/// Skips duplicates and grows the array by one; for example, two entries become three with the
	/// new target at index 2.
	/// </summary>
	public void  AddTarget ( GameObject target  ) {
		if (allTarget!=null) {
			foreach (GameObject mba in allTarget) {
				if (mba == target)
					return;
			}
		}
		GameObject[] pk = null;
		if (allTarget==null)
			allTarget = new GameObject[0];
		pk = allTarget;
		allTarget = new GameObject[pk.Length+1];
		for (int j = 0 ; j < pk.Length ; j++ )
			allTarget[j] = pk[j];
		allTarget[pk.Length] = target;
	}
	/// <summary>
	/// addbtnM and addTrans use the same grow-by-one copy as AddTarget but allow duplicates.
	/// </summary>
	public void  addbtnM ( UIButtonMessage ts  ) {
		UIButtonMessage[] aas = null;
		if (btnMessg==null)
			btnMessg = new UIButtonMessage[0];
		aas = btnMessg;
		btnMessg = new UIButtonMessage[aas.Length+1];
		for (int j = 0 ; j < aas.Length ; j++ )
			btnMessg[j] = aas[j];
		btnMessg[aas.Length] = ts;
	}
	
	public void  addTrans ( Transform ts  ) {
		Transform[] aas = null;
		if (TransNotActive==null)
			TransNotActive = new Transform[0];
		aas = TransNotActive;
		TransNotActive = new Transform[aas.Length+1];
		for (int j = 0 ; j < aas.Length ; j++ )
			TransNotActive[j] = aas[j];
		TransNotActive[aas.Length] = ts;
	}
}
