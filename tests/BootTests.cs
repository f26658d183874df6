using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void StartLogsInAndPutsTheFirstCharacterIntoItsMap()
    {
        UnityEngine.Player.Reset();
        InstantiateAllResources.InstantiateBool = false;
        PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
        Assert.True(Boot.Run(3000, s => { }));
        Assert.Equal("Map111", Application.loadedLevelName);
        Assert.Equal("Ayla", InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText);
        Assert.True(PlayerStatus.MainCharacter);
    }
}
