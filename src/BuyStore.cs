/*
 * Starts an in-app purchase for one of four product slots. Each of Buy1–Buy4 sets downid to 0–3
 * and calls Buy. Buy takes that slot's tag and price from the matching UIControl result dictionary
 * and passes them to SDKManager.zzsdk_pay, together with the stored account and the player's ID,
 * passID and level.
 */
using UnityEngine;

[System.Serializable]
public class BuyStore : MonoBehaviour {
	public Transform liang;
	public Transform[] invpos;
	public int downid = 0;
	public GameObject yes;
	public bool Boo1 = false;
	public bool Boo2 = false;
	public bool Boo3 = false;
	public bool Boo4 = false;
	public PlayerStatus PS;
	
	public string[] productIdentifiers;
	private bool jia = false;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void Buy1 () {
		downid = 0;
		Buy();
	}
	
	public virtual void Buy2 () {
		downid = 1;
		Buy();
	}
	
	public virtual void Buy3 () {
		downid = 2;
		Buy();
	}
	
	public virtual void Buy4 () {
		downid = 3;
		Buy();
	}
	
	public virtual void Buy () {
		// Account name saved under NumTitleS1, or "Empty" if none is stored.
		string accounts = PlayerPrefs.GetString("NumTitleS1", "Empty");
		
		string int1 = InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText;
		string passid = BtnManager.passID;
		// cangetExp carries the PlayerLevel column text, not an experience value.
		string cangetExp = InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText;
		
		object productTag1 = null, productPrice1 = null, productName1 = null;
		// downid must be 0–3. For any other value the three objects stay null and the ToString
		// calls below throw.
		if(downid == 0){
			productTag1 = UIControl.dicGetResult1["propTag"];
			productPrice1 = UIControl.dicGetResult1["propPrice"];
			// The product name is the tag followed by "productName", so a tag of A1 gives
			// A1productName.
			productName1 = productTag1 + "productName";
		}
		if(downid == 1){
			productTag1 = UIControl.dicGetResult2["propTag"];
			productPrice1 = UIControl.dicGetResult2["propPrice"];
			productName1 = productTag1 + "productName";
		}
		if(downid == 2){
			productTag1 = UIControl.dicGetResult3["propTag"];
			productPrice1 = UIControl.dicGetResult3["propPrice"];
			productName1 = productTag1 + "productName";
		}
		if(downid == 3){
			productTag1 = UIControl.dicGetResult4["propTag"];
			productPrice1 = UIControl.dicGetResult4["propPrice"];
			productName1 = productTag1 + "productName";
		}
		
		SDKManager.zzsdk_pay (productTag1.ToString(), accounts, productName1.ToString(), productPrice1.ToString(), int1, passid, cangetExp);
	}
	
	public virtual void Main () {
	}
	
}
