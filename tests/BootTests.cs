using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void StartLogsInAndPutsTheFirstCharacterIntoItsMap()
    {
        FreshGame.Start();
        Assert.Equal("Map111", Application.loadedLevelName);
        Assert.Equal("Ayla", InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText);
        Assert.True(PlayerStatus.MainCharacter);
    }
}

/// <summary>A new run of the program for each test: the engine emptied, the prefs in a file of its own, then the start's boot.</summary>
public static class FreshGame
{
    public static void Start(bool loginOnly = false)
    {
        UnityEngine.Player.Reset();
        // A new run starts with a new player table, as a new process does (the game makes it once).
        InventoryControl.yt = new yuan.YuanMemoryDB.YuanTable("PlayerInfo", "PlayerID");
        InstantiateAllResources.InstantiateBool = false;
        // No path-finding or auto-battle left on by an earlier run: it walks the player off (or blocks riding).
        Autoctrl.Wayfinding = PlayerAI.AutoAI = false;
        // No temp team left pending by an earlier run: a team button would leave it instead of making one.
        UIControl.TeamHeadYesOKmapid = UIControl.tempTeamPlayerGoMapID = string.Empty;
        UIControl.boolTeamHeadYes = false;
        PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
        Assert.True(Boot.Run(3000, s => { }, loginOnly));
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) UnityEngine.Player.Frame();
    }
}
