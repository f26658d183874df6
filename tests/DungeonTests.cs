using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class DungeonTests
{
    readonly ITestOutputHelper o;
    public DungeonTests(ITestOutputHelper o) { this.o = o; }
    static void Frames(int n) { for (int i = 0; i < n; i++) UnityEngine.Player.Frame(); }
    static string Row(string col) => InventoryControl.yt.Rows[0][col].YuanColumnText;

    /// <summary>The player steps into the town's portal: the dungeon panel opens and lists the maps reached (GetPlace).</summary>
    static MainTaskWork OpenPortal()
    {
        Commands.Run("add TriggerLoadLevel");
        Commands.Run("send TriggerLoadLevel OnTriggerEnter =PlayerStatus.collider");
        Commands.Run("send MainPersonStatus NoDaoHang");
        Frames(5);
        var mtw = AllManage.mtwStatic;
        // Map 711 (GetPlace "7111"), normal difficulty, in the panel's first slot.
        mtw.MapYouItems[0].SelectOneRightMap();
        Assert.Equal("711", mtw.nowTSI.mapID);
        Assert.Equal(1, mtw.nowTSI.nandu);
        return mtw;
    }

    [Fact]
    public void ADungeonIsEnteredClearedRewardedWithCardsAndThenSweptFromTown()
    {
        UnityEngine.Player.Reset();
        InstantiateAllResources.InstantiateBool = false;
        PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
        Assert.True(Boot.Run(3000, s => { }));
        UnityEngine.Player.OnException = (e, mb) => o.WriteLine("EXC " + e);
        var mtw = OpenPortal();
        // Ayla's bag has only two free slots: the code keeps her out.
        mtw.GoMapRigthAsInt();
        Frames(5);
        Assert.Equal(AllManage.AllMge.Loc.Get("info885"), AllManage.tsStatic.LabelText.text);
        Assert.Equal("Map111", Application.loadedLevelName);

        // With room in the bag she goes in.
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "8301,03;;;;;;;;;;;;;;;";
        AllManage.InvclStatic.StartCoroutine_Auto(AllManage.InvclStatic.ReInitItem());
        mtw.GoMapRigthAsInt();
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        var d = AllManage.dungclStatic;
        d.StartCoroutine(d.wanchengFuBen());
        Frames(400);
        o.WriteLine("stars " + d.xingxing + " eva " + Row("DuplicateEvaNormal") + " cards " + string.Join(",", d.donecardinvs.Select(x => x == null ? "null" : x.itemID)));
        d.btnShowEndCard();
        Frames(150);
        var card = AllManage.CardCLStatic.cards[0];
        card.ClickMe();
        Frames(10);
        Assert.Equal("8840,04;", Row("Item"));
        card.ClickMe();
        Frames(10);
        Assert.Equal("8840,04;", Row("Item"));

        d.SendMessage("DungeonClose");
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map111" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        mtw = OpenPortal();
        o.WriteLine("sao " + mtw.ButtonSaoDang.collider.enabled + " power " + Row("Power") + " money " + Row("Money"));
        mtw.GoSaoDang();
        Frames(5);
        o.WriteLine("qr " + AllManage.qrStatic.label.text);
        AllManage.qrStatic.Yes();
        Frames(300);
        o.WriteLine("power " + Row("Power") + " money " + Row("Money") + " cards " + string.Join(",", AllManage.dungclStatic.donecardinvs.Select(x => x == null ? "null" : x.itemID)));
    }
}
