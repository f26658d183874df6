/*
 * Builds and drives the crafting list. It waits for the player's data table, reads the learned
 * formula IDs and crafting experience, then fills a grid with one InventoryProduceItem per learned
 * recipe in the selected level range and profession, plus unlearned blueprints from the blueprint
 * table. Selecting a row shows its details and checks the bag string against the recipe's four
 * material needs to enable the produce button. DoDaZao sends the produce request and remembers the
 * item ID so RefreshList can rebuild the list and reselect that item. Learned formulas live as a
 * ';'-separated string in the Formula column, which is reread before most checks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InventoryProduceControl : MonoBehaviour {
	public string PlayerFormula;
	
	public string[] useFormulas;
	
	/// <summary>
	/// Only the first character of Fstr and Sstr is used, as the separator when splitting the
	/// formula and bag strings.
	/// </summary>
	private string Fstr = ";";
	
	private string Sstr = ";";
	
	[System.NonSerializedAttribute]
	public static int expMake = 0;
	
	//锻造士等级下限
	public int nowSelectLevelMin = 20;
	
	//锻造士等级上限
	public int nowSelectLevelMax = (20 + 20 * 1 - 1);
	
	//锻造士当前选择的专精类型：0武器，1护甲，2配饰，4 药剂
	public int nowSelectPro = 1;
	
	//技能点隐藏面板
	public UIPanel myPanel;
	
	[System.NonSerializedAttribute]
	public static GameObject me;
	
	public EquepmentItemInfo eii;
	
	private InventoryProduceItem myEBI;
	
	public InventoryItem useInv;
	
	public string inv1;
	
	public string inv2;
	
	public string inv3;
	
	public string inv4;
	
	public bool canProduce = false;
	
	public UILabel LabelUseBloodStone;
	
	private PlayerStatus ps;
	
	public BagItem[] BagIT;
	
	private InventoryControl invcl;
	
	public UISprite SpriteDaZao;
	
	private string beforeID;
	
	public InventoryProduceItem ebItem;
	
	public InventoryProduceItem[] invItemArray;
	
	public Transform invParent;
	
	public UIGrid GID;
	
	public string[] useInvID;
	
	public string[] useBagInvID;
	
	public GameObject wuneirong;
	
	private InventoryItem getInv;
	
	public void Awake()
	{
		AllManage.inventoryProduceStatic = this;
		invcl = AllManage.InvclStatic;
	}
	
	
	/// <summary>
	/// Polls once per frame until the player table is loaded and has a row, so PlayerFormula and
	/// expMake are set before the formula string is split.
	/// </summary>
	public IEnumerator Start()
	{
		me = this.gameObject;
		bool mm = false;
		while(!mm)
		{
			if(InventoryControl.ytLoad && InventoryControl.yt.Rows.Count > 0)
			{
				PlayerFormula = InventoryControl.yt.Rows[0]["Formula"].YuanColumnText;
				//经验能力
				InventoryProduceControl.expMake = GetBDInfoInt("MakeExp",0);
				mm = true;
			}
			yield return null;
		}
		useFormulas = PlayerFormula.Split(Fstr[0]);
		// Widgets are left non-static for one frame plus about a second, then marked static again.
		myPanel.widgetsAreStatic = false;
		yield return null;
		yield return new WaitForSeconds(1f);
		yield return null;
		myPanel.widgetsAreStatic = true;
	}
	
	public void OnDisable()
	{
		// Switches the object back on whenever it is disabled, and any exception from that is
		// ignored.
		try
		{
			this.gameObject.active = true;
		}
		catch(System.Exception)
		{
		}
	}
	
	
	/// <summary>
	/// Returns column bd of the first row parsed as an int, or the fallback it when the lookup or
	/// the parse throws.
	/// </summary>
	public int GetBDInfoInt(string bd, int it)
	{
		int aa = 0;
		try
		{
			aa = UnityScript.Lang.UnityBuiltins.parseInt(InventoryControl.yt.Rows[0][bd].YuanColumnText);
			return aa;
		}
		catch(System.Exception)
		{
			return it;
		}
	}
	
	
	public void resetList()
	{
		PlayerFormula = InventoryControl.yt.Rows[0]["Formula"].YuanColumnText;
		useFormulas = PlayerFormula.Split(Fstr[0]);
		StartCoroutine(SetEqupmentList(string.Empty, nowSelectLevelMin, nowSelectLevelMax, nowSelectPro));
		SelectBeforeInv();
	}
	
	/// <summary>
	/// Grows the array by one, copying the old entries and putting ebi last, so each add costs a
	/// full copy.
	/// </summary>
	public void addInvItem(InventoryProduceItem ebi)
	{
		InventoryProduceItem[] a = null;
		a = invItemArray;
		invItemArray = new UnityScript.Lang.Array(invItemArray.Length + 1).ToBuiltin(typeof(InventoryProduceItem)) as InventoryProduceItem[];
		for(int i = 0; i < invItemArray.Length - 1; i++)
		{
			invItemArray[i] = a[i];
		}
		invItemArray[invItemArray.Length - 1] = ebi;
	}
	
	public void invClear()
	{
		// The truthiness check skips null or already destroyed entries before each row's
		// GameObject is destroyed.
		for(int i = 0; i < invItemArray.Length; i++)
		{
			if(invItemArray[i])
			{
				Destroy(invItemArray[i].gameObject);
			}
		}
		invItemArray = new UnityScript.Lang.Array(0).ToBuiltin(typeof(InventoryProduceItem)) as InventoryProduceItem[];
	}
	
	public void SelectBeforeInv()
	{
		// The loop body runs at most once, so only the first row is selected, and nothing happens
		// when the list is empty.
		int i = 0;
		while(i < invItemArray.Length)
		{
			SelectOneInv(invItemArray[i],invItemArray[i].inv);
			break;
		}
	}
	
	
	public void SelectBeforeInv(string id)
	{
		// Selects the first row whose item ID equals id; if no row matches, nothing is selected.
		for(int i = 0; i < invItemArray.Length; i++)
		{
			if(id == invItemArray[i].inv.itemID)
			{
				SelectOneInv(invItemArray[i],invItemArray[i].inv);
				break;
			}
		}
	}
	
	
	//学习配方
	public bool XueXi(string id)
	{
		// Rereads the stored formulas so that a recipe learned elsewhere still counts as a
		// duplicate.
		PlayerFormula = InventoryControl.yt.Rows[0]["Formula"].YuanColumnText;
		useFormulas = PlayerFormula.Split(Fstr[0]);
		int i = (0);
		// haveFormula stays true only while id is absent from the list, and true means id gets
		// appended.
		bool haveFormula = true;
		for(i = 0; i < useFormulas.Length; i++)
		{
			if(useFormulas[i] == id)
			{
				if(haveFormula == true)
					haveFormula = false;
			}
		}
		if(haveFormula == true)
		{
			// Appends id with a trailing ';' and writes the string back to the Formula column; if
			// id was already present, it returns false and changes nothing.
			PlayerFormula = PlayerFormula + (id + ";");
			InventoryControl.yt.Rows[0]["Formula"].YuanColumnText = PlayerFormula;
			return true;
		}else{
			return false;
		}
	}
	
	public void SelectOneInv(InventoryProduceItem ebi, InventoryItem inv)
	{
		UseBloodStone();
		useInv = inv;
		// The row equal to ebi gets the arrow, its quality shown as "x" plus the number, its
		// details and a fresh producibility check; every other row loses its arrow.
		for(int i = 0; i < invItemArray.Length; i++)
		{
			if(invItemArray[i] == ebi)
			{
				myEBI = ebi;
				LabelUseBloodStone.text = "x" + inv.itemQuality.ToString();
				eii.showEquItemInfo(inv,null);
				invItemArray[i].SelectMe();
				LookCanProduce(useInv);
			}else{
				invItemArray[i].DontSelectMe();
			}
		}
	}
	
	public void LookCanProduce(InventoryItem inv)
	{
		//需求材料是否满足
		canProduce = true;
		// canProduce starts true and each LookOneItem call can only clear it, so any short
		// material or an unlearned recipe disables the button.
		LookOneItem(inv.formulaItemNeed1.consumablesID,inv.formulaItemNeed1.consumablesNum,0);
		LookOneItem(inv.formulaItemNeed2.consumablesID,inv.formulaItemNeed2.consumablesNum,1);
		LookOneItem(inv.formulaItemNeed3.consumablesID,inv.formulaItemNeed3.consumablesNum,2);
		LookOneItem(inv.formulaItemNeed4.consumablesID,inv.formulaItemNeed4.consumablesNum,3);
		
		if(isAlreadyStudy(inv.itemID) == false)
		{
			canProduce = false;
		}
		
		eii.SetProduceItemButton(canProduce);
	}
	
	public void LookOneItem(string itemID, string itemNum, object id)
	{
		// Finds the first non-empty bag entry whose first four characters match the needed item's
		// and reads its count from characters 5–6. It shows needed versus held in slot id and
		// clears canProduce if held is less than needed. Example: a held count of '03' against a
		// need of '5' shows 5 and 3 and disables producing. With no match, it shows 0 held and
		// clears canProduce.
		for(int i = 0; i < useBagInvID.Length; i++)
		{
			if(useBagInvID[i] != string.Empty && useBagInvID[i].Substring(0,4) == itemID.Substring(0,4))
			{
				eii.SetProduceItemNum(itemNum,UnityScript.Lang.UnityBuiltins.parseInt(useBagInvID[i].Substring(5,2)),Boo.Lang.Runtime.RuntimeServices.UnboxInt32(id));
				if(UnityScript.Lang.UnityBuiltins.parseInt(useBagInvID[i].Substring(5,2)) < UnityScript.Lang.UnityBuiltins.parseInt(itemNum))
				{
					canProduce = false;
				}
				return ;
			}
		}
		canProduce = false;
		eii.SetProduceItemNum(itemNum,0,Boo.Lang.Runtime.RuntimeServices.UnboxInt32(id));
	}
	
	//设置血石标签的用处
	public void UseBloodStone()
	{
	}
	
	public void GetOneCooking(int level)
	{
		// The PlayerStatus is fetched from the main character on first use.
		if(ps == null && PlayerStatus.MainCharacter)
				ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;	
		int nowLevelMax = 0;
		// The cap is five times the player level, and gain also needs the recipe level to exceed
		// expMake/5/6 in integer division. Example: at level 10 the cap is 50, and with expMake 35
		// the threshold is 1, so a level-2 recipe adds one point and a level-1 recipe adds none.
		nowLevelMax = UnityScript.Lang.UnityBuiltins.parseInt(ps.Level) * 5;
		if(expMake < nowLevelMax && level > expMake / 5 / 6)
		{
			expMake += 1;
			// The new value is written back to the MakeExp column and announced with the localized
			// message.
			InventoryControl.yt.Rows[0]["MakeExp"].YuanColumnText = expMake.ToString();
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages147") + expMake);
		}
	}
	
	//确认制作的物品
	public void DoDaZao()
	{
		if(ps == null && PlayerStatus.MainCharacter)
				ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;	
		int itemLevel = UnityScript.Lang.UnityBuiltins.parseInt(useInv.itemID.Substring(3,2));
		// The request is sent only while the button shows the normal sprite; otherwise tips033 is
		// shown.
		if(SpriteDaZao.spriteName == "UIH_Main_Button_N")
		{
			// Runs behind the loading screen and passes the item ID and the item level times 100,
			// negated, so level 30 sends -3000. beforeID lets RefreshList reselect this item.
			PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate{ InRoom.GetInRoomInstantiate().EquepmentProduce(useInv.itemID,useInv.itemLevel * 100 * - 1,0); });
			beforeID = useInv.itemID;
		}else if(SpriteDaZao.spriteName != "UIH_Main_Button_N"){
			AllManage.tsStatic.Show("tips033");
		}else{
			AllManage.tsStatic.Show("tips035");
		}
	}
	
	public void RefreshList()
	{
		// StartCoroutine runs SetEqupmentList up to its first yield, which comes after the rows
		// are built, so SelectBeforeInv below already finds the new rows.
		StartCoroutine(SetEqupmentList(string.Empty, nowSelectLevelMin, nowSelectLevelMax, nowSelectPro));
		invcl.isUpdatePhoton = false;
		invcl.ReInitItem1();
		SelectBeforeInv(beforeID);
		InRoom.GetInRoomInstantiate().SetHonor(yuan.YuanPhoton.HonorType.CookingLevelUp ,1);
	}
	
	//消耗掉某种物品
	public void XiaoHaoItem(string str, string num)
	{
		// Subtracts num from the count in characters 5–6 of every non-empty bag entry whose first
		// four characters equal str. Each entry is rewritten as its first five characters, the new
		// count padded to two digits, a comma and character 8, and a count that reaches zero
		// empties the entry. Example: '05' minus '2' gives '03'. Only the cached useBagInvID array
		// changes, not the table columns.
		int nNum = 0;
		string a = null;
		for(int i = 0; i < useBagInvID.Length; i++)
		{
			if(useBagInvID[i] != string.Empty && useBagInvID[i].Substring(0,4) == str)
			{
				nNum = UnityScript.Lang.UnityBuiltins.parseInt(useBagInvID[i].Substring(5,2)) - UnityScript.Lang.UnityBuiltins.parseInt(num);
				a = nNum.ToString();
				if(nNum < 10)
				{
					a = "0" + a;
				}
				useBagInvID[i] = useBagInvID[i].Substring(0,5) + a + "," + useBagInvID[i].Substring(8,1);
				if(nNum == 0)
				{
					useBagInvID[i] = string.Empty;
				}
			}
		}
	}
	
	public void show0()
	{
			StartCoroutine(AllManage.UIALLPCStatic.show0());
	}
	
	public string[] sorrt(string[] ary)
	{
		// Moves IDs with larger level digits in characters 3–4 toward the front, in place,
		// comparing only strings longer than eight characters. Shorter entries, such as the empty
		// one left after the trailing ';', are never picked as larger. Example: levels 20, 35, 25
		// come out as 35, 25, 20.
		int len = ary.Length;
		for(int i = 0; i < len; i++)
		{
			string min = ary[i];
			int index = i;

      		for (int j = i+1; j < len; j++) {
		        //当要比较的字符串较长时才有意义
		        if (min.Length> 8 && ary[j].Length> 8 && UnityScript.Lang.UnityBuiltins.parseInt(min.Substring(3, 2)) < UnityScript.Lang.UnityBuiltins.parseInt(ary[j].Substring(3, 2))) {
		          min = ary[j];
		          index = j;
		        }
      		}
      		ary[index] =ary[i];
      		ary[i] = min;
		}
		return ary;
	}
	
	//刷新生产列表
	public IEnumerator SetEqupmentList(string equStr, int levelMin, int levelMax, int selectPro)
	{
			//清除其他存在物体
			invClear();
			// Rows come from two sources: learned formulas filtered by level range and profession,
			// then blueprint rows not yet learned and not flagged isItem "1", which are restyled
			// through SwitchAlreadyStudy.
			int i = 0;
			InventoryItem countItem = null;
			string useStr = null;
			string bagStr = null;
			useStr = PlayerFormula;
			// The four inventory columns are joined and '-' is removed before splitting on ';'
			// into the bag entries that LookOneItem and XiaoHaoItem parse.
			bagStr = 	InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText
				+ 	InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText
				+ 	InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText
				+ 	InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
			bagStr = bagStr.Replace("-","");
			useInvID = useStr.Split(Sstr[0]);
			useBagInvID = bagStr.Split(Sstr[0]);

			//对ID进行排序
			useInvID = sorrt(useInvID);
			
			
			for(i = 0; i < useInvID.Length; i++)
			{
				print((GetItemPro(useInvID[i]) == selectPro) + " == " + i + " == " + useInvID[i]);
				// IDs that GetItemInfo does not know return level and profession -1, so the range
				// and profession checks drop them whenever levelMin is non-negative.
				if(useInvID[i] != string.Empty && GetItemLevel(useInvID[i]) <= levelMax && GetItemLevel(useInvID[i]) >= levelMin && GetItemPro(useInvID[i]) == selectPro)
				{
					int height = 3000;
					Vector3 pos = wuneirong.transform.localPosition;
					pos.y =	 height;
					wuneirong.transform.localPosition= pos;
					GameObject g = Instantiate(ebItem.gameObject) as GameObject;
					g.transform.parent = invParent;
					InventoryProduceItem ebI = null;
					g.transform.localPosition = new Vector3(0,0,0);
					ebI = g.GetComponent( typeof(InventoryProduceItem) ) as InventoryProduceItem;
					ebI.setInv(AllResources.InvmakerStatic.GetItemInfo( useInvID[i], countItem ));
					ebI.ebCL = this;
					addInvItem(ebI);
				}
			}
			
			string itemIDStr = string.Empty;
			string isItemStr = string.Empty;
			foreach(yuan.YuanMemoryDB.YuanRow row in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBlueprint.Rows)
			{
				itemIDStr = row["BlueprintID"].YuanColumnText;
				isItemStr = row["isItem"].YuanColumnText;
				if(GetItemLevel(itemIDStr)>=levelMin && GetItemLevel(itemIDStr) <= levelMax && GetItemPro(itemIDStr) == selectPro && isAlreadyStudy(itemIDStr) == false && isItemStr != "1")
				{
					int height2 = 3000;
					Vector3 pos2 = wuneirong.transform.localPosition;
					pos2.y =	 height2;
					wuneirong.transform.localPosition= pos2;
					GameObject g2 = Instantiate(ebItem.gameObject) as GameObject;
					g2.transform.parent = invParent;
					InventoryProduceItem ebI2 = null;
					g2.transform.localPosition = new Vector3(0,0,0);
					ebI2 = g2.GetComponent( typeof(InventoryProduceItem) ) as InventoryProduceItem;
					ebI2.setInv(AllResources.InvmakerStatic.GetItemInfo( itemIDStr, countItem ));
					ebI2.ebCL = this;
					ebI2.SwitchAlreadyStudy();
					addInvItem(ebI2);
				}
			}
			
			
			// Destroy takes effect at the end of the frame, so waiting one frame keeps the old
			// rows out of the grid's repositioning.
			yield return null;
			GID.repositionNow = true;
	}
	
	//获得装备等级
	public int GetItemLevel(string itemID)
	{
		// getInv is reused as the scratch item passed to GetItemInfo, and a null result gives -1.
		getInv = AllResources.InvmakerStatic.GetItemInfo(itemID, getInv);
		return getInv == null ? -1 : getInv.itemLevel;
	}
	
	public int GetItemPro(string itemID)
	{
		getInv = AllResources.InvmakerStatic.GetItemInfo(itemID, getInv);
		return getInv == null ? - 1 : (int)getInv.professionType;
	}
	
	public bool isAlreadyStudy(string itemID)
	{
		// Rereads the Formula column on every call, refreshing PlayerFormula and useFormulas as a
		// side effect, and returns true on an exact ID match.
		PlayerFormula = InventoryControl.yt.Rows[0]["Formula"].YuanColumnText;
		useFormulas = PlayerFormula.Split(Fstr[0]);
		for(int i = 0; i < useFormulas.Length; i++)
		{
			if(useFormulas[i] == itemID)
			{
				return true;
			}
		}
		return false;
	}
}
