/*
 * Shows one card that flips between face down and face up. The flip-up coroutine starts a scale
 * animation, waits a quarter second, then brings the background forward, swaps its sprite, shows
 * both item sprites, hides the cost label and turns off the background collider. Clicks reach the
 * card controller only when both checks pass.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CardItem : MonoBehaviour {

	public InventoryItem	inv;
	public BagItem			bagit;
	public UISprite ground;
	public UISprite invSprite1;
	public UISprite invSprite2;
	public GameObject scaleItem;
	
	public UILabel	CostBlood;
	public CardControl cardCL;
	
	public bool canClick;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void SetInv(InventoryItem iv){
		inv = iv;
		bagit.SetInv(inv);
	}
	/// <summary>
	/// Runs as a coroutine, so it must be started with StartCoroutine for the delay to work.
	/// </summary>
	public virtual IEnumerator trunOn(){
		scaleItem.SendMessage("Play",true,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(0.25f);
		ground.transform.localPosition	= new Vector3(ground.transform.localPosition.x,ground.transform.localPosition.y,-673.3737f);
		ground.spriteName = "fanpai - zheng";
		invSprite1.enabled = true;
		invSprite2.enabled = true;
		if(CostBlood)CostBlood.enabled = false;
		(ground.gameObject.GetComponent(typeof(Collider)) as Collider).enabled = false;
	}
	public virtual void trunOff(){
		ground.transform.localPosition	= new Vector3(ground.transform.localPosition.x,ground.transform.localPosition.y,-900);
		ground.spriteName = "fanpai - bei";
		invSprite1.enabled = false;
		invSprite2.enabled = false;
		if(CostBlood)CostBlood.enabled = true;
	}
	/// <summary>
	/// Both this card's flag and the shared canCube flag must be true.
	/// </summary>
	public virtual void ClickMe(){
		if(canClick && AllManage.CardCLStatic.canCube)
			cardCL.ClickButton(this, bagit);

	}
}
