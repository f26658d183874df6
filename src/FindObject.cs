/*
 * At play start, temporarily activates every inactive child object and gives each collider's
 * object a ColliderPosition that records its current scale, then deactivates them again. The
 * CloseNotActive coroutine then enables each now-inactive collider object for one frame, sends
 * thisMove to zero its scale, and disables it. As the objects toggle, ColliderPosition's enable
 * and disable handlers restore or zero the scale.
 */
using UnityEngine;
using System.Collections;
[ExecuteInEditMode]
[System.Serializable]
public class FindObject : MonoBehaviour
{
	public GameObject obj ;
	public Transform[] TransNotActive ;
	public Collider[] ColderAll ;
	public void  Awake (){
		// ExecuteInEditMode makes Awake run in the editor as well, so this check limits the pass
		// to play mode.
		if (!Application.isPlaying)
			return;
		Transform[] array = null;
		int j = 0;
		array = (Transform[])FindObjectsOfType(typeof(Transform));
		j = 0;
		while (j < array.Length) {
			foreach (Transform i in array[j]) {
				if (!i.gameObject.active) {
					addTrans(i);
				}
			}
			j++;
		}
		
		j = 0;
		while (j < TransNotActive.Length) {
			TransNotActive[j].gameObject.SetActiveRecursively(true);
			j++;
		}
		ColderAll = (Collider[])FindObjectsOfType(typeof(Collider));
		j = 0;
		while (j < ColderAll.Length) {
			ColderAll[j].gameObject.AddComponent("ColliderPosition");
			j++;
		}
		// Scales must be recorded while everything is active, before the deactivation below
		// triggers OnDisable and zeroes them.
		ColliderPosition[] colla = null;
		colla = (ColliderPosition[])FindObjectsOfType(typeof(ColliderPosition));
		j = 0;
		while (j<colla.Length) {
			colla[j].getMyColliderPosition();
			if (!colla[j].gameObject.active)
				colla[j].thisMove();
			j++;
		}
		
		j = 0;
		while (j < TransNotActive.Length) {
			TransNotActive[j].gameObject.SetActiveRecursively(false);
			j++;
		}
		StartCoroutine(CloseNotActive() );
	}
	
	public IEnumerator CloseNotActive ()
	{
		int j = 0;
		TransNotActive = new Transform[0];
		j = 0;
		while (j < ColderAll.Length) {
			if (!ColderAll[j].gameObject.active)
				addTrans(ColderAll[j].gameObject.transform);
			j++;
		}
		j = 0;
		while (j < TransNotActive.Length) {
			TransNotActive[j].gameObject.active = true;
			yield return null;
			TransNotActive[j].gameObject.SendMessage("thisMove", SendMessageOptions.DontRequireReceiver);
			TransNotActive[j].gameObject.active = false;
			j++;
		}
		yield return null;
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
