using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class DungeonTests
{
    readonly ITestOutputHelper o;
    public DungeonTests(ITestOutputHelper o) { this.o = o; }
    static void Frames(int n) { for (int i = 0; i < n; i++) UnityEngine.Player.Frame(); }

    [Fact]
    public void Explore()
    {
        UnityEngine.Player.Reset();
        InstantiateAllResources.InstantiateBool = false;
        PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
        Assert.True(Boot.Run(3000, s => o.WriteLine(s)));
        UnityEngine.Player.OnException = (e, mb) => o.WriteLine("EXC " + e);
        var sw = new System.IO.StringWriter(); System.Console.SetOut(sw);
        var mtw = AllManage.mtwStatic;
        var mps = PlayerStatus.MainCharacter.GetComponent<MainPersonStatus>();
        o.WriteLine("doneTaskMap " + mps.player.doneTaskMap.Length);
        mtw.StartCoroutine(mtw.OpenChuanSongMen(mps.player, 0));
        Frames(5);
        o.WriteLine("right " + mtw.MapRightObj.length + " you " + mtw.MapYouObj.length + " nowTSI " + mtw.nowTSI);
        o.WriteLine("tsi " + mtw.nowTSI.mapID + " " + mtw.nowTSI.nandu + " " + mtw.nowRightNanDu + " " + mtw.MapYouItems[2].gameObject.activeSelf + " go " + mtw.nowTSI.gameObject.activeInHierarchy);
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = ";;;;;;;;;;;;;;;";
        mtw.MapYouItems[0].SelectOneRightMap();
        mtw.GoMapRigthAsInt();
        Frames(2);
        foreach (var p in AllManage.AllMge.powerTipsReturnObj) if (p.obj) o.WriteLine("tip " + p.type + " " + p.functionName);
        o.WriteLine("qr " + AllManage.qrStatic + " ts " + AllManage.tsStatic);
        Frames(5);
        o.WriteLine("level " + Loading.Level + " tsi " + mtw.nowTSI.nandu);
        Assert.True(Boot.Until(() => Application.loadedLevelName == "Map711" && PlayerStatus.MainCharacter, 3000));
        Frames(60);
        o.WriteLine("power " + InventoryControl.yt.Rows[0]["Power"].YuanColumnText + " " + UIControl.mapType + " " + DungeonControl.NowMapLevel);
        var d = AllManage.dungclStatic;
        d.StartCoroutine(d.wanchengFuBen());
        Frames(400);
        o.WriteLine("money " + InventoryControl.yt.Rows[0]["Money"].YuanColumnText + " " + d.nowWillDoneCard + " cards " + string.Join(",", AllManage.CardCLStatic.invs.Select(x => x == null ? "null" : x.itemID)));
        o.WriteLine("dc " + string.Join(",", d.donecardinvs.Select(x => x == null ? "null" : x.itemID)));
        d.btnShowEndCard();
        Frames(150);
        AllManage.CardCLStatic.cards[0].ClickMe();
        Frames(30);
        o.WriteLine("bag " + InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText + " item " + InventoryControl.yt.Rows[0]["Item"].YuanColumnText + " clicks " + AllManage.CardCLStatic.clickNum + " can " + AllManage.CardCLStatic.canCube + AllManage.CardCLStatic.cards[0].canClick);
        o.WriteLine(sw.ToString());
    }
}
