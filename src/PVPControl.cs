/*
 * Runs a PVP panel with two parallel modes, duel and battlefield, each tracked by a PVPType field.
 * SetDuelType and SetBattlefieldType set the two labels for a mode and move its withdraw button on
 * or off screen. DuelButton and BattlefieldButton read the same field to decide what a click does.
 * Daily counters are read as text from row 0 of InventoryControl.yt; once a counter reaches its
 * limit, a purchase confirm is shown, and a successful payment resets it to "0" and refreshes its
 * label. Update shows the quan sprite while either mode is isReady.
 */
using UnityEngine;
using UnityScript.Lang;
using yuan.YuanPhoton;
using yuan.YuanMemoryDB;

[System.Serializable]
public class PVPControl : MonoBehaviour
{
	public UILabel LabelOffLinePlayer;
	public UILabel LabelDtimes;
	public UILabel LabelBtimes;

	[System.NonSerialized]
	public static int PVPTaskNanDu = 1;
	/// <summary>
	/// Next whole second at which Update checks the sprite again; it is an int, so the time is
	/// truncated.
	/// </summary>
	public int ptime ;
	public UISprite quan;

	public PVPType duelType;
	public UILabel LableDuel1;
	public UILabel LableDuel2;
	public Transform ButtonTuiDuel;

	public PVPType battlefieldType;
	public UILabel LableBattlefield1;
	public UILabel LableBattlefield2;
	public Transform ButtonTuiBattlefield;

	private UIControl uicl;
	public BtnGameManager yuanM;

	private PlayerStatus ps;

	public Transform parDuel;
	public Transform parBattlefield;
	public Transform parArena;

	/// <summary>
	/// Registers this panel with AllManage so other code can reach it, and caches the shared UI
	/// control and button manager that the battlefield handlers use.
	/// </summary>
	public virtual void Awake()
	{
		uicl = AllManage.UICLStatic;
		AllManage .UICLStatic.pvpcl = this;
		AllManage.btnGMBStatic.PVPCL = gameObject;
		yuanM = AllManage.yuanBMStatic;
		quan = AllManage.pvpQuanStatic;
	}

	public virtual void Start()
	{
		// Both modes start from the int 1, cast to PVPType, so labels and withdraw buttons are set
		// before the first click.
		SetDuelType(1);
		SetBattlefieldType(1);
					
		// Keys is a shared list on AllManage.AllMge, so it is cleared before each label. The first
		// key is the text id and the second is appended text such as "3 /5.".
		AllManage .AllMge.Keys.Clear();			
		AllManage.AllMge.Keys.Add("messages084");
		AllManage.AllMge.Keys.Add((InventoryControl .yt .Rows [0] ["PVPTimes"] as YuanColumn ).YuanColumnText + " /5.");
		AllManage.AllMge.SetLabelLanguageAsID(LabelDtimes);
		
		AllManage .AllMge.Keys.Clear();			
		AllManage.AllMge.Keys.Add("messages084");
		AllManage.AllMge.Keys.Add((InventoryControl .yt .Rows [0] ["PVP8Times"] as YuanColumn ).YuanColumnText + " /5.");
		AllManage.AllMge.SetLabelLanguageAsID(LabelBtimes);

		// ps is looked up from the main character only when it is not cached yet; with no main
		// character, the offline-player label keeps its current text.
		if (null == ps && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		// For example, a pvpNum of 4 shows the localized text followed by " 6".
		if (ps) LabelOffLinePlayer.text = AllManage .AllMge.Loc.Get("messages084") + " " + (10 - ps.pvpNum);
	}

	public virtual void Update()
	{
		// For example, at Time.time 3.4 ptime becomes 4, so the next check waits until 4.0 has
		// passed: about once a second rather than every frame.
		if ((Time.time >ptime ) && quan) {
			ptime = (int)(Time.time + 1);
			if (duelType == PVPType.isReady || battlefieldType == PVPType.isReady) quan.enabled = true;
			else quan.enabled = false;
		}
	}

	/// <summary>
	/// The int is cast without checking; a value outside the three cases only sets the field and
	/// leaves labels and button as they were.
	/// </summary>
	public virtual void SetDuelType(int i)
	{
		duelType = (PVPType)i;
		switch (duelType) { 
		case PVPType.holdOn:
			{
				// A y of 3000 moves the withdraw button far off screen; only isReady brings it
				// back to -140.
				ButtonTuiDuel.localPosition = new Vector3(ButtonTuiDuel.localPosition.x, 3000, ButtonTuiDuel.localPosition.z);
				
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages085");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages086");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel2);
				
				// holdOn and isReady clear the status label; inTeam shows text there and passes
				// true.
				ShowLblState.showLblState.SetLabelTxt(string.Empty, false);
				break;
			}
		case PVPType.inTeam:
			{
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages087");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages088");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel2);
								
