/*
 * Tracks an item being dragged between bag slots. MoveStart records the source slot and item and
 * puts the item's sprite on the cursor. When Fire1 is released or two or more touches are down,
 * Update starts reMove, which writes the item back into its slot and clears the drag state.
 * MoveClear, SetJiaoHuan and ItemJiaoHuan support a swap: a slot is remembered as the swap target
 * and then receives the item it is given.
 */
using System;
using System.Collections;
using yuan;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ItemMove : UnityEngine.MonoBehaviour
{
	public UICursor SongCursor;

	public UIAtlas SongSprite;

	/// <summary>
	/// Static, so every ItemMove instance shares the dragged item.
	/// </summary>
	[System.NonSerialized]
	public static InventoryItem mInv;

	public bool isDrop;

	public BagItem BagIt;

	public bool isMove;

	public BagItem useBagIt;

	/// <summary>
	/// Swap target; cleared after ItemJiaoHuan writes into it, but left set if SetInv throws.
	/// </summary>
	private BagItem jiaohuanBag;

	public InventoryControl invcl;

	[System.NonSerialized]
	public static bool itemMove;

	public void Awake()
	{
		AllManage.ItMoveStatic = this;
	}

	public void Start()
	{
		mInv = null;
	}

	/// <summary>
	/// Clears nothing itself: it makes the drag source the swap target and returns the dragged
	/// item, leaving the drag state for MoveCleraReal.
	/// </summary>
	public virtual InventoryItem MoveClear()
	{
		jiaohuanBag = BagIt;
		return mInv;
	}

	public virtual void MoveCleraReal()
	{
		isMove = false;
		mInv = null;
		BagIt = null;
		try {
			if (SongCursor) {
				UICursor.Clear();
			}
			
		}
		catch (Exception) {
			return;
		}
		return;
	}

	public virtual bool MoveStart(InventoryItem inv, BagItem bit)
	{
		BagIt = bit;
		// useBagIt is a fallback slot, since MoveCleraReal nulls BagIt but never useBagIt.
		useBagIt = BagIt;
		mInv = inv;
		isMove = true;
		UICursor.Set(SongSprite, inv.atlasStr);
		return isMove;
	}

	public virtual void ItemJiaoHuan(InventoryItem v)
	{
		try {
			if (jiaohuanBag != null) {		
				jiaohuanBag.SetInv(v);
			}
			
		}
		catch (Exception) {
			return;
		}
		jiaohuanBag = (BagItem)null;
	}

	public virtual void SetJiaoHuan(BagItem bit)
	{
		jiaohuanBag = bit;
	}

	public void Update()
	{
		if (UnityEngine.Input.GetButtonUp("Fire1") || UnityEngine.Input.touchCount > 1) {
			StartCoroutine_Auto(reMove());
		}
	}

	public virtual IEnumerator reMove()
	{
		bool flag = true;
		// Waits one frame before checking, so changes made to the drag state later in the same
		// frame are seen.
		yield return null;
		if ((isMove == flag) && !(mInv == null)) {
			BagIt.SetInv(mInv);
			AllManage.InvclStatic.CopyToBagIt();
			AllManage.InvclStatic.UpdateBagItem();
		}
		else if (!(mInv == null)) {
			if (BagIt) {
				BagIt.SetInv(mInv);
			}
			else {
				useBagIt.SetInv(mInv);
			}
		}
		MoveCleraReal();
		yield return null;
		if (itemMove) {
			itemMove = false;
			invcl.UpdateBagItem();
		}
	}

	public virtual void nowReMove()
	{
	}

	public void Main()
	{
	}
}
