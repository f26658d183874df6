/*
 * Shows one stone as icon, count, name and description, and SelectMe passes its item to
 * EquepmentPunchControl.SelectOneStone.
 */
using UnityEngine;
public class EquepmentStoneItem :MonoBehaviour {
	public EquepmentPunchControl EquepmentPC ;
	public InventoryItem inv ;
	public UISprite invSprite ;
	public UILabel Labelname ;
	public UILabel LabelNum ;
	public UILabel LabelDescription ;
	
	public virtual void  setInv ( InventoryItem  iv  ){
		inv=iv;
		invSprite.spriteName=inv.atlasStr;
		LabelNum.text=inv.consumablesNum+"";
		Labelname.text=inv.itemName;
		// Needs an itemID whose third character is a digit of 1 or more; a 3 reads
		// StoneValueInfo[2].
		LabelDescription.text=AllResources.ar.GetHoleDescription(inv.itemID.Substring(0,4))+AllManage.AllMge.Loc.Get(AllResources.StoneValueInfo[UnityScript.Lang.UnityBuiltins.parseInt(inv.itemID.Substring(2,1))-1]) ;
	}
	
	public virtual void  SelectMe (){
		EquepmentPC.SelectOneStone(inv) ;
	}
	public virtual void  Main (){
	
	
	}
}
