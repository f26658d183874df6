using System;
using UnityEngine;

/// <summary>
/// The gamble panel (panelGamble): GetItems draws a random prize into every slot (LootTable), and
/// BtnEnter gives the player the prize of one slot picked at random. The Task versions are the
/// tutorial's steps of the same actions.
/// </summary>
[Serializable]
public class PanelGamble : MonoBehaviour
{
	[NonSerialized] public static PanelGamble panelGamble;
	public SpriteForGamble[] sprites;
	public int selectIndex = -1;

	public virtual void Awake()
	{
		panelGamble = this;
	}

	public virtual void GetItems()
	{
		int level = int.Parse(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText);
		selectIndex = -1;
		foreach (SpriteForGamble spr in sprites)
			AllResources.staticLT.MakeItemRandom(new object[] { level, spr });
	}

	public virtual void GetItemsTask()
	{
		GetItems();
	}

	public virtual void BtnEnter()
	{
		if (sprites == null || sprites.Length == 0 || sprites[0].itemID == string.Empty) return;
		selectIndex = UnityEngine.Random.Range(0, sprites.Length);
		AllManage.InvclStatic.AddBagItemAsID(sprites[selectIndex].itemID);
	}

	public virtual void BtnEnterTask()
	{
		BtnEnter();
	}
}
