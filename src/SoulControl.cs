using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The soul panel: the soul bag (BagSoul) and the digest bag (BagDigest), each saved as a
/// ';'-separated list of item ids in the player's row, the soul worn by the character, and
/// smelting. The shared instance is AllManage.SoulCLStatic.
/// </summary>
[Serializable]
public class SoulControl : MonoBehaviour
{
    // Digest slots a soul can hold; a digest slot at this level asks for another button.
    [NonSerialized]
    public static int NumDigestButtons = 6;
    public BagItem[] BagSIT = new BagItem[0];
    public BagItem[] BagDIT = new BagItem[0];
    // The worn soul's slot (mode 5: what it holds is called out beside the character) and the digest slots worn with it.
    public BagItem EquepSoulIT;
    public BagItem[] EquepDigestIT = new BagItem[0];
    public string BagSoul = string.Empty;
    public string BagDigest = string.Empty;
    // True while a smelt is under way; soul items cannot be dragged meanwhile.
    public bool Building;
    public Shan shanSoul;
    public Shan shanDigest;
    public UILabel LabelInfo;
    public UILabel LabelSoul;
    public UILabel LabelSmeltNum;
    public UILabel LabelLevel;
    public int smeltGetNum;

    public virtual void Awake()
    {
        AllManage.SoulCLStatic = this;
    }

    /// <summary>The panel shows what is worn: InventoryControl's soul and digests from the row's EquipItemSoul.</summary>
    public virtual void Start()
    {
        InventoryControl ic = AllManage.InvclStatic;
        if (!ic || ic.soulEqueps == null) return;
        for (int i = 0; i < EquepDigestIT.Length && i < 6; i++)
            if (EquepDigestIT[i] && ic.soulEqueps[i] != null && !string.IsNullOrEmpty(ic.soulEqueps[i].itemID)) EquepDigestIT[i].SetInv(ic.soulEqueps[i]);
        if (EquepSoulIT && ic.soulPetInv != null) EquepSoulIT.SetInv(ic.soulPetInv);
    }

    // A drop in the soul panel (BagItem) hands on what changed: a bag, the worn soul or the worn digests.
    public virtual void UpdateBagSoulItem()
    {
        BagSoul = Save(BagSIT, "BagSoul");
    }

    public virtual void UpdateBagDigestItem()
    {
        BagDigest = Save(BagDIT, "BagDigest");
    }

    /// <summary>A soul put on is the pet's from now (InventoryControl.SetRealSoul), then saved with the digests.</summary>
    public virtual void UpdateOnEquepSoulItem()
    {
        if (EquepSoulIT && EquepSoulIT.inv != null) AllManage.InvclStatic.SetRealSoul(EquepSoulIT.inv);
        UpdateEquepSoulItem();
    }

    /// <summary>The worn soul and digests into the row as SetEquepSoulItem reads them: "soul@digest#digest#..." (0: none).</summary>
    public virtual void UpdateEquepSoulItem()
    {
        InventoryControl ic = AllManage.InvclStatic;
        string[] digests = new string[EquepDigestIT.Length];
        for (int i = 0; i < digests.Length; i++)
            digests[i] = EquepDigestIT[i] && EquepDigestIT[i].inv != null ? EquepDigestIT[i].inv.itemID : "0";
        ic.EquepPetStr = string.Join("#", digests);
        InventoryControl.yt.Rows[0]["EquipItemSoul"].YuanColumnText = EquepSoulIT && EquepSoulIT.inv != null ? EquepSoulIT.inv.itemID.Split('@')[0] + "@" + ic.EquepPetStr : string.Empty;
        // What is worn now counts in the stats (as SetEquepSoulItem and GetPersonEquipment make it count at login).
        for (int i = 0; i < digests.Length && i < 6; i++) ic.soulEqueps[i] = EquepDigestIT[i] ? EquepDigestIT[i].inv : null;
        ic.soulEqueps[6] = EquepSoulIT ? EquepSoulIT.inv : null;
        ic.GetPersonEquipment();
    }

    public virtual void ClearAnyItem(BagItem[] items)
    {
        foreach (BagItem it in items)
            if (it) it.SetInv(null);
    }

    public virtual void SetBagSoulItem(string ids)
    {
        SetItems(BagSIT, ids);
    }

