/*
 * Fills one of three groups of four item slots with up to four inventory items, the group chosen
 * by an id of 1, 2 or 3. Each group pairs a BagItem array with a Transform. ShowWeaponAsID writes
 * each non-null item into the slot at its position and deactivates the slot when the item is null.
 * Start, Update and Main are empty.
 */
using UnityEngine;

[System.Serializable]
public class DungeonOpenBox : MonoBehaviour
{
	/// <summary>
	/// Slot group for id 1. ShowWeaponAsID indexes it from 0 to 3, so it needs at least four
	/// entries.
	/// </summary>
	public BagItem[] invs1;
	public BagItem[] invs2;
	public BagItem[] invs3;
	/// <summary>
	/// Container for id 1. Its local x is set to 0 whenever any item in that group is shown.
	/// </summary>
	public Transform trans1;
	public Transform trans2;
	public Transform trans3;
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}

	/// <summary>
	/// Argument order maps to slot index: iv1 goes to index 0 and iv4 to index 3. For example, id 2
	/// with only iv3 null fills invs2[0], [1] and [3] and deactivates invs2[2]. Any other id
	/// changes nothing.
	/// </summary>
	public virtual void ShowWeaponAsID (InventoryItem iv1,InventoryItem iv2, InventoryItem iv3, InventoryItem iv4,int id)
	{
		switch (id)
		{
		case 1:
			if (iv1 != null)
			{
				// Only the local x is reset, so y and z keep their values.
				Vector3 vec = trans1.localPosition; vec.x = 0; trans1.localPosition = vec;
				invs1[0].SetInv (iv1);
			}
			else
				invs1[0].gameObject.SetActiveRecursively(false);
			if (iv2 != null)
			{
				Vector3 vec = trans1.localPosition; vec.x = 0; trans1.localPosition = vec;
				invs1[1].SetInv (iv2);
			}
			else
				invs1[1].gameObject.SetActiveRecursively(false);
			if (iv3 != null)
			{
				Vector3 vec = trans1.localPosition; vec.x = 0; trans1.localPosition = vec;
				invs1[2].SetInv (iv3);
			}
			else
				invs1[2].gameObject.SetActiveRecursively(false);
			if (iv4 != null)
			{
				Vector3 vec = trans1.localPosition; vec.x = 0; trans1.localPosition = vec;
				invs1[3].SetInv (iv4);
			}
			else
				invs1[3].gameObject.SetActiveRecursively(false);
			
			break;
		case 2:
			if (iv1 != null)
			{
				Vector3 vec = trans2.localPosition; vec.x = 0; trans2.localPosition = vec;
				invs2[0].SetInv (iv1);
			}
			else
				invs2[0].gameObject.SetActiveRecursively(false);
			if (iv2 != null)
			{
				Vector3 vec = trans2.localPosition; vec.x = 0; trans2.localPosition = vec;
				invs2[1].SetInv (iv2);
			}
			else
				invs2[1].gameObject.SetActiveRecursively(false);
			if (iv3 != null)
			{
				Vector3 vec = trans2.localPosition; vec.x = 0; trans2.localPosition = vec;
				invs2[2].SetInv (iv3);
			}
			else
				invs2[2].gameObject.SetActiveRecursively(false);
			if (iv4 != null)
			{
				Vector3 vec = trans2.localPosition; vec.x = 0; trans2.localPosition = vec;
				invs2[3].SetInv (iv4);
			}
			else
				invs2[3].gameObject.SetActiveRecursively(false);
			break;
		case 3:
			if (iv1 != null)
			{
				Vector3 vec = trans3.localPosition; vec.x = 0; trans3.localPosition = vec;
				invs3[0].SetInv (iv1);
			}
			else
				invs3[0].gameObject.SetActiveRecursively(false);
			if (iv2 != null)
			{
				Vector3 vec = trans3.localPosition; vec.x = 0; trans3.localPosition = vec;
				invs3[1].SetInv (iv2);
			}
			else
				invs3[1].gameObject.SetActiveRecursively(false);
			if (iv3 != null)
			{
				Vector3 vec = trans3.localPosition; vec.x = 0; trans3.localPosition = vec;
				invs3[2].SetInv (iv3);
			}
			else
				invs3[2].gameObject.SetActiveRecursively(false);
			if (iv4 != null)
			{
				Vector3 vec = trans3.localPosition; vec.x = 0; trans3.localPosition = vec;
				invs3[3].SetInv (iv4);
			}
			else
				invs3[3].gameObject.SetActiveRecursively(false);
			break;
		}
	}

	public virtual void Main ()
	{
	}
}
