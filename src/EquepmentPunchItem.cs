/*
 * Fills one equipment row of a punch list from an InventoryItem and reports clicks on it to the
 * EquepmentPunchControl. setInv sets the icon, the quality-coloured name, the localized type,
 * profession, level and hole-state labels, and a quality frame. GoSelect sends this row and the
 * item setInv last stored to the control. SelectMe and DontSelectMe show or hide the arrow sprite.
 */
using UnityEngine;
public class EquepmentPunchItem :MonoBehaviour {
	public InventoryItem inv ;
	public UISprite invSprite ;
	public UILabel Labelname ;
	public UILabel Labeltype ;
	public UILabel LabelisEqu ;
	public UILabel Labelzhiye ;
	public UILabel Labeldengji ;
	public UISprite SpriteBiankuang ;
	public EquepmentPunchControl ebCL ;
	public UISprite jiantou ;
	
	 void Update (){
	
	
	}	
	public virtual void  setInv ( InventoryItem  iv  ){
		inv=iv;
		string str = null;
		// Only slots ordered before Wrist get a colour prefix; for others str stays null and
		// the name shows uncoloured.
		if(inv.slotType < SlotType.Wrist){
			if( inv.slotType == SlotType.Weapon1 || inv.slotType == SlotType.Weapon2 ){
				// Qualities below 6 index useColor directly; higher ones drop by 4, so quality 7
				// reads entry 3.
				if(inv.itemQuality<6){
			 		str=EquepmentItemInfo.useColor[inv.itemQuality];
				}else{
			 		str=EquepmentItemInfo.useColor[inv.itemQuality-4] ;
				}
			}else{
				if(inv.itemQuality<6){
			 		str=EquepmentItemInfo.useColor[inv.itemQuality];
				}else{
			 		str=EquepmentItemInfo.useColor[inv.itemQuality-4] ;
				}
			}
		}
		invSprite.spriteName=inv.atlasStr;
		Labelname.text=str+inv.itemName;
		Labeltype.text=AllManage.AllMge.Loc.Get( inv.weaponTypeStr[ (int) inv.slotType] ) ;
		Labelzhiye.text=AllManage.AllMge.Loc.Get( inv.professionTypeStr[(int)inv.professionType] ) ;
		// Keys is shared on AllManage.AllMge, so it is cleared before each label's keys are added,
		// then SetLabelLanguageAsID reads it; the level label gets key messages060 followed by the
		// level as text.
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages060");
		AllManage.AllMge.Keys.Add(inv.itemLevel+"");
		AllManage.AllMge.SetLabelLanguageAsID(Labeldengji) ;
		// A hole count above zero picks messages116, and zero or less picks info851, both behind
		// the same colour prefix.
		if(inv.itemHole>0){
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("messages116");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu) ;
		}else{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("[a0ffff]");
			AllManage.AllMge.Keys.Add("info851");
			AllManage.AllMge.SetLabelLanguageAsID(LabelisEqu) ;
		}
		if(inv.slotType < SlotType.Wrist){
			switch (inv.slotType) {
		        case SlotType.Weapon1 :
		        case SlotType.Weapon2:
		        // The frame sprite name follows the same quality mapping, so quality 8 gives
		        // yanse4.
		        if(inv.itemQuality<6){
		              SpriteBiankuang.spriteName="yanse"+inv.itemQuality ;
		         }else{
		              SpriteBiankuang.spriteName="yanse"+(inv.itemQuality-4) ;
		          }
		          break;
		        default:
		        if(inv.itemQuality<6){
		              SpriteBiankuang.spriteName="yanse"+inv.itemQuality ;
		         }else{
		              SpriteBiankuang.spriteName="yanse"+(inv.itemQuality-4) ;
		          }
		          break;
		        }
		}else{
		       // This test reduces to slotType == Digest; every other slot from Wrist on has
		       // its frame hidden.
		       if(inv.slotType != SlotType.Soul && inv.slotType == SlotType.Digest){
		            SpriteBiankuang.spriteName="yanse1" ;
		       }else{
		        	SpriteBiankuang.enabled=false ;
		       }
		}
	}
	public virtual void  GoSelect (){
    	ebCL.SelectOneInv(this,inv) ;
        
    }
	public virtual void  SelectMe (){
		jiantou.enabled=true ;
	}
	public virtual void  DontSelectMe (){
		jiantou.enabled=false ;
	}
	public virtual void  Main (){
	
	
	}
}
