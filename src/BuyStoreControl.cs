/*
 * Registers itself in AllManage.buyStoreControl on Awake, so other code can reach its four pairs
 * of number and name labels.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class BuyStoreControl : MonoBehaviour
{

	public UILabel LabelBloodNum1;

	public UILabel LabelBloodName1;

	public UILabel LabelBloodNum2;

	public UILabel LabelBloodName2;

	public UILabel LabelBloodNum3;

	public UILabel LabelBloodName3;

	public UILabel LabelBloodNum4;

	public UILabel LabelBloodName4;

	public virtual void  Awake (){ AllManage.buyStoreControl = this; }
}
