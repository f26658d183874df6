using System;
using UnityEngine;

/// <summary>
/// The panel about another player that a click on that player opens (AllManage.UIALLPCStatic.
/// showJiaoYi25): name, level, profession, guild, title, health and mana, rank, and the equipment
/// of the player looked at.
/// </summary>
[Serializable]
public class OtherPlayerControl : MonoBehaviour
{
    public UILabel LabelName;
    public UILabel LabelLevel;
    public UILabel LabelGuild;
    public UILabel LabelTitle;
    public UILabel LabelForce;
    public UILabel LabelHP;
    public UILabel LabelMana;
    public UILabel LabelRank;
    public string playerName = string.Empty;
    public string proID = string.Empty;
    public string playerID = string.Empty;
    public int instanceID;
    public int duelState;
    public ThirdPersonWeapon nowPlayer;
    public PersonEquipment[] equipment = new PersonEquipment[0];
    // The model shown in the panel's picture.
    public GameObject photoTarget;

    public virtual void ShowRemotePlayer(string name, string level, string proID, string playerID, string guildName, string force, string title, string maxHealth, string maxMana, int pvpRank, int instanceID, int duelState)
    {
        playerName = name;
        this.proID = proID;
        this.playerID = playerID;
        this.instanceID = instanceID;
        this.duelState = duelState;
        SetText(LabelName, name);
        SetText(LabelLevel, level);
        SetText(LabelGuild, guildName);
        SetText(LabelTitle, title);
        SetText(LabelForce, force);
        SetText(LabelHP, maxHealth);
        SetText(LabelMana, maxMana);
        SetText(LabelRank, pvpRank.ToString());
    }

    private static void SetText(UILabel label, string text)
    {
        if (label) label.text = text ?? string.Empty;
    }

    public virtual void ClickMe(ThirdPersonWeapon player)
    {
        nowPlayer = player;
    }

    public virtual void SetNewPlayer(PersonEquipment[] playerInventory)
    {
        equipment = playerInventory ?? new PersonEquipment[0];
    }

    public virtual void ZHaoXiang(GameObject player)
    {
        photoTarget = player;
    }
}
