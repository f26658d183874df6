/*
 * Shows an info panel for an item id. SetItemID routes by the first two characters of the id: "70"
 * or "71" loads item data and shows it through LookDitemInfo, "72" looks up a ride row through
 * LookRideItemInfo, and any other id goes to the equipment info panel. Afterwards it resets the
 * local positions of both views. Awake registers the component as AllManage.yuaninfoStatic. Each
 * text label is built through the shared AllMge.Keys list.
 */
using yuan;
using Boo.Lang.Runtime;

[System.Serializable]
public class LabelLinkItemInfo : UnityEngine.MonoBehaviour
{
	public EquepmentItemInfo equepmentInfo;

	public UIPanel pl;

	public UnityEngine.GameObject ObjRide;

	public UnityEngine.GameObject ObjInv;

	public UnityEngine.GameObject ObjSoul;

	private string useStr;

	public UILabel LabelSkill;

	public UISprite iconSkill;

	public UISprite biankuang;

	public UILabel LabelRidename;

	public UILabel LabelRidePin;

	public UILabel LabelRideInfo;

	public UISprite SpriteRideIcon;

	public void Awake()
	{
		AllManage.yuaninfoStatic = this;
	}

	public virtual void SetItemID(string id)
	{
		// The soul view is hidden first, and only the "70", "71" and "72" paths make it active
		// again.
		ObjSoul.SetActiveRecursively(false);
		pl.enabled = true;
		InventoryItem inventoryItem = null;
		// An id shorter than two characters throws here.
		useStr = id.Substring(0, 2);
		if (useStr == "70" || useStr == "71") {
			inventoryItem = new InventoryItem();
			inventoryItem = AllResources.InvmakerStatic.GetItemInfo(id, inventoryItem);
			LookDitemInfo(inventoryItem);
		}
		else if (useStr == "72") {
			LookRideItemInfo(id);
		}
		else {
			inventoryItem = new InventoryItem();
			inventoryItem = AllResources.InvmakerStatic.GetItemInfo(id, inventoryItem);
			equepmentInfo.showEquItemInfo(inventoryItem, (BagItem)null);
		}
		ObjSoul.transform.localPosition = UnityEngine.Vector3.zero;
		ObjInv.transform.localPosition = UnityEngine.Vector3.zero;
	}

	public virtual void LookDitemInfo(InventoryItem inv)
	{
		ObjSoul.SetActiveRecursively(true);
		ObjInv.SetActiveRecursively(false);
		// The label is emptied, then built in four blocks: name, level, quality and info. Each
		// block passes the label's current text as the first key, then a message key, then a value
		// ending in a newline.
		LabelSkill.text = string.Empty;
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
		AllManage.AllMge.Keys.Add("messages123");
		AllManage.AllMge.Keys.Add(inv.itemName + "\n");
		AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
		AllManage.AllMge.Keys.Add("messages062");
		AllManage.AllMge.Keys.Add(" " + inv.itemLevel + "\n");
		AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
		AllManage.AllMge.Keys.Add("messages075");
		AllManage.AllMge.Keys.Add(" " + inv.itemQuality + "\n");
		AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
		AllManage.AllMge.Keys.Add("messages124");
		AllManage.AllMge.Keys.Add(inv.ItemInfo + "\n");
		AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
		iconSkill.spriteName = inv.atlasStr;
		// The border comes from the quality; a quality of 4 gives "yanse4".
		biankuang.spriteName = RuntimeServices.op_Addition("yanse", inv.itemQuality);
	}

	public virtual void LookRideItemInfo(string id)
	{
		yuan.YuanMemoryDB.YuanRow yuanRow = null;
		yuanRow = AllManage.InvclStatic.GetRideRowAsID(id);
		// When no ride row is found, nothing is filled in, and the soul view stays hidden by
		// SetItemID.
		if (!(yuanRow == null)) {
			ObjSoul.SetActiveRecursively(true);
			ObjInv.SetActiveRecursively(false);
			LabelSkill.text = string.Empty;
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
			AllManage.AllMge.Keys.Add("messages123");
			AllManage.AllMge.Keys.Add(yuanRow["Name"].YuanColumnText + "\n");
			AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
			AllManage.AllMge.Keys.Add("messages075");
			// The quality is the fifth character of the id, the same character ItemRide uses for
			// pin.
			AllManage.AllMge.Keys.Add(id.Substring(4, 1) + "\n");
			AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add(LabelSkill.text + string.Empty);
			AllManage.AllMge.Keys.Add("messages124");
			AllManage.AllMge.Keys.Add(yuanRow["ItemInfo"].YuanColumnText + "\n");
			AllManage.AllMge.SetLabelLanguageAsID(LabelSkill);
			// The icon and border follow the same id layout as ItemRide, so "72013" gives
			// "Ride_UI01" and "yanse3".
			iconSkill.spriteName = RuntimeServices.op_Addition("Ride_UI", id.Substring(2, 2));
			biankuang.spriteName = RuntimeServices.op_Addition("yanse", id.Substring(4, 1));
		}
	}

	public void Main()
	{
	}
}
