/*
 * For objects with a BoxCollider, zeroes the scale on disable or through thisMove and restores the
 * recorded scale on enable; nothing happens until getMyColliderPosition finds the collider.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ColliderPosition : MonoBehaviour
{
	public float oldPositionY ;
	public Vector3 oldScale ;
	public BoxCollider colder ;
	
	public void  OnDisable(){
		if (colder)
			transform.localScale = Vector3.zero;
	}
	
	public void  OnEnable() {
		if (colder)
			transform.localScale = oldScale;
	}
	
	public void  getMyColliderPosition(){
		colder = (BoxCollider)GetComponent(typeof(BoxCollider));
		if (colder)
			oldScale = transform.localScale;
	}
	
	public void thisMove() {
		if (colder)
			transform.localScale = Vector3.zero;
	}
}
