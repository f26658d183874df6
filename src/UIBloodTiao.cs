/*
 * Shows a text label that rises at 4 units a second while turning to face the main camera. setx
 * sets the text, plays the scale tween and the optional position tween forward, then loops once a
 * frame until OnDisable clears gensui. PlayFalse plays both tweens in reverse.
 */
using UnityEngine;
using System.Collections;

[global::System.Serializable]
public class UIBloodTiao : MonoBehaviour
{
	public UILabel s;
	public TweenScale UIPM;
	public TweenPosition UIPM1;
	public bool gensui = false;
	private Vector3 v;
	public float ptime;
	
	public virtual IEnumerator setx(string x)
	{
		gensui = true;
		s.text = x;
		UIPM.Play(true);
		if ((bool)UIPM1) UIPM1.Play(true);
		while (gensui)
		{
			if ((bool)Camera.main) v = Camera.main.transform.position - transform.position;
			v.x = 0;
			v.z = 0;
			// Zeroing x and z keeps only the height gap, so the target is the camera at the
			// label's own height and the label turns only around the vertical axis. The 180 degree
			// turn then flips its forward direction.
			transform.LookAt(Camera.main.transform.position - v);
			transform.Rotate(0, 180, 0);
			transform.position = new Vector3(transform.position.x, transform.position.y + 4 * Time.deltaTime, transform.position.z);
			yield return null;
		}
	}
	
	public virtual void OnDisable()
	{
		gensui = false;
		transform.localPosition = new Vector3(0, 0.4f, 0);
	}
	
	public virtual void OnEnable()
	{
		transform.localPosition = new Vector3(transform.localPosition.x + 2, transform.localPosition.y, transform.localPosition.z - 2);
	}
	
	public virtual void PlayFalse()
	{
		UIPM.Play(false);
		if ((bool)UIPM1) UIPM1.Play(false);
	}
	
	public virtual void Main()
	{
	}
}