    public virtual void SetBagDigestItem(string ids)
    {
        SetItems(BagDIT, ids);
    }

    private static void SetItems(BagItem[] items, string ids)
    {
        string[] parts = (ids ?? string.Empty).Split(';');
        for (int i = 0; i < items.Length && i < parts.Length; i++)
        {
            if (!items[i] || parts[i] == string.Empty) continue;
            InventoryItem inv = null;
            items[i].SetInv(AllResources.InvmakerStatic.GetItemInfo(parts[i], inv));
        }
    }

    public virtual void AddBagSoulItem(InventoryItem inv)
    {
        if (AddTo(BagSIT, inv)) BagSoul = Save(BagSIT, "BagSoul");
    }

    public virtual void AddBagDigestItem(InventoryItem inv)
    {
        if (AddTo(BagDIT, inv)) BagDigest = Save(BagDIT, "BagDigest");
    }

    private static bool AddTo(BagItem[] items, InventoryItem inv)
    {
        foreach (BagItem it in items)
            if (it && it.inv == null)
            {
                it.SetInv(inv);
                return true;
            }
        return false;
    }

    /// <summary>Writes the bag back into the player's row, one id per slot.</summary>
    private static string Save(BagItem[] items, string column)
    {
        string s = string.Empty;
        foreach (BagItem it in items)
            s += (it && it.inv != null ? it.inv.itemID.Split('@')[0] : string.Empty) + ";";
        InventoryControl.yt.Rows[0][column].YuanColumnText = s;
        return s;
    }

    public virtual void LookDitemInfo(InventoryItem inv)
    {
        if (LabelInfo) LabelInfo.text = inv == null ? string.Empty : AllManage.AllMge.GetColorAsQuality(inv.itemQuality) + inv.itemName + " lv." + inv.itemLevel;
    }

    /// <summary>Wearing a soul calls it out beside the character (SoulPet.CallObjectSoul).</summary>
    public virtual IEnumerator GoShowSoul(InventoryItem inv)
    {
        yield return null;
        if (inv != null && PlayerStatus.MainCharacter)
            PlayerStatus.MainCharacter.SendMessage("CallObjectSoul", inv.itemProAbt, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void reMoveSoul()
    {
        if (PlayerStatus.MainCharacter)
            PlayerStatus.MainCharacter.SendMessage("reMoveSoul", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>An item dropped on the destroy button leaves its bag for good.</summary>
    public virtual IEnumerator ButtonDesDS(InventoryItem inv)
    {
        yield return null;
        if (RemoveFrom(BagSIT, inv)) BagSoul = Save(BagSIT, "BagSoul");
        else if (RemoveFrom(BagDIT, inv)) BagDigest = Save(BagDIT, "BagDigest");
    }

    private static bool RemoveFrom(BagItem[] items, InventoryItem inv)
    {
        foreach (BagItem it in items)
            if (it && inv != null && it.inv == inv)
            {
                it.SetInv(null);
                return true;
            }
        return false;
    }

    /// <summary>The server's count of what a smelt would give.</summary>
    public virtual void RerequestSmeltGetNum(int num)
    {
        smeltGetNum = num;
        if (LabelSmeltNum) LabelSmeltNum.text = num.ToString();
    }

    /// <summary>The smelt is done: souls can be moved again and the soul points are shown anew.</summary>
    public virtual void ReturnrequestSmelt(int num)
    {
        Building = false;
        smeltGetNum = num;
        SetSoulBuildLabel();
    }

    public virtual void SetSoulBuildLabel()
    {
        if (LabelSoul && InventoryControl.yt.Rows.Count > 0)
            LabelSoul.text = InventoryControl.yt.Rows[0]["Soul"].YuanColumnText;
    }

    /// <summary>The soul pet went up a level: the panel saves it (InventoryControl.UpdateSouPetItem) and shows the level of the worn soul anew.</summary>
    public virtual IEnumerator UpShowLevel()
    {
        yield return null;
        if (AllManage.InvclStatic) AllManage.InvclStatic.UpdateSouPetItem();
        if (LabelLevel && AllManage.InvclStatic && AllManage.InvclStatic.soulPetInv != null)
            LabelLevel.text = AllManage.InvclStatic.soulPetInv.itemLevel.ToString();
    }
}
