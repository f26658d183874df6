/*
 * Shows one inventory item in a cooking list, copying its sprite, count and level in setInv, then
 * reporting the selection and its required cook level in GoSelect.
 */
using UnityEngine;

[System.Serializable]
public class CookItem : MonoBehaviour {

	public InventoryItem inv;
	public UISprite invSprite;
	
	public UILabel Labelname;
	public UILabel Labeltype;
	
	public UILabel LabelisEqu;
	public UILabel Labelzhiye;
	public UILabel Labeldengji;
	
	public UILabel labelItemNum;
	
	public int LeveCook = 0;
	
	public CookControl ebCL;

	public UISprite jiantou;

	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void setInv( InventoryItem iv)
	{
		inv =iv; 
			
		invSprite.spriteName = inv.atlasStr;
		
		// The count label is optional; without it only the sprite and level are set.
		if(labelItemNum)
		labelItemNum.text = "" + inv.consumablesNum;

		LeveCook = inv.itemLevel;
			
	}
	
	public virtual void GoSelect()
	{

		ebCL.SelectOneInv(this , inv);
		
		// LeveCook comes from setInv, so setInv must run before selection.
		AllManage.cookCLStatic.NeedCookLeve(LeveCook);
	}
	
	public virtual void SelectMe()
	{
		jiantou.enabled=true;
	}
	
	public virtual void DontSelectMe()
	{
		jiantou.enabled=false;
	}
	
}
