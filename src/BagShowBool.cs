/*
 * Each frame shows or hides every object in showBoolObj together, showing them only while the
 * linked bag item's inv is not null.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class BagShowBool : MonoBehaviour
{

	public BagItem bagItem;

	public GameObject[] showBoolObj;

	public virtual void  Start (){}

	public virtual void  Update (){ ShowBool(); }

	public virtual void  ShowBool (){
		// The frame is skipped while showBoolObj is unassigned, but bagItem must be assigned
		// because only its inv field is tested.
		if ( !RuntimeServices.EqualityOperator(showBoolObj, null) )
		{
			if ( RuntimeServices.EqualityOperator(bagItem.inv, null) )
			{
				for ( int i = 0; i < (showBoolObj).Length; i++ )
				{
					showBoolObj[i].SetActive(false);
				}
			}
			else
			{
				for ( int j = 0; j < (showBoolObj).Length; j++ )
				{
					showBoolObj[j].SetActive(true);
				}
			}
		}
	}
}
