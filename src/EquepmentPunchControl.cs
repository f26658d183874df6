/*
 * Drives an equipment workshop panel that adds holes to items, inlays stones into those holes and
 * raises a three-digit number inside an item's ID. Every item is a fixed-layout ID string. The
 * panel joins the EquipItem and Inventory1–4 columns of InventoryControl.yt row 0, splits them on
 * ';' into useInvID, and builds one list of equipment entries and one of stones. Hole and inlay
 * requests go out through InRoom behind a loading screen. DoDaKong, DoXiangQian and BuildOneID
 * edit the matching useInvID entry and write every entry back into the five columns by index; the
 * list is then rebuilt and the edited item reselected.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Xml.XPath;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using yuan;
using yuan.YuanPhoton;

[Serializable()]
public class EquepmentPunchControl : MonoBehaviour
{
    private string Fstr = "=";
    /// <summary>
    /// Separator between item IDs in every column. Both list builders split on it, and the
    /// write-backs append a literal ';' after each entry.
    /// </summary>
    private string Sstr = ";";
    /// <summary>
    /// Cached text of Inventory1–4; inv5 holds EquipItem. They are joined as inv5 then inv1 to
    /// inv4, so the equipped slots come first in useInvID.
    /// </summary>
    public string inv1;
    public string inv2;
    public string inv3;
    public string inv4;
    public string inv5;
    [NonSerialized()]
    public static GameObject me;
    public UIPanel myPanel; 
    public EquepmentPunchItem ebItem;
    /// <summary>
    /// Equipment entries now shown. invClear and addInvItem rebuild it, and selection scans it.
    /// </summary>
    public EquepmentPunchItem[] invItemArray;
    public Transform invParent;
    public UIGrid GID;
    /// <summary>
    /// Flat list of every ID slot across the five columns, empties included. Both list builders
    /// overwrite it, and the edit methods index into it and write it back by position.
    /// </summary>
    public string[] useInvID;
    public GameObject wuneirong;
    public EquepmentItemInfo eii;
    /// <summary>
    /// Selected equipment entry. The hole, inlay and build actions find its slot by comparing its
    /// inv.itemID against useInvID.
    /// </summary>
    public EquepmentPunchItem myEBI;

    public UISlicedSprite[] itemHoles;
    /// <summary>
    /// XiangQian sets oneItemHole and oneHoleID to the clicked hole's sprite and number.
    /// SelectOneStone sets oneInvHole to the chosen stone. DoXiangQian reads all three.
    /// </summary>
    public UISlicedSprite oneItemHole;
    public InventoryItem oneInvHole;
    public int oneHoleID;
    public GameObject StoneParent;
    public UseItemNum uus; 

    public GameObject xiangqianButton;

    public EquepmentStoneItem esItem;
    public EquepmentStoneItem[] invStoneItemArray;
    public Transform invStoneParent;
    public UIGrid StoneGID;
    public string[] useStoneInvID;
    /// <summary>
    /// DaKong sets this to 5, 10 or 20 depending on the item's current hole count.
    /// </summary>
    public int HoleInt;


    PlayerStatus ps;

    /// <summary>
    /// Index in useInvID of the item sent by YesDaKong. RefreshList reselects that slot.
    /// </summary>
    int beforeID;
    public InventoryControl invcl;

    //建立唯一实例，包括对脚本的引用

    public virtual void  Awake()
    {
        me = gameObject;
        invcl = AllManage.InvclStatic;
        uus = AllManage.uusStatic;
    }

    public virtual IEnumerator  Start()
    {
        bool mm = false;
        bool OneTime = false;

        // If the inventory data has not arrived yet, poll once per frame until
        // InventoryControl.ytLoad is true, then copy the columns.
        if (!InventoryControl.ytLoad)
        {
            while (!mm)
            {
                if (InventoryControl.ytLoad)
                {
                    inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
                    inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
                    inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
                    inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
                    inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
                    mm = true;
                    OneTime = true;
                }
                yield return null;
            }
        }

        // StartCoroutine runs SetEqupmentList up to its first yield straight away, so invItemArray
        // is already filled when SelectBeforeInv takes its first entry.
        StartCoroutine(SetEqupmentList(string.Empty));
        SelectBeforeInv();

        yield return new WaitForSeconds(0.1f);

        SelectOneStoneClose();

        // Widgets stay non-static for about a second while the rebuilt grid settles, then are made
        // static again.
        myPanel.widgetsAreStatic = false;
        yield return null;

        yield return new WaitForSeconds(1);
        yield return null;

        myPanel.widgetsAreStatic = true;
    }



    //选择第一个背包物品
    public void  SelectBeforeInv()
    {
        // The break ends the loop after one pass, so only the first entry is selected. An empty
        // list selects nothing.
        int a = 0;
        for (a = 0; a < invItemArray.Length; a++)
        {
            SelectOneInv(invItemArray[a], invItemArray[a].inv);
            break;
        }
    }
    

    //选择上一个物品
    public void  SelectBeforeInv(string id)
    {
        // Matches by itemID, so after an edit the caller passes the new ID. If nothing matches,
        // the current selection is left as it was.
        for (int a = 0; a < invItemArray.Length; a++)
        {
            if (id == invItemArray[a].inv.itemID)
            {
                SelectOneInv(invItemArray[a], invItemArray[a].inv);
                break;
            }
        }
    }

    //初始化数据
    public virtual IEnumerator  SetEqupmentList(string equStr)
    {
        // Old entries are destroyed and the columns are re-read from yt, so the list always
        // reflects the latest stored text.
        invClear();

        inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
        inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
        inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
	
        int a = default(int);
        string tempUseItems = null;
        InventoryItem itemInfo = null;
        InventoryItem iv = null;

        // Example: EquipItem "A;B;" and Inventory1 "C;" join to "A;B;C;". That splits into A, B, C
        // and one trailing empty entry. Empty entries keep their positions, so indices still line
        // up with the column layout.
        tempUseItems = inv5 + inv1 + inv2 + inv3 + inv4;
        useInvID = tempUseItems.Split(Sstr.ToCharArray( ));

        for (a = 0; a < useInvID.Length; a++)
        {
            // GetItemInfo resolves the raw slot text. When it returns an item, the slot is
            // replaced with that item's itemID, so later comparisons against inv.itemID match.
            iv = AllResources.InvmakerStatic.GetItemInfo(useInvID[a], iv);
            if (iv != null) useInvID[a] = iv.itemID;

            // Only non-empty slots whose first character is a digit below 7 become equipment
            // entries. The first character must be a digit, or int.Parse throws.
            if (useInvID[a] != string.Empty && (int.Parse(useInvID[a].Substring(0, 1)) < 7))
            {
                GameObject go = (GameObject) GameObject.Instantiate(ebItem.gameObject);
                go.transform.parent = invParent;
                int dwidth = 3000;
                
                // Each added entry sets wuneirong's local y to 3000. If nothing is added, it stays
                // where it was.
                Vector3 tempWidth = wuneirong.transform.localPosition;
                tempWidth.y = dwidth;
                wuneirong.transform.localPosition = tempWidth;
                
                EquepmentPunchItem ebi = null;
                ebi = (EquepmentPunchItem)go.GetComponent(typeof(EquepmentPunchItem));
                ebi.setInv(AllResources.InvmakerStatic.GetItemInfo(useInvID[a], itemInfo));
                ebi.ebCL = this;
                addInvItem(ebi);
            }
        }

        // Waiting one frame lets the Destroy calls from invClear take effect before the grid
        // repositions its children.
        yield return null;
		
        GID.repositionNow = true;
    }

    //向列表添加背包装备
    public virtual void  addInvItem(EquepmentPunchItem ebi)
    {
        EquepmentPunchItem[] tmpInv = null;
        tmpInv = invItemArray;
        // Grows by one: a new array of length n+1 is made, the old n entries are copied in, and
        // ebi goes last.
        invItemArray = new UnityScript.Lang.Array(invItemArray.Length + 1).ToBuiltin(typeof(EquepmentPunchItem)) as EquepmentPunchItem[];
        for (int i = 0; i < invItemArray.Length - 1; i++)
        {
            invItemArray[i] = tmpInv[i];
        }
        invItemArray[invItemArray.Length - 1] = ebi;
    }

    //每次刷新界面 先清除数据
    public virtual void  invClear()
    {
        for (int i = 0; i < invItemArray.Length; i++)
        {
            // Unity's bool conversion skips entries whose objects are already destroyed.
            if (invItemArray[i])
                UnityEngine.Object.Destroy(invItemArray[i].gameObject);
        }
        invItemArray = new UnityScript.Lang.Array(0).ToBuiltin(typeof(EquepmentPunchItem)) as EquepmentPunchItem[];
    }

    //选择某一个物品

    public virtual void  SelectOneInv(EquepmentPunchItem ebi, InventoryItem inv)
    {
        int a = 0;
        for (a = 0; a < invItemArray.Length; a++)
        {
            // The matching entry becomes myEBI and its details are shown; every other entry is
            // deselected. If ebi is not in the array, all entries are deselected and myEBI is
            // unchanged.
            if (invItemArray[a] == ebi)
            {
                myEBI = ebi;

                eii.gameObject.SetActiveRecursively(true);
                eii.showHoleEquItemInfo(inv, null);
                invItemArray[a].SelectMe();
            }
            else
                invItemArray[a].DontSelectMe();
        }
        // A new selection hides the inlay button and stone list, so a stone must be picked again.
        xiangqianButton.SetActiveRecursively(false);

        SelectOneStoneClose();
    }

    public virtual IEnumerator resetList()
    {
        StartCoroutine(SetEqupmentList(string.Empty));
        yield return null;
        xiangqianButton.SetActiveRecursively(false);
    }

    //选择第一个装备
    public virtual IEnumerator SelectFristInv()
    {
        int a = 0;
        for (a = 0; a < invItemArray.Length; a++)
        {
            // Only the first entry is handled. Four frames pass before its details are shown.
            myEBI = invItemArray[a];
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            eii.gameObject.SetActiveRecursively(true);
            eii.showHoleEquItemInfo(invItemArray[a].inv, null);
            invItemArray[a].SelectMe();
            xiangqianButton.SetActiveRecursively(false);
            break ;
        }
    }

    public virtual void  OnEnable()
    {
        // The stone list starts hidden each time the panel is enabled.
        StoneParent.SetActiveRecursively(false);
    }



    public virtual IEnumerator XiangQian(UISlicedSprite uiss, int id)
    {
        // Reselecting the current item runs SelectOneStoneClose, which hides StoneParent. The
        // stone list is activated only after that and a one-frame wait, so it is not hidden again.
        if (myEBI && myEBI.inv != null) SelectOneInv(myEBI, myEBI.inv);

        yield return null;

        StoneParent.SetActiveRecursively(true);
        oneItemHole = uiss;
        // DoXiangQian treats hole numbers 1, 2 and 3 as the three stone slots in the ID.
        oneHoleID = id;

        SetStoneEqupmentList(string.Empty);
    }

    //选择镶嵌的宝石
    public virtual void  SelectOneStone(InventoryItem iv)
    {
        StoneParent.SetActiveRecursively(false);
        oneInvHole = iv;
        // Previews the chosen stone by using its atlasStr as the hole's sprite. The inlay button
        // appears only once a stone is picked.
        oneItemHole.spriteName = oneInvHole.atlasStr;
        xiangqianButton.SetActiveRecursively(true);
    }

    public virtual void  SelectOneStoneClose()
    {
        xiangqianButton.SetActiveRecursively(false);
        StoneParent.SetActiveRecursively(false);
    }

    //确认镶嵌
    public virtual void  isDoHole()
    {
        int a = myEBI.inv.itemLevel;
        int b = myEBI.inv.itemQuality;

        // When the ConsumerTip preference is 1, a confirm dialog calls YesDoHole or NoDoHole by
        // name. Otherwise the inlay goes ahead at once.
        if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
        {
            AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesDoHole", "NoDoHole", AllManage.AllMge.Loc.Get("info1037"));
        }
        else YesDoHole();
    }

    public virtual void  NoDoHole()
    {
    }

    public virtual void  YesDoHole()
    {
        if (ps == null && (bool)PlayerStatus.MainCharacter) ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
        int i = 0;
        string s1temp = string.Empty;
        // s1temp becomes the stone's ID if that exact ID is found in useInvID; otherwise it stays
        // empty.
        for(int a = 0; a<useInvID.Length;a++)
        {
            if(useInvID[a] == oneInvHole.itemID)
                s1temp = useInvID[a];
        }
		
        for(i = 0; i< useInvID.Length;i++)
        {

            // i is declared outside the loop, and the loop breaks right after the match. The
            // lambda captures i, so it still sees the matched index when the loading step runs it.
            if(useInvID[i] == myEBI.inv.itemID)
            {
                InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.类型16打孔道具戒指, 16.ToString());

                InventoryItem ii1 = null;
                ii1 = new InventoryItem();
                ii1 = AllResources.InvmakerStatic.GetItemInfo(useInvID[i], ii1);
                int intLevel = ii1.itemLevel;
                int intQuality = ii1.itemQuality;
                PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
                                                                    {
                                                                        // Both amounts are sent as negatives. Level 3 and
                                                                        // quality 2 give (3*10 + 2*50) * -1 = -130 and (3 +
                                                                        // 2) * -1 = -5.
                                                                        InRoom.GetInRoomInstantiate().EquepmentMosaic(useInvID[i], i, oneHoleID,s1temp, (intLevel * 10 + intQuality * 50) * -1, (intLevel + intQuality) * -1);
                                                                    });
                break;
            }
        }

    }

    //镶嵌装备
    public virtual void  DoXiangQian(string invID, int id)
    {
        xiangqianButton.SetActiveRecursively(false);
        int luckyNum = UnityEngine.Random.Range(-3, 3) + 6;


        //取出三个孔位的宝石编号
        string s1temp = null;
        string s2temp = null;
        string s3temp = null;
        // Characters 19–20, 21–22 and 23–24 of the item ID hold the three hole slots, so the ID
        // must be at least 25 characters long.
        s1temp = useInvID[id].Substring(19, 2);
        s2temp = useInvID[id].Substring(21, 2);
        s3temp = useInvID[id].Substring(23, 2);

        // The chosen hole takes characters 2–3 of the stone's ID. For example, with oneHoleID 2
        // and a stone ID starting "81XY", slot two becomes "XY". Any other hole number changes
        // nothing.
        if (oneHoleID == 1)
            s1temp = oneInvHole.itemID.Substring(2, 2);
        else if (oneHoleID == 2)
            s2temp = oneInvHole.itemID.Substring(2, 2);
        else if (oneHoleID == 3)
            s3temp = oneInvHole.itemID.Substring(2, 2);


        // The ID is reassembled from its first 19 characters and the three slots. Anything after
        // character 24 is dropped.
        useInvID[id] = useInvID[id].Substring(0, 19) + s1temp + s2temp + s3temp;

        //将使用的宝石扣除一个
        for (int i = 0; i < useInvID.Length; i++)
        {
            // Only the first slot holding exactly the stone's ID is passed to uus.useItemNum with
            // a count of 1, and the returned text replaces that slot.
            if (useInvID[i] == oneInvHole.itemID)
            {
                useInvID[i] = uus.useItemNum(useInvID[i], 1);
                break;
            }
        }

        // The five columns are cleared and rebuilt from useInvID by index. Indices 0–11 go to
        // EquipItem, 12–26 to Inventory1, 27–41 to Inventory2, 42–56 to Inventory3 and 57–71 to
        // Inventory4. No index from 72 up is written. Each entry gets a trailing ';'.
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText = string.Empty;

        for (int i = 0; i < useInvID.Length; i++)
        {
            if (i < 12)
                InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText += useInvID[i] + ";";
            else if (i < 27 && i >= 12)
                InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += useInvID[i] + ";";
            else if (i < 42 && i >= 27)
                InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += useInvID[i] + ";";
            else if (i < 57 && i >= 42)
                InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += useInvID[i] + ";";
            else if (i < 72 && i >= 57)
                InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += useInvID[i] + ";";
        }

        inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
        inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
        inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
        StartCoroutine(SetEqupmentList(string.Empty));

        invcl.isUpdatePhoton = false;
        invcl.ReInitItem1();

        // Reselects by the edited ID. SetEqupmentList has already run to its first yield, so an
        // entry for that ID exists by now.
        SelectBeforeInv(useInvID[id]);
    }


    //初始化宝石列表
    public virtual void  SetStoneEqupmentList(string equStr)
    {
        invStoneClear();
        int a = 0;
        string tempUseItems = null;
        InventoryItem itemInfo = null;
        InventoryItem iv = null;

        // Rebuilds useInvID from the cached inv fields rather than from yt, so it reflects
        // whatever those fields last held.
        tempUseItems = inv5 + inv1 + inv2 + inv3 + inv4;
        useInvID = tempUseItems.Split(Sstr.ToCharArray( ));

        for (a = 0; a < useInvID.Length; a++)
        {
            iv = AllResources.InvmakerStatic.GetItemInfo(useInvID[a], iv);
            if (iv != null) useInvID[a] = iv.itemID;

            // Only slots whose first two characters are "81" become stone entries. A non-empty
            // slot shorter than two characters, or with non-digits there, makes Substring or
            // int.Parse throw.
            if (useInvID[a] != string.Empty && (int.Parse(useInvID[a].Substring(0, 2)) == 81))
            {
                GameObject go = (GameObject) GameObject.Instantiate(esItem.gameObject);
                go.transform.parent = invStoneParent;
                go.transform.localScale = Vector3.one;
                EquepmentStoneItem ebi = null;
                ebi = (EquepmentStoneItem)go.GetComponent(typeof(EquepmentStoneItem));
                ebi.setInv(AllResources.InvmakerStatic.GetItemInfo(useInvID[a], itemInfo));
                ebi.EquepmentPC = this;
                addStoneInvItem(ebi);
            }
        }
		
        StoneGID.repositionNow = true;
    }
    
    //向列表添加背包宝石
    public virtual void  addStoneInvItem(EquepmentStoneItem ebi)
    {
        EquepmentStoneItem[] tmpInv = null;
        tmpInv = invStoneItemArray;
        invStoneItemArray = new UnityScript.Lang.Array(invStoneItemArray.Length + 1).ToBuiltin(typeof(EquepmentStoneItem)) as EquepmentStoneItem[];
        for (int i = 0; i < invStoneItemArray.Length - 1; i++)
        {
            invStoneItemArray[i] = tmpInv[i];
        }
        invStoneItemArray[invStoneItemArray.Length - 1] = ebi;
    }

    //每次刷新界面 先清除数据
    public virtual void  invStoneClear()
    {
        // Clearing the list also drops the picked stone, so a stone must be chosen again after
        // every rebuild.
        oneInvHole = null;
        for (int i = 0; i < invStoneItemArray.Length; i++)
        {
            if (invStoneItemArray[i])
                UnityEngine.Object.Destroy(invStoneItemArray[i].gameObject);
        }
        invStoneItemArray = new UnityScript.Lang.Array(0).ToBuiltin(typeof(EquepmentStoneItem)) as EquepmentStoneItem[];
    }


    public virtual void  show0()
    {
        // Pushes the equipment data through invcl before starting the shared UI's show0 coroutine.
        invcl.UpdatePhotonEquep();
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }

    //打孔
    public virtual void  DaKong()
    {
        if (ps == null && (bool)PlayerStatus.MainCharacter) ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;

        // The hole count picks HoleInt: 0 or 1 holes give 5, 2 holes give 10, 3 holes give 20. Any
        // other count does nothing. Each branch shows tips017 when the player's level parses below
        // zero.
        int a = myEBI.inv.itemHole;
        if (a == 0)
        {
            if (int.Parse(ps.Level) >= 0)
            {
                HoleInt = 5;

                // With ConsumerTip set, TipsMoney is given EquepmentHoleTips by name to call next.
                // Otherwise YesDaKong runs at once.
                if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
                {
                    AllManage.AllMge.TipsMoney(UseMoneyType.打开挖宝厂的选项窗口30, myEBI.inv.itemHole, 0, string.Empty, gameObject, "EquepmentHoleTips");
                }
                else YesDaKong();
            }
            else
                AllManage.tsStatic.Show("tips017");
        }
        else if (a == 1)
        {
            if (int.Parse(ps.Level) >= 0)
            {
                HoleInt = 5;

                if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
                {
                    AllManage.AllMge.TipsMoney(UseMoneyType.打开挖宝厂的选项窗口30, myEBI.inv.itemHole, 0, string.Empty, gameObject, "EquepmentHoleTips");
                }
                else YesDaKong();
            }
            else
                AllManage.tsStatic.Show("tips017");
        }
        else if (a == 2)
        {
            if (int.Parse(ps.Level) >= 0)
            {
                HoleInt = 10;

                if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
                {
                    AllManage.AllMge.TipsMoney(UseMoneyType.打开挖宝厂的选项窗口30, myEBI.inv.itemHole, 0, string.Empty, gameObject, "EquepmentHoleTips");
                }
                else YesDaKong();
            }
            else
                AllManage.tsStatic.Show("tips017");
        }
        else if (a == 3)
        {
            if (int.Parse(ps.Level) >= 0)
            {
                HoleInt = 20;

                if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
                {
                    AllManage.AllMge.TipsMoney(UseMoneyType.打开挖宝厂的选项窗口30, myEBI.inv.itemHole, 0, string.Empty, gameObject, "EquepmentHoleTips");
                }
                else YesDaKong();
            }
            else
                AllManage.tsStatic.Show("tips017");
        }
    }
    
    public virtual void  EquepmentHoleTips(object[] objs)
    {
        // objs[2] goes between the info299 and info301 texts. The dialog then calls YesDaKong or
        // NoDaKong by name.
        AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesDaKong", "NoDaKong", AllManage.AllMge.Loc.Get("info299") + string.Empty + objs[2] + AllManage.AllMge.Loc.Get("info301") + string.Empty);
    }

    public virtual void  NoDaKong()
    {
    }

    public virtual void  YesDaKong()
    {
        if (ps == null && (bool)PlayerStatus.MainCharacter) ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
        int i = default(int);
        for (i = 0; i < useInvID.Length; i++)
        {

            // Sends the selected item's slot text, its index and its current hole count. The break
            // leaves the captured i at the matched index, and beforeID keeps that index for
            // RefreshList.
            if (useInvID[i] == myEBI.inv.itemID)
            {
                PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
                                                                    {
                                                                        InRoom.GetInRoomInstantiate().EquepmentHole(useInvID[i], i, myEBI.inv.itemHole);
                                                                    });

                beforeID = i;
                break;
            }
        }

    }

    //打孔
    public virtual void  DoDaKong(string invID, int id)
    {
        int luckyNum = UnityEngine.Random.Range(-3, 3) + 6;


        int b = default(int);
        string di1 = null;

        // The digit at character 18 is raised by one with a floor of 2: 0 and 1 both become 2, and
        // 2 becomes 3.
        b = int.Parse(invID.Substring(18, 1)) + 1;
        if (b < 2) b = 2;
        di1 = b.ToString();

        // The ID is rebuilt from characters 0–17, the new digit and characters 19–24, so it must
        // be at least 25 characters long.
        useInvID[id] = useInvID[id].Substring(0, 18) + di1 + useInvID[id].Substring(19, 6);

        // Same index-to-column write-back as in DoXiangQian. This method does not rebuild the
        // list; RefreshList does that.
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText = string.Empty;

        for (int i = 0; i < useInvID.Length; i++)
        {
            if (i < 12)
                InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText += useInvID[i] + ";";
            else if (i < 27 && i >= 12)
                InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += useInvID[i] + ";";
            else if (i < 42 && i >= 27)
                InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += useInvID[i] + ";";
            else if (i < 57 && i >= 42)
                InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += useInvID[i] + ";";
            else if (i < 72 && i >= 57)
                InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += useInvID[i] + ";";
        }

        inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
        inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
        inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
    }

    public virtual void  RefreshList()
    {
        StartCoroutine(SetEqupmentList(string.Empty));

        invcl.isUpdatePhoton = false;
        invcl.ReInitItem1();

        // Depends on beforeID from the last YesDaKong call.
        SelectBeforeInv(useInvID[beforeID]);
    }

    //打造
    public virtual void  DoDaZao()
    {
        int i = 0;
        // The loop runs over every entry of useInvID, which also holds empties, stones and other
        // items.
        for (i = 0; i < useInvID.Length; i++)
        {
            if (useInvID[i] == myEBI.inv.itemID)
            {
                // Only the first slot matching the selected item's ID is built.
                BuildOneID(useInvID[i], i);
                break;
            }
        }

    }
    
    public virtual void  BuildOneID(string invID, int id)
    {
        // UnityEngine.Random.Range with ints excludes the upper bound, so luckyNum falls between 3
        // and 8.
        int luckyNum = UnityEngine.Random.Range(-3, 3) + 6;
        int b = default(int);
        string di = null;

        // Characters 15–17 hold a three-digit number. It grows by luckyNum and is zero-padded back
        // to three digits: "045" plus 5 gives 50, written as "050".
        b = int.Parse(invID.Substring(15, 3)) + luckyNum;
        di = b.ToString();

        if (di.Length == 1)
            di = "00" + di;
        else if (di.Length == 2)
            di = "0" + di;

        // Characters 18–24 are kept after the new number, so the ID must be at least 25 characters
        // long.
        useInvID[id] = useInvID[id].Substring(0, 15) + di + useInvID[id].Substring(18, 7);

        // Same write-back, list rebuild and reselect-by-new-ID as in DoXiangQian.
        InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
        InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText = string.Empty;

        for (int i = 0; i < useInvID.Length; i++)
        {
            if (i < 12)
                InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText += useInvID[i] + ";";
            else if (i < 27 && i >= 12)
                InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += useInvID[i] + ";";
            else if (i < 42 && i >= 27)
                InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += useInvID[i] + ";";
            else if (i < 57 && i >= 42)
                InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += useInvID[i] + ";";
            else if (i < 72 && i >= 57)
                InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += useInvID[i] + ";";
        }

        inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
        inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
        inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
        StartCoroutine(SetEqupmentList(string.Empty));

        invcl.isUpdatePhoton = false;
        invcl.ReInitItem1();

        SelectBeforeInv(useInvID[id]);
    }
    public void Main() { }
}
