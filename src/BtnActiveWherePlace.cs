/*
 * Moves this object to local y -190 at start: a zhucheng button when the current map is not
 * zhucheng, and a fuben button when it is.
 */
using UnityEngine;

[System.Serializable]
public class BtnActiveWherePlace : MonoBehaviour{

	public MapType activeMapType;
	
	public void  Start (){
		var upSeat = -190;

		if (activeMapType == MapType.zhucheng) {
			
			if(UIControl.mapType != MapType.zhucheng)
				transform.localPosition = new Vector3(transform.localPosition.x,upSeat,transform.localPosition.z);
		}
		if (activeMapType == MapType.fuben) {
		    if (UIControl.mapType == MapType.zhucheng)
    			transform.localPosition = new Vector3(transform.localPosition.x, upSeat, transform.localPosition.z);
		}


	}
}
