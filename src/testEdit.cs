/*
 * In edit mode, ticking @bool fills ts1 with this object's inactive direct children, in hierarchy
 * order, and then clears the flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode]
public class testEdit : MonoBehaviour {

	public bool @bool =false;
	public Transform[] ts1;
	// Use this for initialization
	public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
		if(@bool)
		{
			// Clearing the flag first limits the rebuild to once per tick, because
			// ExecuteInEditMode runs Update repeatedly.
			@bool =false;
			ArrayList temT= new ArrayList();
			foreach(Transform t    in   transform)
			{
				
				if(!t.active)
				{
					temT.Add(t);
				}
			}
			ts1 = new Transform[temT.Count];
			for (int i = 0 ; i<temT.Count;i++)
			{
				ts1[i]= (Transform)temT[i];
				
			}
		}
	
	}
}