				ButtonTuiDuel.localPosition = new Vector3(ButtonTuiDuel.localPosition.x, 3000, ButtonTuiDuel.localPosition.z);	
				ShowLblState.showLblState.SetLabelTxt (StaticLoc .Loc .Get ("messages087"), true);
				break;
			}
		case PVPType.isReady:
			{
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages089");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages090");
				AllManage.AllMge.SetLabelLanguageAsID(LableDuel2);
				
				ButtonTuiDuel.localPosition = new Vector3(ButtonTuiDuel.localPosition.x, -140, ButtonTuiDuel.localPosition.z);			
				// The method names DuelButton and TuiDuel are passed as strings, so they must stay
				// in step with the methods they name.
				AllManage.qrStatic.ShowQueRen(this.gameObject, "DuelButton", "TuiDuel", "info766");
				ShowLblState .showLblState .SetLabelTxt(string.Empty, false);
				break;
			}
		}
		

	}

	public virtual void TuiDuel()
	{
		InRoom .GetInRoomInstantiate() .PVPTeamDissolve();
	}

	public virtual void DuelButton()
	{
		switch (duelType) { 
		case PVPType.holdOn:
				// The counter is stored as text and parsed on each click. Below 50, the behaviour
				// is recorded and the team is created inside the loading wrapper; otherwise the
				// purchase confirm routes to YesPVPTimes.
				if (UnityBuiltins .parseInt ((InventoryControl .yt .Rows [0] ["PVPTimes"] as YuanColumn ).YuanColumnText) < 50)
			{
				InRoom .GetInRoomInstantiate() .SetSetPlayerBehavior(PlayerBehaviorType.CaiJiPVPTask , UnityBuiltins .parseInt(19).ToString());
				PanelStatic.StaticBtnGameManager .RunOpenLoading(() => InRoom .GetInRoomInstantiate() .PVPTeamCreate("4"));
			}else
			{
				AllManage.qrStatic.ShowBuyQueRen(this.gameObject, "YesPVPTimes", string.Empty, "messages012");
			}
			break;
		case PVPType.inTeam:
			// A second click while queued cancels the one-player PVP queue.
			PanelStatic.StaticBtnGameManager .RunOpenLoading(() => InRoom .GetInRoomInstantiate() .PVPCancel(CommonDefine.PVP_ONE));
			break;
		case PVPType.isReady:
			InRoom .GetInRoomInstantiate() .SendLegionPVPInfo(1);
			break;
		}
	}

	/// <summary>
	/// Uses the same label keys as the duel mode, but changes no status label and raises no
	/// confirm; in isReady the player has to press BattlefieldButton to enter.
	/// </summary>
	public virtual void SetBattlefieldType(int i)
	{
		battlefieldType = (PVPType)i;
		switch (battlefieldType) { 
		case PVPType.holdOn:
			{
				ButtonTuiBattlefield.localPosition = new Vector3(ButtonTuiBattlefield.localPosition.x, 3000, ButtonTuiBattlefield.localPosition.z);
				
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages085");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages086");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield2);
				
				break;
			}
		case PVPType.inTeam:
			{
				ButtonTuiBattlefield.localPosition = new Vector3(ButtonTuiBattlefield.localPosition.x, 3000, ButtonTuiBattlefield.localPosition.z);	
				
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages087");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages088");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield2);
				break;
			}
		case PVPType.isReady:
			{
				ButtonTuiBattlefield.localPosition = new Vector3(ButtonTuiBattlefield.localPosition.x, -140, ButtonTuiBattlefield.localPosition.z);	
				
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages089");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield1);
				AllManage .AllMge.Keys.Clear();			
				AllManage.AllMge.Keys.Add("messages090");
				AllManage.AllMge.SetLabelLanguageAsID(LableBattlefield2);
				
				break;
			}
		}
	}

	public virtual void TuiBattlefield()
	{
		InRoom .GetInRoomInstantiate() .LegionOneRemove();
	}

	public virtual void BattlefieldButton()
	{
		// The level check comes before the switch, so below level 30 every battlefield action is
		// blocked, including leaving a team.
		if (UnityBuiltins .parseInt ((AllManage .psStatic .Level ))<30) {
			AllManage.tsStatic.Show("tips038");
				
		}
		else {
			switch (battlefieldType) { 
				case PVPType.holdOn:
					// The limit here is 5: a stored "4" joins, and "5" opens the purchase confirm.
					if (UnityBuiltins .parseInt ((InventoryControl .yt .Rows [0] ["PVP8Times"] as YuanColumn).YuanColumnText ) < 5 )
					{
						InRoom .GetInRoomInstantiate() .SetSetPlayerBehavior(PlayerBehaviorType.CaiJiPVPTask , UnityBuiltins .parseInt(21).ToString());
						yuanM.BtnRandomAddLegionOne();
					}else
					{
						AllManage.qrStatic.ShowBuyQueRen(this.gameObject, "YesPVP8Times", string.Empty, "messages012");
					}
					break;
				case PVPType.inTeam:
					yuanM.BtnRemoveLegionOne();
					break;
				case PVPType.isReady:
					uicl.PVPBattlefieldGo();
					break;
			}
		}
	}

	public virtual void YesPVP8Times()
	{
		if (null == ps && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		// The counter is reset only in realYesPVP8Times, which is passed by name as the callback
		// for the payment of 5.
		AllManage .AllMge.UseNewMoney(UseMoneyType.xWeiKui , 5, 0, string.Empty , this .gameObject, "realYesPVP8Times");
	}

	public virtual void realYesPVP8Times()
	{
		// Records the behaviour, then writes "0" into the local column, so the rebuilt label reads
		// "0 /5.".
		InRoom .GetInRoomInstantiate() .SetSetPlayerBehavior(PlayerBehaviorType.CaiJiPVPTask , UnityBuiltins .parseInt(24).ToString());
		(InventoryControl .yt .Rows [0] ["PVP8Times"] as YuanColumn ).YuanColumnText = "0";
		
		AllManage .AllMge.Keys.Clear();			
		AllManage.AllMge.Keys.Add("messages084");
		AllManage.AllMge.Keys.Add((InventoryControl .yt .Rows [0] ["PVP8Times"] as YuanColumn ).YuanColumnText + " /5.");
		AllManage.AllMge.SetLabelLanguageAsID(LabelBtimes);
	}

	public virtual void YesPVPTimes()
	{
		if (null == ps && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter) ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		AllManage .AllMge.UseNewMoney(UseMoneyType.xSaiFeiErZi, 5, 0, string.Empty , this .gameObject, "realYesPVPTimes");
	}

	public virtual void realYesPVPTimes()
	{
		// Same steps as realYesPVP8Times but for the duel counter and LabelDtimes.
		InRoom .GetInRoomInstantiate() .SetSetPlayerBehavior(PlayerBehaviorType.CaiJiPVPTask , UnityBuiltins .parseInt(22).ToString());
		(InventoryControl .yt .Rows [0] ["PVPTimes"] as YuanColumn ).YuanColumnText = "0";
		
		AllManage .AllMge.Keys.Clear();			
		AllManage.AllMge.Keys.Add("messages084");
		AllManage.AllMge.Keys.Add((InventoryControl .yt .Rows [0] ["PVPTimes"] as YuanColumn ).YuanColumnText + " /5.");
		AllManage.AllMge.SetLabelLanguageAsID(LabelDtimes);
	}

	//退出战场
	public virtual void TuiChuZhanChang()
	{
		// Leaves the legion queue only when the current arena type is zhanchang; in any other
		// arena type this does nothing.
		if (ArenaType.zhanchang == ArenaControl.areType) yuanM.BtnRemoveLegionOne();
	}

	public virtual void show0()
	{
		// The coroutine runs on this component, so it stops if this object is deactivated or
		// destroyed.
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}

	/// <summary>
	/// Moves the three panels under the given parents, resets their scale to one and their y to 0,
	/// and keeps x and z.
	/// </summary>
	public virtual void SetParent(Transform par1, Transform par2, Transform par3)
	{
		parDuel.parent = par1;
		parDuel.localScale = Vector3.one;
		parDuel.localPosition = new Vector3(parDuel.localPosition.x, 0, parDuel.localPosition.z);

		parBattlefield.parent = par2;
		parBattlefield.localScale = Vector3.one;
		parBattlefield.localPosition = new Vector3(parBattlefield.localPosition.x, 0, parBattlefield.localPosition.z);


		parArena.parent = par3;
		parArena.localScale = Vector3.one;
		parArena.localPosition = new Vector3(parArena.localPosition.x, 0, parArena.localPosition.z);
	}

	public virtual void	OnDestroy()
	{
		// Once reparented, the panels are no longer children of this object and would outlive it,
		// so they are destroyed here; the checks skip any that are already gone.
		if (parDuel) 	GameObject.Destroy(parDuel.gameObject);
		if (parBattlefield) 	GameObject.Destroy(parBattlefield.gameObject);
		if (parArena) 	GameObject.Destroy(parArena.gameObject);
	}

	public virtual void ArenaButton2v2()
	{
		// Each arena button reads a server switch; "0" shows a notice instead of queueing.
		if (InRoom .GetInRoomInstantiate() .GetServerSwitchString(BenefitsType .JingJiChang1V1) == "0")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));	
		}else
		{
			AllManage.UICLStatic .PaiDui2v2();
		}
	}

	public virtual void ArenaButton4v4()
	{
		if (InRoom .GetInRoomInstantiate() .GetServerSwitchString(BenefitsType .JingJiChang2V2) == "0")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));	
		}else
		{
			AllManage.UICLStatic .PaiDui4v4();
		}
	}

	public virtual void OffLinePlayerButton()
	{
		// There are two gates: the server switch first, then whether task "527" allows the view to
		// open.
		if (InRoom .GetInRoomInstantiate() .GetServerSwitchString(BenefitsType .LianFuOffLine) == "0")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));	
		}else
		{
		if (!AllManage.UICLStatic .canOpenViewAsTaskID("527"))
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info817"));
		}
		else
		{
			AllManage.UICLStatic .OtherShowOffLinePlayer();
		}
		}
	}
}
