/*
 * Attaches equipment models to a character's anchor transforms. RPCShowWeapon looks up an item by
 * ID, records it in the matching inventory entry, and destroys the model already shown for that
 * slot. It then parents the new models and snaps them to the anchor. Breastplates change the body
 * texture instead. OnFight moves the remembered weapons between the Weapon1 and Weapon2 anchors,
 * and ObjCloseAsType strips everything and restores the default texture.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ThirdPersonWeapon1 : MonoBehaviour
{
	public PersonEquipment[] playerInventory;
	
	public Transform TransHelmet;
	
	public Transform[] Spaulders;
	
	public Transform[] Gauntlets;
	
	public Transform[] Leggings;
	
	public Transform Rear;
	
	public Transform Belt;
	
	public Transform[] Weapon1;
	
	public Transform[] Weapon2;
	
	public Renderer MainBodyRender;
	
	public InventoryControl invcl;
	
	private PhotonView photonView;
	
	public OtherPlayerControl otherPC;
	
	public string RemoteName;
	
	public string RemoteProID;
	
	public string RemoteLevel;
	
	public string RemoteID;
	
	public BagItem[] EquIt;
	
	/// <summary>
	/// Weapon transforms that OnFight moves between anchors; it needs at least two entries, filled
	/// by RPCShowWeapon.
	/// </summary>
	public Transform[] weapons;
	
	public GameObject nowItemHelmet;
	
	public GameObject nowItemSpaulders1;
	
	public GameObject nowItemSpaulders2;
	
	public GameObject nowItemGauntlets1;
	
	public GameObject nowItemGauntlets2;
	
	public GameObject nowItemLeggings1;
	
	public GameObject nowItemLeggings2;
	
	public GameObject nowItemRear;
	
	public GameObject nowItemWeapon1;
	
	public GameObject nowItemWeapon2;
	
	public Texture textue;
	
	public Texture MainTexture;
	
	private float stime;
	
	public PlayerStatus playerS;
	
	private Transform[] useWeapon;
	
	public virtual void Start()
	{
	}
	
	public virtual void ShowWeapon(InventoryItem inv, int equepmentID)
	{
		RPCShowWeapon(inv.itemID, equepmentID);
	}
	
	public virtual void RPCShowWeapon(string invID, int equepmentID)
	{
		InventoryItem inventoryItem = (InventoryItem)null;
		inventoryItem = AllResources.InvmakerStatic.GetItem(invID, inventoryItem);
		// Items with neither model have nothing to attach, so they are ignored unless they are
		// breastplates, which only swap a texture.
		if (RuntimeServices.EqualityOperator(inventoryItem.itemmodle1, null) && RuntimeServices.EqualityOperator(inventoryItem.itemmodle2, null) && inventoryItem.slotType != SlotType.Breastplate)
		{
			return;
		}
		// Only the entry at index equepmentID is updated, and only when its slot type matches; for
		// example, a helmet sent with index 2 is stored only if playerInventory[2] is a Helmet
		// slot. Models are attached either way.
		for (int i = 0; i < playerInventory.Length; i++)
		{
			if (i == equepmentID && playerInventory[i].invType == inventoryItem.slotType)
			{
				playerInventory[i].inv = inventoryItem;
			}
		}
		SlotType slotType = inventoryItem.slotType;
		if (slotType == SlotType.Helmet)
		{
			// ObjClose destroys the old model and returns null, so assigning its result clears the
			// field before the new model is stored.
			nowItemHelmet = ObjClose(nowItemHelmet);
			inventoryItem.itemmodle1.transform.parent = TransHelmet;
			nowItemHelmet = inventoryItem.itemmodle1;
		}
		else if (slotType == SlotType.Spaulders)
		{
			nowItemSpaulders1 = ObjClose(nowItemSpaulders1);
			nowItemSpaulders2 = ObjClose(nowItemSpaulders2);
			inventoryItem.itemmodle1.transform.parent = Spaulders[0];
			inventoryItem.itemmodle2.transform.parent = Spaulders[1];
			nowItemSpaulders1 = inventoryItem.itemmodle1;
			nowItemSpaulders2 = inventoryItem.itemmodle2;
		}
		else if (slotType == SlotType.Gauntlets)
		{
			nowItemGauntlets1 = ObjClose(nowItemGauntlets1);
			nowItemGauntlets2 = ObjClose(nowItemGauntlets2);
			inventoryItem.itemmodle1.transform.parent = Gauntlets[0];
			inventoryItem.itemmodle2.transform.parent = Gauntlets[1];
			nowItemGauntlets1 = inventoryItem.itemmodle1;
			nowItemGauntlets2 = inventoryItem.itemmodle2;
		}
		else if (slotType == SlotType.Leggings)
		{
			nowItemLeggings1 = ObjClose(nowItemLeggings1);
			nowItemLeggings2 = ObjClose(nowItemLeggings2);
			inventoryItem.itemmodle1.transform.parent = Leggings[0];
			inventoryItem.itemmodle2.transform.parent = Leggings[1];
			nowItemLeggings1 = inventoryItem.itemmodle1;
			nowItemLeggings2 = inventoryItem.itemmodle2;
		}
		else if (slotType == SlotType.Rear)
		{
			nowItemRear = ObjClose(nowItemRear);
			inventoryItem.itemmodle1.transform.parent = Rear;
			nowItemRear = inventoryItem.itemmodle1;
		}
		else if (slotType == SlotType.Breastplate)
		{
			MainBodyRender.material.mainTexture = inventoryItem.itemtexture;
		}
		else if (slotType == SlotType.Weapon1)
		{
			if (RuntimeServices.NotEqualityOperator(inventoryItem.itemmodle1, null))
			{
				nowItemWeapon1 = ObjClose(nowItemWeapon1);
				inventoryItem.itemmodle1.transform.parent = Weapon1[0];
				// Remembered so that OnFight can move this weapon to the other anchor set later.
				weapons[0] = inventoryItem.itemmodle1.transform;
				nowItemWeapon1 = inventoryItem.itemmodle1;
			}
			if (RuntimeServices.NotEqualityOperator(inventoryItem.itemmodle2, null))
			{
				nowItemWeapon2 = ObjClose(nowItemWeapon2);
				inventoryItem.itemmodle2.transform.parent = Weapon1[1];
				weapons[1] = inventoryItem.itemmodle2.transform;
				nowItemWeapon2 = inventoryItem.itemmodle2;
			}
			// Substring throws if the object's name is shorter than three characters. For names
			// starting "You", weapon2-type items go on the third Weapon1 anchor instead of the
			// first.
			if (RuntimeServices.EqualityOperator(((Component)this).gameObject.name.Substring(0, 3), "You"))
			{
				if (inventoryItem.WeaponType == PlayerWeaponType.weapon2)
				{
					inventoryItem.itemmodle1.transform.parent = Weapon1[2];
					weapons[0] = inventoryItem.itemmodle1.transform;
				}
				else
				{
					inventoryItem.itemmodle1.transform.parent = Weapon1[0];
					weapons[0] = inventoryItem.itemmodle1.transform;
					nowItemWeapon1 = inventoryItem.itemmodle1;
				}
			}
		}
		// Each attached model is snapped to its anchor's origin at unit scale and identity
		// rotation, then activated with its children.
		if (RuntimeServices.NotEqualityOperator(inventoryItem.itemmodle1, null))
		{
			inventoryItem.itemmodle1.transform.localPosition = new Vector3(0f, 0f, 0f);
			inventoryItem.itemmodle1.transform.localScale = new Vector3(1f, 1f, 1f);
			inventoryItem.itemmodle1.transform.localRotation = Quaternion.identity;
			inventoryItem.itemmodle1.SetActiveRecursively(true);
		}
		if (RuntimeServices.NotEqualityOperator(inventoryItem.itemmodle2, null))
		{
			inventoryItem.itemmodle2.transform.localPosition = new Vector3(0f, 0f, 0f);
			inventoryItem.itemmodle2.transform.localScale = new Vector3(1f, 1f, 1f);
			inventoryItem.itemmodle2.transform.localRotation = Quaternion.identity;
			inventoryItem.itemmodle2.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Always returns null; the object is destroyed by Unity's deferred Destroy, and callers assign
	/// the null back to clear their field.
	/// </summary>
	public virtual GameObject ObjClose(GameObject obj)
	{
		GameObject result;
		if (RuntimeServices.NotEqualityOperator(obj, null))
		{
			UnityEngine.Object.Destroy(obj.gameObject);
			result = null;
			return result;
		}
		result = null;
		return result;
	}
	
	public virtual void ObjCloseAsType()
	{
		nowItemHelmet = ObjClose(nowItemHelmet);
		nowItemSpaulders1 = ObjClose(nowItemSpaulders1);
		nowItemSpaulders2 = ObjClose(nowItemSpaulders2);
		nowItemGauntlets1 = ObjClose(nowItemGauntlets1);
		nowItemGauntlets2 = ObjClose(nowItemGauntlets2);
		nowItemLeggings1 = ObjClose(nowItemLeggings1);
		nowItemLeggings2 = ObjClose(nowItemLeggings2);
		nowItemRear = ObjClose(nowItemRear);
		// Restores the default body texture held in textue, undoing any breastplate texture.
		MainBodyRender.material.mainTexture = textue;
		nowItemWeapon1 = ObjClose(nowItemWeapon1);
		nowItemWeapon2 = ObjClose(nowItemWeapon2);
	}
	
	public virtual void ShowMainTexture()
	{
		MainBodyRender.material.mainTexture = MainTexture;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnFight(bool @bool)
	{
		// Builds a two-slot Transform array; true picks the Weapon2 anchors, false the Weapon1
		// anchors.
		useWeapon = new UnityScript.Lang.Array(2).ToBuiltin(typeof(Transform)) as Transform[];
		if (@bool)
		{
			useWeapon[0] = Weapon2[0];
			useWeapon[1] = Weapon2[1];
		}
		else
		{
			useWeapon[0] = Weapon1[0];
			useWeapon[1] = Weapon1[1];
		}
		// Unity's implicit bool is false for both null and destroyed transforms, so a missing
		// weapon is skipped. Scale is not reset here.
		if (weapons[0])
		{
			weapons[0].parent = useWeapon[0];
			weapons[0].localPosition = Vector3.zero;
			weapons[0].localRotation = Quaternion.identity;
		}
		if (weapons[1])
		{
			weapons[1].parent = useWeapon[1];
			weapons[1].localPosition = Vector3.zero;
			weapons[1].localRotation = Quaternion.identity;
		}
	}
	
	public virtual void OnDoubleClick()
	{
		otherPC.SetNewPlayer(playerInventory);
	}
	
	public virtual void Main()
	{
	}
}
