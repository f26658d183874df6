using System;
using UnityEngine;

/// <summary>
/// What the loading screen settles about the room the player goes to: its full name (mapName,
/// reused to invite others with the same room), whether others may be invited to it, and the
/// robot companion of the tutorial map.
/// </summary>
[Serializable]
public class PlayerInfo
{
    [NonSerialized]
    public static bool canInviteGoPVE;
    [NonSerialized]
    public static string mapName = string.Empty;

    /// <summary>
    /// Shows the player a companion robot of their own character beside them, made the way a
    /// dungeon robot is (AllResources.CreatePlayerFuBen), following the player.
    /// </summary>
    public static void PlayerShowInfo()
    {
        if (!AllResources.ar || !PlayerStatus.MainCharacter || InventoryControl.yt.Rows.Count == 0) return;
        GameObject robot = AllResources.ar.CreatePlayerFuBen(int.Parse(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText), UIControl.myTeamInfo,
            InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText, PlayerStatus.MainCharacter.position);
        if (robot) robot.SendMessage("SetMaster", PlayerStatus.MainCharacter, SendMessageOptions.DontRequireReceiver);
    }
}
