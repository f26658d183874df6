/*
 * Drives an equipment breakdown panel. It reads the four inventory columns of InventoryControl.yt
 * row 0, joins them and splits them on ';' into useInvID, and builds one EquipmentBreakdownItem
 * row for each entry whose first digit is below 7. Selecting a row shows its details, the
 * blood-stone count, and the iron and gold costs looked up in ytEquipmentresolve. The blood-stone
 * choice is kept in PlayerPrefs "BuildUseBloodStone", where 0 means on and doubles material costs.
 * Single and batch resolve or sell requests go through InRoom behind a loading overlay, and
 * ReturnDoDaZao and RefreshList rebuild the list afterwards.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using yuan.YuanPhoton;

[Serializable]
public class EquipmentBreakdownControl : MonoBehaviour
{
	string Fstr = "=";
	
	/// <summary>
	/// Separator that splits the joined inventory strings into item IDs; each stored column ends
	/// every entry with it, so joining columns keeps entries apart.
	/// </summary>
	string Sstr = ";";
	
	/// <summary>
	/// Local copies of the Inventory1..4 columns, refreshed by Start, SetEqupmentList and
	/// BuildOneID.
	/// </summary>
	public string inv1;
	
	public string inv2;
	
	public string inv3;
	
	public string inv4;
	
	/// <summary>
	/// Static handle to this panel's GameObject, set in Awake; if several instances wake, the last
	/// one wins.
	/// </summary>
	[NonSerialized]
	public static GameObject me;
	
	public UILabel LabelIron;
	
	public UILabel LabelGold;
	
	public UILabel LabelUSIron;
	
	public UILabel LabelUSGold;
	
	public UILabel LabelUSMoney;
	
	public GameObject[] buttons;
	
	public TaskJiaoChengControl jiaocheng;
	
	public UIPanel myPanel;
	
	public EquipmentBreakdownItem ebItem;
	
	/// <summary>
	/// One row per listed item. addInvItem grows it one at a time, invClear empties it, and Start
	/// waits on it.
	/// </summary>
	public EquipmentBreakdownItem[] invItemArray;
	
	public Transform invParent;
	
	public UIGrid GID;
	
	/// <summary>
	/// Every ';'-separated entry of the four columns, including empty ones after a final separator.
	/// BuildOneID writes them back into the columns in this order, 15 per column.
	/// </summary>
	public string[] useInvID;
	
	public GameObject wuneirong;
	
	public UIPanel breakPanel;
	
	public EquepmentItemInfo eii;
	
	/// <summary>
	/// Row currently selected. UseBloodStone and SendDoDaZao dereference it, so a row must have
	/// been selected first.
	/// </summary>
	private EquipmentBreakdownItem myEBI;
	
	public UILabel LabelUseGold;
	
	/// <summary>
	/// ID of the last selected item, used by ShowSelectInventory to restore the selection.
	/// </summary>
	public string lastSelectItemID = string.Empty;
	
	public UISprite SpriteUseBloodStone;
	
	/// <summary>
	/// Meant to mirror PlayerPrefs "BuildUseBloodStone", where the value 0 stands for true.
	/// </summary>
	public bool isUseBloodStone;
	
	public UILabel LabelUseBloodStone;
	
	private PlayerStatus ps;
	
	public Transform TransBaoXian;
	
	public Transform TransBuildtiao;
	
	public UIFilledSprite UIFilledSpriteBuild;
	
	public UISprite UISpriteShan;
	
	public ParticleEmitter UIFilledlizi;
	
	public GameObject UIFilledBuildObj;
	
	public UILabel UILabelBuild;
	
	/// <summary>
	/// SendDoDaZao sends only while this is false; several paths reset it to false.
	/// </summary>
	private bool isBuilding;
	
	public int mianfeiTimes;
	
	public bool cantDaZao;
	
	public ParticleEmitter lizi;
	
	public int beforeID;
	
	public float stime;
	
	/// <summary>
	/// Uses counted by useTieZhan, capped at maxTimesTieZhang; reaching the cap starts the
	/// cooldown.
	/// </summary>
	public float timesTieZhang;
	
	public float maxTimesTieZhang = 10f;
	
	public float allcdTime;
	
	public float cdTime;
	
	public float jinduTieZhan;
	
	public float nowNeedTime;
	
	public float AllTime;
	
	public UIFilledSprite Filledcd;
	
	public bool isBuildCD;
	
	public UILabel LabelCDTime;
	
	public UILabel LabelBuildRandom;
	
	/// <summary>
	/// Time since the EquipUpdateCD timestamp, computed by lookTieZhan. Its whole minutes are the
	/// cash price asked to clear the cooldown.
	/// </summary>
	public TimeSpan timeSpawn;
	
	public int NowCDTime;
	
	public int RandomBuild;
	
	public float usetimes;
	
	/// <summary>
	/// Quality filters 1, 2 and 3 used for batch actions; GetSelectQuality and GetAllCost read
	/// them.
	/// </summary>
	public bool onSelect1;
	
	public bool onSelect2;
	
	public bool onSelect3;
	
	public UISprite spriteSelect1;
	
	public UISprite spriteSelect2;
	
	public UISprite spriteSelect3;
	
	public UISprite spriteButnSelect1;
	
	public UISprite spriteButnSelect2;
	
	public UISprite spriteButnSelect3;
	
	public int allCostMoney;
	
	public int allCostIron;
	
	public int allCostGold;
	
	/// <summary>
	/// Split inventory filled by GetAllCost and read by FindItemsAsQuality, so GetAllCost must run
	/// first.
	/// </summary>
	private string[] GetUseStr;
	
	/// <summary>
	/// Registers this instance globally so other code can reach the panel.
	/// </summary>
	public virtual void Awake()
	{
		AllManage.equipBreakCL = this;
		me = this.gameObject;
	}
	
	/// <summary>
	/// If the inventory table is not loaded yet, polls once per frame until it is. It then builds
	/// the list and waits for rows before selecting, so the first selection never sees an array
	/// that is still being filled.
	/// </summary>
	public virtual IEnumerator Start()
	{
		jiaocheng = AllManage.jiaochengCLStatic;
		bool isLoaded = false;
		bool tms = false;
		if ( !InventoryControl.ytLoad )
		{
			while ( !isLoaded )
			{
				if ( InventoryControl.ytLoad )
				{
					inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
					inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
					inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
					inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
					isLoaded = true;
					tms = true;
				}
				yield return null;
			}
		}
		StartCoroutine(this.SetEqupmentList(string.Empty));
		// An empty array ends the wait at once, because only a null array or a null first row
		// keeps it looping.
		while ( this.invItemArray == null || (this.invItemArray.Length > 0 && this.invItemArray[0] == null) )
		{
			yield return null;
		}
		this.SelectBeforeInv();
		// Turns widgetsAreStatic off for the selection and filter refresh, then back on after
		// about a second, so the panel redraws the changed widgets.
		this.myPanel.widgetsAreStatic = false;
		yield return null;
		this.ShowSelectInventory();
		yield return new WaitForSeconds(1);
		yield return null;
		myPanel.widgetsAreStatic = true;
	}
	
	/// <summary>
	/// Parses column bd of row 0 as an int. Any failure, such as a missing column or non-numeric
	/// text, returns the fallback it.
	/// </summary>
	public virtual int GetBDInfoInt(string bd, int it)
	{
		int re = 0;
		try
		{
			re = int.Parse(InventoryControl.yt.Rows[0][bd].YuanColumnText);
			return re;
		}
		catch (Exception)
		{
			return it;
		}
	}
	
	/// <summary>
	/// Rebuilds the rows from the current inventory columns; the equStr argument is not read. It
	/// also resets the build flags, puts TransBaoXian at y 0 and TransBuildtiao at y 3000, and
	/// scrolls the list back to the top.
	/// </summary>
	public virtual IEnumerator SetEqupmentList(string equStr)
	{
		LabelIron.text = InventoryControl.yt.Rows[0]["MarrowIron"].YuanColumnText;
		LabelGold.text = InventoryControl.yt.Rows[0]["MarrowGold"].YuanColumnText;
		cantDaZao = false;
		isBuilding = false;
		int num = 0;
		Vector3 baoXianPos = TransBaoXian.localPosition;
		baoXianPos.y = num;
		TransBaoXian.localPosition = baoXianPos;
		int num2 = 3000;
		Vector3 buildtiaoPos = TransBuildtiao.localPosition;
		buildtiaoPos.y = num2;
		TransBuildtiao.localPosition = buildtiaoPos;
		this.invClear();
		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		int i = 0;
		string ss = null;
		InventoryItem s = null;
		ss = inv1 + inv2 + inv3 + inv4;
		// Example: "A;B;" splits into "A", "B" and an empty entry.
		useInvID = ss.Split((Sstr).ToCharArray());
		i = 0;
		while ( i < this.useInvID.Length )
		{
			// Empty entries are skipped. A non-empty entry must start with a digit, because
			// int.Parse would throw otherwise. Entries starting with 7, 8 or 9 are left out of the
			// list.
			if ( this.useInvID[i] != string.Empty && int.Parse(this.useInvID[i].Substring(0, 1)) < 7 )
			{
				int num3 = 3000;
				Vector3 wuneirongPos = this.wuneirong.transform.localPosition;
				wuneirongPos.y = num3;
				this.wuneirong.transform.localPosition = wuneirongPos;
				GameObject gob = (GameObject)UnityEngine.Object.Instantiate(this.ebItem.gameObject);
				gob.transform.parent = this.invParent;
				EquipmentBreakdownItem tmp = null;
				tmp = (EquipmentBreakdownItem)gob.GetComponent(typeof(EquipmentBreakdownItem));
				tmp.setInv(AllResources.InvmakerStatic.GetItemInfo(this.useInvID[i], s));
				this.addInvItem(tmp);
			}
			i++;
		}
		// Waiting one frame lets the Destroy calls made in invClear take effect before the grid
		// repositions its children.
		yield return null;
		GID.repositionNow = true;
		int num4 = 0;
		// Zeroing both the panel's y position and its clip offset together scrolls the clipped
		// list back to the top.
		Vector3 panelPos = this.breakPanel.transform.localPosition;
		panelPos.y = num4;
		this.breakPanel.transform.localPosition = panelPos;
		int num5 = 0;
		Vector2 panelClipOffset = this.breakPanel.clipOffset;
		panelClipOffset.y = num5;
		this.breakPanel.clipOffset = panelClipOffset;
		this.StartCoroutine(this.ResetUIPanel());
	}
	
	/// <summary>
	/// After 1.7 seconds, zeroes the scroll again if the panel's y moved while the rebuild was
	/// settling.
	/// </summary>
	public virtual IEnumerator ResetUIPanel()
	{
		yield return new WaitForSeconds(1.7f);
		if ( this.breakPanel.transform.localPosition.y != 0 )
		{
			int num = 0;
			Vector3 panelPos = this.breakPanel.transform.localPosition;
			panelPos.y = num;
			this.breakPanel.transform.localPosition = panelPos;
			int num2 = 0;
			Vector2 panelClipOffset = this.breakPanel.clipOffset;
			panelClipOffset.y = num2;
			this.breakPanel.clipOffset = panelClipOffset;
		}
	}
	
	/// <summary>
	/// Runs each time the panel is activated. On the first activation it runs next to Start, which
	/// also starts a rebuild.
	/// </summary>
	public virtual void OnEnable()
	{
		StartCoroutine(this.resetList());
	}
	
	public virtual IEnumerator resetList()
	{
		// Yielding on the nested coroutine waits for SetEqupmentList to finish, including its
		// one-frame wait, before the first row is selected.
		yield return this.StartCoroutine(this.SetEqupmentList(string.Empty));
		this.StartCoroutine(this.SelectFristInv());
	}
	
	/// <summary>
	/// Appends by copying into a new array one slot longer, so the cost of each add grows with the
	/// list. invItemArray must not be null.
	/// </summary>
	public virtual void addInvItem(EquipmentBreakdownItem ebi)
	{
		EquipmentBreakdownItem[] temp = null;
		temp = invItemArray;
		invItemArray = (EquipmentBreakdownItem[])new global::UnityScript.Lang.Array(invItemArray.Length + 1).ToBuiltin(typeof(EquipmentBreakdownItem));
		for ( int i = 0 ; i < invItemArray.Length - 1 ; ++i )
		{
			invItemArray[i] = temp[i];
		}
		invItemArray[invItemArray.Length - 1] = ebi;
	}
	
	/// <summary>
	/// Destroys the GameObject of each row that still exists (Unity's bool test skips destroyed
	/// rows), then replaces the array with an empty one.
	/// </summary>
	public virtual void invClear()
	{
		for ( int i = 0 ; i < invItemArray.Length ; ++i )
		{
			if ( invItemArray[i] )
			{
				UnityEngine.Object.Destroy(invItemArray[i].gameObject);
			}
		}
		invItemArray = (EquipmentBreakdownItem[])new global::UnityScript.Lang.Array(0).ToBuiltin(typeof(EquipmentBreakdownItem));
	}
	
	/// <summary>
	/// Selects only the first row, because the loop breaks after one pass. An empty array does
	/// nothing.
	/// </summary>
	public virtual void SelectBeforeInv()
	{
		for ( int i = 0 ; i < invItemArray.Length ; ++i )
		{
			this.SelectOneInv(invItemArray[i], invItemArray[i].inv);
			break;
		}
	}
	
	/// <summary>
	/// Selects the first row whose item ID equals id. With no match, the selection and labels stay
	/// as they were.
	/// </summary>
	public virtual void SelectBeforeInv(string id)
	{
		for ( int i = 0 ; i < invItemArray.Length ; ++i )
		{
			if ( id == invItemArray[i].inv.itemID )
			{
				this.SelectOneInv(invItemArray[i], invItemArray[i].inv);
				break;
			}
		}
	}
	
	/// <summary>
	/// Highlights the row that is the same object as ebi and unhighlights every other row. The
	/// chosen row drives the labels.
	/// </summary>
	public virtual void SelectOneInv(EquipmentBreakdownItem ebi, InventoryItem inv)
	{
		int j = 0;
		lastSelectItemID = inv.itemID;
		j = 0;
		for ( ; j < invItemArray.Length ; ++j )
		{
			if ( (invItemArray[j] as UnityEngine.Object) == (ebi as UnityEngine.Object) )
			{
				myEBI = ebi;
				// Integer division: level 10 and quality 3 give (10+3)/2 = 6, shown as "x6".
				LabelUseBloodStone.text = "x" + (((inv.itemLevel + inv.itemQuality) / 2)).ToString();
				(AllManage.AllMge.Keys).Clear();
				AllManage.AllMge.Keys.Add("messages056");
				// Gold cost is level × quality × 100; level 10 and quality 3 give 3000.
				AllManage.AllMge.Keys.Add(((myEBI.inv.itemLevel * myEBI.inv.itemQuality) * 100) + string.Empty);
				AllManage.AllMge.SetLabelLanguageAsID(LabelUseGold);
				eii.showEquItemInfo(inv, null);
				invItemArray[j].SelectMe();
				int[] costArray = null;
				costArray = this.GetBrokenMaterial(inv.itemLevel, inv.itemQuality, inv.itemBuild);
				// Single-item costs are shown only when no quality filter is ticked; otherwise
				// GetAllCost owns these labels. With the blood stone on (pref 0), costs of 40 iron
				// and 5 gold show as 80 and 10.
				if ( this.onSelect1 == false && this.onSelect2 == false && this.onSelect3 == false )
				{
					if ( global::UnityEngine.PlayerPrefs.GetInt("BuildUseBloodStone", 1) == 0 )
					{
						LabelUSIron.text = string.Empty + (2 * costArray[0]);
						LabelUSGold.text = string.Empty + (2 * costArray[1]);
					}
					else
					{
						LabelUSIron.text = string.Empty + costArray[0];
						LabelUSGold.text = string.Empty + costArray[1];
					}
				}
			}
			else
			{
				invItemArray[j].DontSelectMe();
			}
		}
		// Pref 0 sets isUseBloodStone on. Any other value is rewritten to the default 1 and the
		// sprite shows off.
		if ( global::UnityEngine.PlayerPrefs.GetInt("BuildUseBloodStone", 1) == 0 )
		{
			isUseBloodStone = true;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_On";
		}
		else
		{
			global::UnityEngine.PlayerPrefs.SetInt("BuildUseBloodStone", 1);
			SpriteUseBloodStone.spriteName = "UIM_Prompt_Off";
		}
	}
	
	/// <summary>
	/// Selects the first row after waiting four frames. Unlike SelectOneInv, it neither clears
	/// other highlights nor updates the iron and gold labels.
	/// </summary>
	public virtual IEnumerator SelectFristInv()
	{
		int j = 0;
		j = 0;
		while ( j < invItemArray.Length )
		{
			myEBI = invItemArray[j];
			LabelUseBloodStone.text = "x" + (((invItemArray[j].inv.itemLevel + invItemArray[j].inv.itemQuality) / 2)).ToString();
			(AllManage.AllMge.Keys).Clear();
			AllManage.AllMge.Keys.Add("messages056");
			AllManage.AllMge.Keys.Add(((invItemArray[j].inv.itemLevel * invItemArray[j].inv.itemQuality) * 100) + string.Empty);
			AllManage.AllMge.SetLabelLanguageAsID(LabelUseGold);
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			eii.showEquItemInfo(invItemArray[j].inv, null);
			invItemArray[j].SelectMe();
			break;
		}
	}
	
	/// <summary>
	/// Flips the blood-stone choice, stores it (0 on, 1 off), and reselects myEBI so the doubled or
	/// normal costs are recomputed.
	/// </summary>
	public virtual void UseBloodStone()
	{
		if ( isUseBloodStone == false )
		{
			isUseBloodStone = true;
			global::UnityEngine.PlayerPrefs.SetInt("BuildUseBloodStone", 0);
			SpriteUseBloodStone.spriteName = "UIM_Prompt_On";
			this.SelectOneInv(myEBI, myEBI.inv);
		}
		else
		{
			global::UnityEngine.PlayerPrefs.SetInt("BuildUseBloodStone", 1);
			isUseBloodStone = false;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_Off";
			this.SelectOneInv(myEBI, myEBI.inv);
		}
	}
	
	/// <summary>
	/// Acts only while button 1 is in the "_N" state, which ShowSelectInventory sets when no
	/// quality filter is ticked, and while cantDaZao is false. During cooldown it asks for cash to
	/// clear it instead of resolving.
	/// </summary>
	public virtual void DoDaZao()
	{
		if ( spriteButnSelect1.spriteName == "UIH_Minor_Button_N" )
		{
			if ( cantDaZao )
			{
				return;
			}
			if ( ps == null )
			{
				if ( (bool)PlayerStatus.MainCharacter )
				{
					ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));
				}
			}
			UIFilledSpriteBuild.fillAmount = 0f;
			if ( !isBuildCD )
			{
				this.StartCoroutine(SendDoDaZao());
			}
			else
			{
			    AllManage.AllMge.TipsMoney(UseMoneyType.useCash, (int)timeSpawn.TotalMinutes, 0, string.Empty, this.gameObject, "YesDoCDTips");
			}
		}
	}
	
	/// <summary>
	/// Shows the confirm dialog with objs[2] placed between the info293 and info294 texts, so objs
	/// needs at least three entries. It routes the answer to YesDoCD or NoDoCD.
	/// </summary>
	public virtual void YesDoCDTips(params object[] objs)
	{
		AllManage.qrStatic.ShowBuyQueRen1(this.gameObject, "YesDoCD", "NoDoCD", AllManage.AllMge.Loc.Get("info293") + objs[2] + AllManage.AllMge.Loc.Get("info294"));
	}
	
	/// <summary>
	/// Finds the first useInvID entry equal to the selected item's ID and asks the server to
	/// resolve it inside the loading overlay. Nothing is sent while isBuilding is set or when no
	/// entry matches.
	/// </summary>
	public virtual IEnumerator SendDoDaZao()
	{
		if ( !isBuilding )
		{
			for ( int i = 0 ; i < useInvID.Length ; i++ )
			{
				if ( useInvID[i] == myEBI.inv.itemID )
				{
					// The lambda runs later, so it captures this copy rather than the loop
					// variable.
					int index = i;
					PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
					{
						InRoom.GetInRoomInstantiate().EquipmentResolve(useInvID[index], isUseBloodStone);
					});
					yield break;
				}
			}
		}
	}
	
	/// <summary>
	/// Handles the server result. On success it plays the fill emitter and refreshes the list; on
	/// failure it flashes UISpriteShan for half a second. Either way it then resets the build state
	/// and the panel positions.
	/// </summary>
	public virtual IEnumerator ReturnDoDaZao(bool @bool)
	{
		if ( @bool )
		{
			if ( UIFilledlizi.emit == false )
			{
				UILabelBuild.text = AllManage.AllMge.Loc.Get("info694");
				UIFilledlizi.emit = true;
				// Waits as many seconds as lizi currently has particles.
				yield return new WaitForSeconds(lizi.particleCount);
				UIFilledlizi.emit = false;
			}
			this.RefreshList();
		}
		else
		{
			UILabelBuild.text = AllManage.AllMge.Loc.Get("tips009");
			UISpriteShan.enabled = true;
			yield return new WaitForSeconds(0.5f);
			UISpriteShan.enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		isBuilding = false;
		int num = 0;
		Vector3 baoXianPos = this.TransBaoXian.localPosition;
		baoXianPos.y = num;
		this.TransBaoXian.localPosition = baoXianPos;
		int num2 = 3000;
		Vector3 buildtiaoPos = this.TransBuildtiao.localPosition;
		buildtiaoPos.y = num2;
		this.TransBuildtiao.localPosition = buildtiaoPos;
	}
	
	/// <summary>
	/// Returns the player level × 6 plus a bonus for pin. Pins 2–5 and 6–9 get the same bonuses,
	/// and any other pin returns 0. Example: level 20 and pin 3 give 120 + 24 = 144.
	/// </summary>
	public virtual int GetMaxBuildPoint(int pin)
	{
		int maxp = 0;
		int levelP = 0;
		levelP = int.Parse(AllManage.psStatic.Level) * 6;
		switch ( pin )
		{
		case 1:
			maxp = levelP;
			break;
		case 2:
			maxp = levelP + 12;
			break;
		case 3:
			maxp = levelP + 24;
			break;
		case 4:
			maxp = levelP + 48;
			break;
		case 5:
			maxp = levelP + 96;
			break;
		case 6:
			maxp = levelP + 12;
			break;
		case 7:
			maxp = levelP + 24;
			break;
		case 8:
			maxp = levelP + 48;
			break;
		case 9:
			maxp = levelP + 96;
			break;
		}
		return maxp;
	}
	
	/// <summary>
	/// Charges the same whole-minute cash price shown in DoDaZao, with realYesDoCD as the callback.
	/// </summary>
	public virtual void YesDoCD()
	{
		if ( ps == null )
		{
			if ( (bool)PlayerStatus.MainCharacter )
			{
				ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));
			}
		}
		AllManage.AllMge.UseNewMoney(UseMoneyType.useCash, (int)timeSpawn.TotalMinutes, 0, string.Empty, this.gameObject, "realYesDoCD");
	}
	
	/// <summary>
	/// Clears the cooldown locally. The counter returns to 0, and EquipUpdateCD gets a fixed past
	/// timestamp, so lookTieZhan computes far more than five elapsed minutes.
	/// </summary>
	public virtual void realYesDoCD()
	{
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.pointAction, int.Parse("13").ToString());
		isBuildCD = false;
		timesTieZhang = 0f;
		InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang.ToString();
		InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText = "1900-01-01 00:00:00";
	}
	
	public virtual void NoDoCD()
	{
	}
	
	public virtual void GetBuildJiaCheng(int i)
	{
	}
	
	/// <summary>
	/// Raises the level field of one item ID. The call is ignored while lizi is emitting, and
	/// shanguang uses that flag while it plays.
	/// </summary>
	public virtual void BuildOneID(string invID, int id)
	{
		if ( lizi.emit )
		{
			return;
		}
		
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.pointAction, int.Parse("11").ToString());
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.syathEquipmentBreakdown, invID);
		int levelA = 6;
		int tempLevel = 0;
		tempLevel = default(int);
		string tempS = null;
		int s = 0;
		// The fifth character is the quality digit; 6–9 map to 2–5, so 7 becomes 3.
		s = int.Parse(invID.Substring(4, 1));
		if ( s >= 6 )
		{
			s -= 4;
		}
		int num = s;
		// Quality 1 adds 0, 2 adds 4, 3 adds 8, and 4 or 5 add 12. Any other value keeps the
		// initial 6.
		switch ( num )
		{
		case 1:
			levelA = 0;
			break;
		case 2:
			levelA = 4;
			break;
		case 3:
			levelA = 8;
			break;
		case 4:
			levelA = 12;
			break;
		case 5:
			levelA = 12;
			break;
		}
		InventoryControl.yt.Rows[0]["AimUpdateEquip"].YuanColumnText = (int.Parse(InventoryControl.yt.Rows[0]["AimUpdateEquip"].YuanColumnText) + 1).ToString();
		// Characters 15–17 hold the level as three digits. "045" plus 8 gives 53, padded to "053".
		tempLevel = int.Parse(invID.Substring(15, 3)) + levelA;
		tempS = tempLevel.ToString();
		if ( tempS.Length == 1 )
		{
			tempS = "00" + tempS;
		}
		else
		{
			if ( tempS.Length == 2 )
			{
				tempS = "0" + tempS;
			}
		}
		// Rebuilds the ID from its first 15 characters, the new level and characters 18–24, so
		// entries need at least 25 characters.
		useInvID[id] = useInvID[id].Substring(0, 15) + tempS + useInvID[id].Substring(18, 7);
		InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
		int i = 0;
		// Rewrites the columns with 15 entries each and a ';' after every entry. Indices 60 and
		// above are not written to any column.
		for ( i = 0 ; i < useInvID.Length ; i++ )
		{
			if ( i < 15 && 0 <= i )
			{
				InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += useInvID[i] + ";";
			}
			else
			{
				if ( i < 30 && 15 <= i )
				{
					InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += useInvID[i] + ";";
				}
				else
				{
					if ( i < 45 && 30 <= i )
					{
						InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += useInvID[i] + ";";
					}
					else
					{
						if ( i < 60 && 45 <= i )
						{
							InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += useInvID[i] + ";";
						}
					}
				}
			}
		}
		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		// After the columns change, it rebuilds the list, asks the inventory to reinitialise
		// without sending an update, and reselects the changed item by its new ID.
		StartCoroutine(this.SetEqupmentList(string.Empty));
		AllManage.InvclStatic.isUpdatePhoton = false;
		AllManage.InvclStatic.ReInitItem1();
		this.SelectBeforeInv(useInvID[id]);
		StartCoroutine(this.shanguang());
		isBuilding = false;
	}
	
	/// <summary>
	/// Rebuilds this list, asks the inventory to reinitialise without sending an update, and plays
	/// the flash effect.
	/// </summary>
	public virtual void RefreshList()
	{
		StartCoroutine(this.SetEqupmentList(string.Empty));
		AllManage.InvclStatic.isUpdatePhoton = false;
		AllManage.InvclStatic.ReInitItem1();
		StartCoroutine(this.shanguang());
	}
	
	/// <summary>
	/// Turns lizi on for as many seconds as it has particles. If it is already emitting, nothing
	/// happens.
	/// </summary>
	public virtual IEnumerator shanguang()
	{
		if ( lizi.emit == false )
		{
			lizi.emit = true;
			yield return new WaitForSeconds(lizi.particleCount);
			lizi.emit = false;
		}
	}
	
	public virtual void lookTieZhan()
	{
		// Server minute 30 gives 90, minute 0 gives 60, and minute 59 gives 61, so the shown rate
		// stays between 60 and 90.
		RandomBuild = 90 - global::UnityEngine.Mathf.Abs(30 - InRoom.GetInRoomInstantiate().serverTime.Minute);
		if ( isUseBloodStone == true )
		{
			(AllManage.AllMge.Keys).Clear();
			AllManage.AllMge.Keys.Add("messages057");
			AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
		}
		else
		{
			(AllManage.AllMge.Keys).Clear();
			AllManage.AllMge.Keys.Add("messages058");
			AllManage.AllMge.Keys.Add(RandomBuild + string.Empty);
			AllManage.AllMge.Keys.Add("%");
			AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
		}
		// The cooldown lasts five minutes from EquipUpdateCD. After 2.4 minutes the label shows
		// (int)2.6 = 2. Once five minutes pass, the counter and the cooldown reset.
		if ( isBuildCD == true && InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText != string.Empty )
		{
			timeSpawn = InRoom.GetInRoomInstantiate().serverTime - DateTime.Parse(InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText);
			if ( timeSpawn.TotalMinutes < 5 )
			{
				NowCDTime = (int)(5 - timeSpawn.TotalMinutes);
				(AllManage.AllMge.Keys).Clear();
				AllManage.AllMge.Keys.Add(NowCDTime + string.Empty);
				AllManage.AllMge.Keys.Add("messages059");
				AllManage.AllMge.SetLabelLanguageAsID(LabelCDTime);
				Filledcd.fillAmount = 1f;
			}
			else
			{
				timesTieZhang = 0f;
				InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang.ToString();
				isBuildCD = false;
				Filledcd.fillAmount = 0f;
				LabelCDTime.text = string.Empty;
			}
		}
		else
		{
			float times = 0;
			float temMaxTimes = 0;
			times = timesTieZhang;
			temMaxTimes = maxTimesTieZhang;
			// Outside the cooldown, the bar shows uses over the cap, so 4 of 10 fills to 0.4.
			Filledcd.fillAmount = times / temMaxTimes;
			LabelCDTime.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Scans every row of ytEquipmentresolve. For each row whose level matches, it takes the iron
	/// and gold columns for quality 1–5, so the last matching row wins. Other qualities leave both
	/// values at 0.
	/// </summary>
	public virtual int[] GetBrokenMaterial(int level, int quality, string itemBuild)
	{
		int[] need = new int[2];
		foreach ( yuan.YuanMemoryDB.YuanRow jy in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytEquipmentresolve.Rows )
		{
			if ( level.ToString() == jy["level"].YuanColumnText )
			{
				switch ( quality )
				{
				case 1:
					need[0] = int.Parse(jy["IronWhite"].YuanColumnText);
					need[1] = int.Parse(jy["GoldWhite"].YuanColumnText);
					break;
				case 2:
					need[0] = int.Parse(jy["IronGreen"].YuanColumnText);
					need[1] = int.Parse(jy["GoldGreen"].YuanColumnText);
					break;
				case 3:
					need[0] = int.Parse(jy["IronBlue"].YuanColumnText);
					need[1] = int.Parse(jy["GoldBlue"].YuanColumnText);
					break;
				case 4:
					need[0] = int.Parse(jy["IronPurple"].YuanColumnText);
					need[1] = int.Parse(jy["GoldPurple"].YuanColumnText);
					break;
				case 5:
					need[0] = int.Parse(jy["IronOrange"].YuanColumnText);
					need[1] = int.Parse(jy["GoldOrange"].YuanColumnText);
					break;
				}
			}
		}
		// A positive build value multiplies the cost by build / divisor when the result is above
		// 1. Example: quality 3 and build 20 give 20/8 = 2, so the cost doubles. itemBuild must be
		// empty or numeric.
		if ( itemBuild.Length > 0 && int.Parse(itemBuild) > 0 )
		{
			int buildnum = 0;
			int multiple = 0;
			if ( quality > 5 )
			{
				quality -= 4;
			}
			int num = quality;
			switch ( num )
			{
			case 1:
				buildnum = 1;
				break;
			case 2:
				buildnum = 4;
				break;
			case 3:
				buildnum = 8;
				break;
			case 4:
				buildnum = 12;
				break;
			case 5:
				buildnum = 12;
				break;
			}
			multiple = int.Parse(itemBuild) / buildnum;
			if ( multiple > 1 )
			{
				need[0] *= multiple;
				need[1] *= multiple;
			}
		}
		return need;
	}
	
	/// <summary>
	/// Adds one use up to the cap and adds AllTime / cap to cdTime. The use that reaches the cap
	/// stamps the server time in a format that lookTieZhan parses back.
	/// </summary>
	public virtual void useTieZhan()
	{
		if ( timesTieZhang >= maxTimesTieZhang )
		{
			return;
		}
		timesTieZhang += 1;
		InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang.ToString();
		usetimes = timesTieZhang;
		cdTime += (1 / maxTimesTieZhang) * AllTime;
		if ( timesTieZhang >= maxTimesTieZhang )
		{
			isBuildCD = true;
			Filledcd.fillAmount = 1f;
			InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText = InRoom.GetInRoomInstantiate().serverTime.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}
	
	/// <summary>
	/// Restores the idle panel layout, pushes the equipment update, and starts the shared show0
	/// routine.
	/// </summary>
	public virtual void show0()
	{
		cantDaZao = false;
		int num = 0;
		Vector3 baoXianPos = this.TransBaoXian.localPosition;
		baoXianPos.y = num;
		this.TransBaoXian.localPosition = baoXianPos;
		int num2 = 3000;
		Vector3 buildtiaoPos = this.TransBuildtiao.localPosition;
		buildtiaoPos.y = num2;
		this.TransBuildtiao.localPosition = buildtiaoPos;
		AllManage.InvclStatic.UpdatePhotonEquep();
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}
	
	public virtual void ButnBatchDecomposition()
	{
		// The batch actions require at least one quality ticked, meaning their sprite shows the
		// "_N" state that ShowSelectInventory sets.
		if ( spriteButnSelect3.spriteName == "UIH_Minor_Button_N" )
		{
			// The flag is read from the stored preference rather than from isUseBloodStone.
			if ( global::UnityEngine.PlayerPrefs.GetInt("BuildUseBloodStone", 1) == 0 )
			{
				PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
				{
					InRoom.GetInRoomInstantiate().EquipmentResolveAll(GetSelectQuality(), true);
				});
			}
			else
			{
				PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
				{
					InRoom.GetInRoomInstantiate().EquipmentResolveAll(GetSelectQuality(), false);
				});
			}
		}
	}
	
	/// <summary>
	/// Acts only while button 2 is in the "_N" state, which means at least one quality is ticked.
	/// It sends the selected qualities to be sold.
	/// </summary>
	public virtual void ButnBatchSell()
	{
		if ( spriteButnSelect2.spriteName == "UIH_Minor_Button_N" )
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading(() =>
			{
				InRoom.GetInRoomInstantiate().EquipmentSellAll(GetSelectQuality());
			});
		}
	}
	
	/// <summary>
	/// Toggles the quality-1 filter. GetAllCost runs before ShowSelectInventory, so when the last
	/// filter is unticked, the reselection overwrites the totals with single-item costs.
	/// </summary>
	public virtual void ButnSelect1()
	{
		if ( onSelect1 == false )
		{
			spriteSelect1.spriteName = "UIB_System_Settings_A.png";
			onSelect1 = true;
		}
		else
		{
			spriteSelect1.spriteName = "UIB_System_Settings_N";
			onSelect1 = false;
		}
		this.GetAllCost();
		this.ShowSelectInventory();
	}
	
	/// <summary>
	/// Same toggle as ButnSelect1, for quality 2.
	/// </summary>
	public virtual void ButnSelect2()
	{
		if ( onSelect2 == false )
		{
			spriteSelect2.spriteName = "UIB_System_Settings_A.png";
			onSelect2 = true;
		}
		else
		{
			spriteSelect2.spriteName = "UIB_System_Settings_N";
			onSelect2 = false;
		}
		this.GetAllCost();
		this.ShowSelectInventory();
	}
	
	/// <summary>
	/// Same toggle as ButnSelect1, for quality 3.
	/// </summary>
	public virtual void ButnSelect3()
	{
		if ( onSelect3 == false )
		{
			spriteSelect3.spriteName = "UIB_System_Settings_A.png";
			onSelect3 = true;
		}
		else
		{
			spriteSelect3.spriteName = "UIB_System_Settings_N";
			onSelect3 = false;
		}
		this.GetAllCost();
		this.ShowSelectInventory();
	}
	
	/// <summary>
	/// With no filter ticked, it uses single-item mode: it restores the last selection and enables
	/// only button 1. Otherwise it enables the batch buttons 2 and 3. The handlers check the "_N"
	/// names.
	/// </summary>
	public virtual void ShowSelectInventory()
	{
		if ( onSelect1 == false && onSelect2 == false && onSelect3 == false )
		{
			this.SetLabelText(LabelUSIron, "0");
			if ( lastSelectItemID != string.Empty )
			{
				this.SelectBeforeInv(lastSelectItemID);
			}
			else
			{
				this.SelectBeforeInv();
			}
			spriteButnSelect2.spriteName = "UIH_Minor_Button_O";
			spriteButnSelect3.spriteName = "UIH_Minor_Button_O";
			spriteButnSelect1.spriteName = "UIH_Minor_Button_N";
		}
		else
		{
			spriteButnSelect2.spriteName = "UIH_Minor_Button_N";
			spriteButnSelect3.spriteName = "UIH_Minor_Button_N";
			spriteButnSelect1.spriteName = "UIH_Minor_Button_O";
		}
	}
	
	public virtual void GetAllCost()
	{
		string s1 = null;
		string s2 = null;
		string s3 = null;
		string s4 = null;
		s1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		s2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		s3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		s4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		int num = 0;
		string allInv = null;
		InventoryItem item = null;
		int[] getCost = null;
		int qu = 0;
		// Materials are doubled when the blood stone is on (pref 0). Money is never doubled.
		if ( global::UnityEngine.PlayerPrefs.GetInt("BuildUseBloodStone", 1) == 0 )
		{
			qu = 2;
		}
		else
		{
			qu = 1;
		}
		allInv = string.Format("{0}{1}{2}{3}", new object[]
		{
			s1,
			s2,
			s3,
			s4
		});
		GetUseStr = allInv.Split((Sstr).ToCharArray());
		string v1 = string.Empty;
		if ( this.onSelect1 )
		{
			v1 += this.FindItemsAsQuality(1);
		}
		if ( this.onSelect2 )
		{
			v1 += this.FindItemsAsQuality(2);
		}
		if ( this.onSelect3 )
		{
			v1 += this.FindItemsAsQuality(3);
		}
		this.allCostMoney = 0;
		this.allCostIron = 0;
		this.allCostGold = 0;
		string[] itemList = null;
		itemList = v1.Split(new char[]
		{
			";"[0]
		});
		num = 0;
		while ( num < itemList.Length )
		{
			item = AllResources.InvmakerStatic.GetItemInfo(itemList[num], item);
			if ( item != null )
			{
				getCost = this.GetBrokenMaterial(item.itemLevel, item.itemQuality, item.itemBuild);
				this.allCostIron += getCost[0] * qu;
				this.allCostGold += getCost[1] * qu;
				// Money per item is costGold plus costBlood × 500; "100" and "2" give 1100.
				this.allCostMoney += ToInt.StrToInt(item.costGold) + (ToInt.StrToInt(item.costBlood) * 500);
			}
			num++;
		}
		this.SetLabelText(LabelUSMoney, this.allCostMoney.ToString());
		this.SetLabelText(LabelUSGold, this.allCostGold.ToString());
		this.SetLabelText(LabelUSIron, this.allCostIron.ToString());
	}
	
	/// <summary>
	/// Returns a ';'-terminated string of the entries whose first digit is below 7 and whose fifth
	/// character equals itemQuality. Entries that throw, such as empty or short ones, are skipped.
	/// </summary>
	public virtual string FindItemsAsQuality(int itemQuality)
	{
		string v = string.Empty;
		int num = 0;
		while ( num < GetUseStr.Length )
		{
			try
			{
				if ( int.Parse(GetUseStr[num].Substring(0, 1)) < 7 && int.Parse(GetUseStr[num].Substring(4, 1)) == itemQuality )
				{
					v += (GetUseStr[num] + ";");
				}
			}
			catch ( Exception )
			{
			}
			num++;
		}
		return v;
	}
	
	/// <summary>
	/// A null label is logged instead of written.
	/// </summary>
	public virtual void SetLabelText(UILabel Label, string text)
	{
		if ( Label != null )
		{
			Label.text = text;
		}
		else
		{
			global::UnityEngine.MonoBehaviour.print(string.Format("{0} text = {1}", "SetLabelText null !!!!!!!!!!", text));
		}
	}
	
	/// <summary>
	/// Always returns three slots, where slot k holds k+1 when that filter is ticked and 0
	/// otherwise. Ticking 1 and 3 gives [1, 0, 3].
	/// </summary>
	public virtual int[] GetSelectQuality()
	{
		int tempNum = 0;
		if ( this.onSelect1 )
		{
			tempNum++;
		}
		if ( this.onSelect2 )
		{
			tempNum++;
		}
		if ( this.onSelect3 )
		{
			tempNum++;
		}
		int[] tempList = new int[3];
		if ( this.onSelect1 )
		{
			tempList[0] = 1;
		}
		if ( this.onSelect2 )
		{
			tempList[1] = 2;
		}
		if ( this.onSelect3 )
		{
			tempList[2] = 3;
		}
		return tempList;
	}
	
	public virtual void Main()
	{
	}
}
