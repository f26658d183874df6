/*
 * Shows a combo count and passes it on. Awake hides the number and the point text. GetCombo shows
 * "x" and the count, plays PanelGet and sets canMove. MoveCombo hides the number again and sends
 * the count to target's adds method when a target is set.
 */
using UnityEngine;

[System.Serializable]
public class ComboPoints : MonoBehaviour {
	public GameObject target = null;
	public GameObject pichit;
	public GameObject picjia;
	public TweenScale PanelGet;
	public TweenScale PanelMove;
	public Transform fennum;
	
	public GameObject UIPobj;
	public bool beng;
	public bool canMove = false;
	public hitsss hits;
	public bool fenMove = false;
	public bool jiafen = false;
	public int points = 0;
	public UILabel numText;
	public GameObject numObj;
	public UILabel PointText;
	
	public virtual void Awake () {
		numObj.SetActiveRecursively(false);
		PointText.gameObject.active = false;
	}
	
	public virtual void MoveCombo (int num) {
		numObj.SetActiveRecursively(false);
		if(target != null)target.SendMessage("adds",num,SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void GetCombo (int num) {
		numObj.SetActiveRecursively(true);
		numText.text = "x" + num;
		PanelGet.Play(true);
		canMove = true;

	}
	
	public virtual void Main () {
	}
}
