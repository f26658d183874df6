/*
 * Runs the player's timed interactions with world nodes (mining stone, a task node, opening boxes,
 * eating or gathering food, capturing flags and fishing) through a shared set of progress bars and
 * panels. A trigger first calls FindStone with the node, which records it in nowStone, marks the
 * controller busy and shows the matching panel. The matching Start coroutine then advances waTime
 * each frame and drives the fill sprite. When time runs out it calls the type's Get method, which
 * grants the result; Fall methods cancel with a tip, and Exit methods also drop nowStone.
 * WaStoneIng is one flag shared by all types, so only one interaction can run at a time, and
 * DaDuanStone interrupts whichever one is active.
 */
using UnityEngine;
using System.Collections;
using yuan.YuanPhoton;

[System.Serializable]
public class WaKControl:Song
{
	public DungeonControl dungCL;

	public  GameObject UIStone;
	public  GameObject UIFish;
	public  GameObject UIFlag;
	public  GameObject UIBox;
	public  GameObject UIFood;
	public  GameObject UIWaK;

	public UIFilledSprite	UIFilledSpriteStoneGuang;
	public UIFilledSprite	UIFilledSpriteFishGuang;
	public UIFilledSprite	UIFilledSpriteFlagGuang;
	public UIFilledSprite	UIFilledSpriteBoxGuang;
	public UIFilledSprite	UIFilledSpriteFoodGuang;
	public UIFilledSprite	UIFilledSpriteWaKGuang;

	public GameObject	TiaoStone;
	public GameObject	TiaoFish;
	public GameObject	TiaoFlag;
	public GameObject	TiaoBox;
	public GameObject	TiaoFood;
	public GameObject	TiaoWaK;

	public UISprite		Storetubiao;

	/// <summary>
	/// Node the current interaction acts on; set by FindStone and cleared by the Exit methods. Get
	/// methods check it with Unity's null test, so a destroyed node skips the reward.
	/// </summary>
	public TriggerStone	nowStone;
	agentLocomotion	ag;
	
	/// <summary>
	/// Set true by FindStone and set false again by every Get, Fall and Exit method and by
	/// DaDuanStone.
	/// </summary>
	public bool busy;
	
	public UILabel LabelWaK;
	public OpenBox	OpenB;
	PlayerStatus	ps;
	public UISprite UISpriteFishQuan;
	/// <summary>
	/// Bounds of the fishing bite window in seconds remaining; GoStartFish sets them and shows the
	/// bite ring while waTime lies between them.
	/// </summary>
	int FishTime1;
	int FishTime2;
	public UILabel LabelFish;
	public UILabel TipsLabelFish;

	/// <summary>
	/// Guard shared by every interaction type: each Start coroutine returns at once while it is
	/// set, and clearing it from outside ends the running loop on its next check.
	/// </summary>
	public bool	WaStoneIng;
	/// <summary>
	/// Counts up from 0 for the timed actions, but counts down from the cast time while fishing.
	/// </summary>
	public float	waTime;
	public UILabel LabelStone;

	public InventoryControl	invCL;
	public InventoryItem	inv;

	public ArenaControl arecl;

	/// <summary>
	/// Publishes this instance through AllManage so other scripts can reach it.
	/// </summary>
	public override void Awake()
	{
		AllManage.WakCLStatic = this;
	}
	
	public override IEnumerator Start()
	{
		// Hides every child panel so nothing shows until FindStone activates one.
		foreach(Transform tc	in transform)
			tc.gameObject.SetActiveRecursively(false);
		
		if(UIControl.mapType == MapType.jingjichang)
			Storetubiao.spriteName = "hand";
		
		yield break;
	}

	/// <summary>
	/// Activates the panel and the parent of the panel for the node's type and resets its fill; a
	/// type with no branch only sets busy and nowStone.
	/// </summary>
	public virtual void FindStone(TriggerStone ts)
	{
		busy = true;
		nowStone = ts;
		if(ts.myType == ConsumablesType.Stone)
		{
			UIStone.transform.parent.active = true;
			UIStone.SetActiveRecursively(true);
			UIFilledSpriteStoneGuang.fillAmount = 0;
			return;
		}
		
		if(ts.myType == ConsumablesType.Fish)
		{
			UIFish.transform.parent.active = true;
			UIFish.SetActiveRecursively(true);
			// The fish bar starts full and its label reads 10 because fishing drains the bar
			// downward instead of filling it.
			UIFilledSpriteFishGuang.fillAmount = 1;
			LabelFish.text = "10";
			return;
		}
		if(ts.myType == ConsumablesType.Flag)
		{
			UIFlag.transform.parent.active = true;
			UIFlag.SetActiveRecursively(true);
			UIFilledSpriteFlagGuang.fillAmount = 0;
			return;
		}
		if(ts.myType == ConsumablesType.Food)
		{
			UIFood.transform.parent.active = true;
			UIFood.SetActiveRecursively(true);
			UIFilledSpriteFoodGuang.fillAmount = 0;
			return;
		}
		
		if(ts.myType == ConsumablesType.Box)
		{
			UIBox.transform.parent.active = true;
			UIBox.SetActiveRecursively(true);
			UIFilledSpriteBoxGuang.fillAmount = 0;
			return;
		}
		if(ts.myType == ConsumablesType.WaK)
		{
			UIWaK.transform.parent.active = true;
			UIWaK.SetActiveRecursively(true);
			UIFilledSpriteWaKGuang.fillAmount = 0;
			return;
		}
	}
	
	/// <summary>
	/// Nothing starts while the player's agentLocomotion component is enabled or while another
	/// interaction is running.
	/// </summary>
	public virtual IEnumerator StartWaK()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		LabelWaK.text = nowStone.isTaskName;
		PlayerStatus.MainCharacter.SendMessage("Skill",16);
		TiaoWaK.gameObject.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		
		float useFloat = 0;
		// Duration is read once here for the fill ratio, while the loop keeps rechecking
		// nowStone.isTaskSeconds, e.g. 8 seconds means fill 0.5 at waTime 4.
		useFloat = nowStone.isTaskSeconds;
		// The loop ends when the node is destroyed, when WaStoneIng is cleared by FallWaK, ExitWaK
		// or DaDuanStone, or when the time is reached.
		while(nowStone && WaStoneIng && waTime < nowStone.isTaskSeconds)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteWaKGuang.fillAmount = waTime/useFloat;
			// GetWaK clears WaStoneIng, so after this frame's yield the loop condition fails and
			// the coroutine ends.
			if(nowStone && (waTime >= nowStone.isTaskSeconds))
				GetWaK();
			
			yield return null;
		}
	}
	
	public virtual void GetWaK()
	{
		waTime = 0;
		WaStoneIng = false;
		UIWaK.SetActiveRecursively(false);
		TiaoWaK.gameObject.SetActiveRecursively(false);
		if(nowStone)
		{
			AllManage.mtwStatic.DoneWaKuang(nowStone.isTaskID);
			// Tells the node to act with one second less than its task time; the message is
			// optional for the receiver.
			nowStone.gameObject.SendMessage("DoSomething",nowStone.isTaskSeconds - 1,SendMessageOptions.DontRequireReceiver);
		}
		busy = false;
		
	}
	
	/// <summary>
	/// Cancels without a reward but keeps nowStone, so the same node can be started again.
	/// </summary>
	public virtual void FallWaK()
	{
		if(nowStone)
			nowStone.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);		
		
		TiaoWaK.gameObject.SetActiveRecursively(false);
		AllManage.tsStatic.Show("tips003");
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteWaKGuang.fillAmount = 0;
		
		busy = false;
	}
	
	public virtual void ExitWaK()
	{
		if(nowStone)
			nowStone.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);		
		
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteWaKGuang.fillAmount = 0;
		UIWaK.SetActiveRecursively(false);
		TiaoWaK.gameObject.SetActiveRecursively(false);
		// Dropping the node here is what separates Exit from Fall; a later Start needs FindStone
		// to set a node again.
		nowStone = null;
		
		busy = false;
	}
	
	//****************************************************************************************************************
	
	public virtual IEnumerator StartWaBox()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		PlayerStatus.MainCharacter.SendMessage("Skill",16);
		TiaoBox.gameObject.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		
		// Box opening takes a fixed 5 seconds, e.g. fill 0.4 after 2 seconds.
		while(WaStoneIng && waTime < 5)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteBoxGuang.fillAmount = waTime/5;
			if(waTime >= 5)
				GetBox();
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Reward is granted before the box node is hidden; without a node neither happens.
	/// </summary>
	public virtual void GetBox()
	{
		if(nowStone)
			nowStone.PlayerAni("idle");
		
		waTime = 0;
		WaStoneIng = false;
		UIBox.SetActiveRecursively(false);
		TiaoBox.gameObject.SetActiveRecursively(false);
		if(nowStone)
		{
			Getreward();
			nowStone.gameObject.SetActiveRecursively(false);
		}
		busy = false;
		
	}
	
	/// <summary>
	/// Resets the node's animation and the bar but keeps the node for a retry.
	/// </summary>
	public virtual void FallBox()
	{
		if(nowStone)
			nowStone.PlayerAni("idle0");
		
		TiaoBox.gameObject.SetActiveRecursively(false);
		AllManage.tsStatic.Show("tips003");
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteBoxGuang.fillAmount = 0;
		
		busy = false;
	}
	
	public virtual void ExitBox()
	{
		if(nowStone)
			nowStone.PlayerAni("idle0");
		
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteBoxGuang.fillAmount = 0;
		UIBox.SetActiveRecursively(false);
		TiaoBox.gameObject.SetActiveRecursively(false);
		nowStone = null;
		
		busy = false;
	}
	
	
	/// <summary>
	/// Rolls up to three items and a money amount, adds each item to the bag, reports each pickup
	/// to the room, and passes everything to OpenB.open for display.
	/// </summary>
	public virtual void Getreward()
	{
		if(ps == null &&PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;//获取组件列表
		
		int	Money = 0;
		int	ranNum = 0;
		InventoryItem	item1 = null;
		InventoryItem	item2 = null;
		InventoryItem	item3 = null;
		
		string itemID = null;
		string[]	st = null;
		// Reward slots come from DungeonControl.rewardItemStr1; the code reads indexes 0 and 1, so
		// the array needs at least two entries.
		st = DungeonControl.rewardItemStr1;
		
		if(st[0] != string.Empty)
		{
			// Random.Range(0,100) gives 0 to 99, so values 61 to 99 (39 in 100) take the slot's
			// listed item; the rest build an ID with MakeItemID1 and 1 or 2.
			ranNum = Random.Range(0,100);
			if(ranNum > 60)
				item1 = AllResources.InvmakerStatic.GetItemInfo(st[0],item1);
			else
			{
				itemID = AllResources.staticLT.MakeItemID1(itemID,Random.Range(1,3));
				item1 = AllResources.InvmakerStatic.GetItemInfo(itemID,item1);
			}
			invCL.AddBagItem(item1);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.NOW_OPENBOX_GET, item1.itemID);
		}
		if(st[1] != string.Empty)
		{
			ranNum = Random.Range(0,100);
			if(ranNum > 60)
				item2 = AllResources.InvmakerStatic.GetItemInfo(st[1],item2);
			else
			{
				itemID = AllResources.staticLT.MakeItemID1(itemID,Random.Range(1,3));
				item2 = AllResources.InvmakerStatic.GetItemInfo(itemID,item2);
			}
			invCL.AddBagItem(item2);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.NOW_OPENBOX_GET, item2.itemID);
		}
		
		int	topNum = 0;
		// Only a roll of 9999 passes, one chance in ten thousand.
		topNum = Random.Range(0,10000);
		if(topNum > 9998)
		{
			// Built by concatenation: a level of 45 gives 45/20+1 = 3, clamped to 1..5, and
			// Random.Range(1,4) adds 1, 2 or 3, so a possible result is "89" then "2" then "3"
			// then ",01".
			itemID = "89" + Random.Range(1,4) + Mathf.Clamp((DungeonControl.level / 20 + 1),1,5) + ",01";
			item3 = AllResources.InvmakerStatic.GetItemInfo(itemID,item3);
			invCL.AddBagItem(item3);
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.NOW_OPENBOX_GET, item3.itemID);
		}
		
		// Integer math; at level 10 this is 200 times a roll of 50 to 149, divided by 100, so 100
		// to 298.
		Money = DungeonControl.level * 20 * Random.Range(50,150) / 100;
		
		AllManage.AllMge.UseNewMoney(UseMoneyType.OPENBOX_GETMONEY,DungeonControl.level,0,string.Empty,gameObject,string.Empty);
		// Slots left empty stay null and are passed as null to the box display.
		StartCoroutine(OpenB.open(1,Money,0,item1,item2,item3,null));
	}
	//*****************************************************************************************************************************************************************
	
	public virtual IEnumerator StartEatFood()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		// Eating finishes inline instead of calling GetFood, so no PlayerAction is sent and no
		// node is hidden.
		PlayerStatus.MainCharacter.SendMessage("Startloop","eat");
		TiaoFood.gameObject.SetActiveRecursively(true);
		UIFood.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		
		while(WaStoneIng && waTime < 12)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteFoodGuang.fillAmount = waTime/12;
			if(waTime >= 12)
			{
				PlayerStatus.MainCharacter.SendMessage("stopanimation","eat");
				waTime = 0;
				WaStoneIng = false;
				UIFood.SetActiveRecursively(false);
				TiaoFood.gameObject.SetActiveRecursively(false);
				
				busy = false;
			}
			
			yield return null;
		}
		
		// Runs whether the timer finished or WaStoneIng was cleared by an interrupt, so Eating is
		// always reset when the loop ends.
		if(ps == null &&PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;//获取组件列表
		ps.Eating = false;
	}
	
	public virtual IEnumerator StartWaFood()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		PlayerStatus.MainCharacter.SendMessage("Startloop","eat");
		TiaoFood.gameObject.SetActiveRecursively(true);
		UIFood.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		
		// Food gathering takes 12 seconds, e.g. fill 0.25 after 3 seconds, and finishes through
		// GetFood.
		while(WaStoneIng && waTime < 12)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteFoodGuang.fillAmount = waTime/12;
			if(waTime >= 12)
				GetFood();
			
			yield return null;
		}
		
		if(ps == null &&PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;//获取组件列表
		ps.Eating = false;
	}
	
	public virtual void GetFood()
	{
		PlayerStatus.MainCharacter.SendMessage("stopanimation","eat");
		waTime = 0;
		WaStoneIng = false;
		UIFood.SetActiveRecursively(false);
		TiaoFood.gameObject.SetActiveRecursively(false);
		
		if(nowStone)
		{
			// Hands the node's ID to the player as an action before the node is hidden.
			PlayerStatus.MainCharacter.SendMessage("PlayerAction",nowStone.myID);
			if(nowStone)
				nowStone.gameObject.SetActiveRecursively(false);	
		}
		busy = false;
		
	}
	
	/// <summary>
	/// Stops the eat animation and eating on the player and hides both food panels; nowStone is
	/// left as it was.
	/// </summary>
	public virtual void FallFood()
	{
		PlayerStatus.MainCharacter.SendMessage("stopanimation","eat");
		PlayerStatus.MainCharacter.SendMessage("StopEat");
		TiaoFood.gameObject.SetActiveRecursively(false);
		UIFood.SetActiveRecursively(false);
		AllManage.tsStatic.Show("tips003");
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteFoodGuang.fillAmount = 0;
		
		busy = false;
	}
	
	public virtual void ExitFood()
	{
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteFoodGuang.fillAmount = 0;
		UIFood.SetActiveRecursively(false);
		TiaoFood.gameObject.SetActiveRecursively(false);
		nowStone = null;
		
		busy = false;
		
	}
	
	//**********************************************************************************************************************************************
	public virtual IEnumerator StartWaFlag()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		PlayerStatus.MainCharacter.SendMessage("Skill",16);
		TiaoFlag.gameObject.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		// Flag capture takes a fixed 5 seconds, then GetFlag.
		while(WaStoneIng && waTime < 5)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteFlagGuang.fillAmount = waTime/5;
			if(waTime >= 5)
				GetFlag();
			
			yield return null;
		}
	}
	
	public virtual void GetFlag()
	{
		waTime = 0;
		WaStoneIng = false;
		UIFlag.SetActiveRecursively(false);
		TiaoFlag.gameObject.SetActiveRecursively(false);
		// Nothing is credited when the flag's myFlagID equals the player's own team value;
		// otherwise the flag is counted, PVP points drop by 20 and the JIQIAO stat rises by 20.
		if(nowStone && nowStone.myFlagID != UIControl.myTeamInfo)
		{
			AllManage.areCLStatic.AddJiqiao(nowStone.flagID);
			
			if(ps == null &&PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter)
				ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;//获取组件列表
			
			if(ps)
			{
				ps.AddPVPPoint(-20);
				ps.AddPVP8Info(PVP8InfoType.JIQIAO,20);
			}
		}
		busy = false;
	}
	
	public virtual void FallFlag()
	{
		TiaoFlag.gameObject.SetActiveRecursively(false);
		AllManage.tsStatic.Show("tips003");
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteFlagGuang.fillAmount = 0;
		
		busy = false;
	}
	
	/// <summary>
	/// Clears the flag panel and node; WaStoneIng is not touched here.
	/// </summary>
	public virtual void ExitFlag()
	{
		waTime = 0;
		UIFilledSpriteFlagGuang.fillAmount = 0;
		UIFlag.SetActiveRecursively(false);
		TiaoFlag.gameObject.SetActiveRecursively(false);
		nowStone = null;
		
		busy = false;
		
	}
	//**************************************************************************************************************************
	
	public virtual void StartWaFish()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			return;
		
		PlayerStatus.MainCharacter.SendMessage("CallAnimation","fish");
		
		// One button drives the whole fishing cycle: pressing while the bite ring shows catches a
		// fish, pressing when idle casts, and pressing during a cast outside the bite window fails
		// it.
		if(UISpriteFishQuan.enabled)
			GetFish();
		else if(!WaStoneIng)
		{
			BreakRide();
			StartCoroutine(GoStartFish());
		}
		else
			FallFish();
	}
	
	
	
	/// <summary>
	/// Returns without clearing anything when there is no node.
	/// </summary>
	public virtual void GetFish()
	{
		if(!nowStone)
			return;
		
		waTime = 0;
		WaStoneIng = false;
		UIFish.SetActiveRecursively(false);
		UISpriteFishQuan.enabled = false;
		PlayerStatus.MainCharacter.SendMessage("stopanimation","fishing");
		PlayerStatus.MainCharacter.SendMessage("Skill",17);
		
		string anStr = null;
		
		int ranF1;
		ranF1 = 0;
		// myID needs at least 7 characters; characters 2 and 3 are parsed as an integer, so a
		// non-numeric pair throws.
		ranF1 = int.Parse(nowStone.myID.Substring(2,2));
		// A parsed value of 5 gives Random.Range(1,6), so 1 to 5.
		ranF1 = Random.Range(1,(ranF1 + 1));
		
		if(ranF1 < 1)
			ranF1 = 1;
		else if(ranF1 > 10)
			ranF1 = 10;
		
		anStr = ranF1.ToString();
		
		// Pads to two digits, e.g. 3 becomes "03", to fill the middle of the item ID.
		if(anStr.Length < 2)
			anStr = "0" + anStr;
		
		// Only a roll of 999 passes, one in a thousand; the middle becomes "1" followed by 1 or 2.
		if(Random.Range(0,1000) > 998)
			anStr = "1" + Random.Range(1,3);
		
		string fishName = null;
		string wupinID = null;
		
		// The ID keeps characters 0–1 and 4–6 of the node's ID and swaps in the rolled pair for
		// characters 2–3.
		wupinID =  nowStone.myID.Substring(0,2) + anStr + nowStone.myID.Substring(4,3);
		
		// On the level with this name a fixed item ID replaces the rolled one.
		if(Application.loadedLevelName == "Map111")
			wupinID = "8201,01";
		
		fishName = dungCL.GetItemNameAsID(wupinID);
		AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages149") + fishName);
		
		// The counter is stored as text in row 0; it is parsed, incremented and written back, and
		// a non-numeric value throws.
		InventoryControl.yt.Rows[0]["AimFishing"].YuanColumnText = (int.Parse(InventoryControl.yt.Rows[0]["AimFishing"].YuanColumnText) + 1).ToString();
		InRoom.GetInRoomInstantiate().SetHonor(HonorType.YUYE_YUZHANG_YUBA, 1);
		inv = AllResources.InvmakerStatic.GetItemInfo(wupinID,inv);
		invCL.AddBagItem(inv);
		
		TiaoFish.gameObject.SetActiveRecursively(false);
		
		StartCoroutine(invCL.GetOneFish(wupinID,nowStone.myLevel));
		busy = false;
	}
	
	/// <summary>
	/// Counts down from a cast time that shrinks with fishing experience: experience 50 gives 40 -
	/// 10 = 30 seconds, and the clamp holds it between 15 and 40.
	/// </summary>
	public virtual IEnumerator GoStartFish()
	{
		PlayerStatus.MainCharacter.SendMessage("Startloop","fishing");
		int levelF;
		levelF = 0;
		levelF = AllManage.InvclStatic.expFishing;
		TiaoFish.gameObject.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 40 - levelF*0.2f;	//40秒
		waTime = Mathf.Clamp(waTime,15,40);
		
		// Float Random.Range; with 30 seconds the window start is 5 to 25 seconds remaining after
		// truncation.
		FishTime1 = (int)Random.Range(5,(waTime - 5));
		// At experience 50 the extra is 0.5, so the cast truncates it and the window is FishTime1
		// plus 2 seconds.
		FishTime2 = (int)(FishTime1 + 2 + levelF*0.01f);
		
		int timeFish;
		timeFish = 0;
		
		while(WaStoneIng && waTime > 0)
		{
			waTime-= Time.deltaTime;
			// Divides by the unclamped base time, e.g. 30 remaining out of 30 gives a full bar at
			// the start.
			UIFilledSpriteFishGuang.fillAmount = waTime/(40 - levelF*0.2f);
			
			// Since waTime counts down, the bite ring shows only while the remaining time is
			// between the two bounds; a press then reaches GetFish.
			if(waTime < FishTime2 && waTime > FishTime1)
			{
				UISpriteFishQuan.enabled = true;
				TipsLabelFish.text = AllManage.AllMge.Loc.Get("info845");
			}
			else
			{
				TipsLabelFish.text = AllManage.AllMge.Loc.Get("info844");
				UISpriteFishQuan.enabled = false;
			}
			
			// The decrement can cross zero inside this pass, so the failure fires here and the
			// loop then ends on its condition.
			if(waTime <= 0)
				FallFish();
			
			timeFish = (int)waTime;
			LabelFish.text = timeFish.ToString();
			
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Leaves the fish panel open and refills the bar, so the player can cast again on the same
	/// node.
	/// </summary>
	public virtual void FallFish()
	{
		PlayerStatus.MainCharacter.SendMessage("stopanimation","fishing");
		UIFilledSpriteFishGuang.fillAmount = 1;
		WaStoneIng = false;
		UISpriteFishQuan.enabled = false;
		AllManage.tsStatic.Show("tips057");
		LabelFish.text = "10";
		TiaoFish.gameObject.SetActiveRecursively(false);
		
		busy = false;
	}
	
	public virtual void ExitFish()
	{
		UIFilledSpriteFishGuang.fillAmount = 1;
		WaStoneIng = false;
		UISpriteFishQuan.enabled = false;
		UIFish.SetActiveRecursively(false);
		TiaoFish.gameObject.SetActiveRecursively(false);
		
		busy = false;
	}
	//*********************************************************************************************************************
	
	public virtual IEnumerator StartWaStone()
	{
		if(ag == null &&PlayerStatus.MainCharacter != null)
			ag = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion)) as agentLocomotion;//获取组件列表
		if(ag.enabled)
			yield break;
		if(WaStoneIng)
			yield break;
		
		BreakRide();
		PlayerStatus.MainCharacter.SendMessage("Skill",15);
		TiaoStone.gameObject.SetActiveRecursively(true);
		WaStoneIng = true;
		waTime = 0;
		int	timeStone = 0;
		// Mining takes a fixed 5 seconds and uses the mining skill instead of 16.
		while(WaStoneIng && waTime < 5)
		{
			waTime+= Time.deltaTime;
			UIFilledSpriteStoneGuang.fillAmount = waTime/5;
			if(waTime >= 5)
				GetStone();
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Grants the mined item by the node's ID, bumps the mining counter and honor, and starts the
	/// inventory's follow-up for that stone and its level.
	/// </summary>
	public virtual void GetStone()
	{
		waTime = 0;
		WaStoneIng = false;
		UIStone.SetActiveRecursively(false);
		
		// The stone is hidden before the reward is granted. A missing stone is skipped here.
		if(nowStone)
			nowStone.gameObject.SetActiveRecursively(false);
		
		TiaoStone.gameObject.SetActiveRecursively(false);
		if(nowStone)
		{
			nowStone.myName =  dungCL.GetItemNameAsID(nowStone.myID);
			
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages150") + nowStone.myName + " X1");
			// Same text counter update as fishing, on the mining column; non-numeric text throws.
			InventoryControl.yt.Rows[0]["AimMining"].YuanColumnText = (int.Parse(InventoryControl.yt.Rows[0]["AimMining"].YuanColumnText) + 1).ToString();
			InRoom.GetInRoomInstantiate().SetHonor(HonorType.KUANGGONG_KUANGZHANG_KUANGBA, 1);
			inv = AllResources.InvmakerStatic.GetItemInfo(nowStone.myID,inv);
			invCL.AddBagItem(inv);
			StartCoroutine(invCL.GetOneStone(nowStone.myID,nowStone.myLevel));
		}
		busy = false;
	}
	
	public virtual void ExitStone()
	{
		waTime = 0;
		WaStoneIng = false;
		UIFilledSpriteStoneGuang.fillAmount = 0;
		UIStone.SetActiveRecursively(false);
		TiaoStone.gameObject.SetActiveRecursively(false);
		nowStone = null;
		
		busy = false;
		
	}
	
	/// <summary>
	/// Interrupts whatever is running, e.g. when the player is hit or moves; ps must resolve or the
	/// Eating check throws.
	/// </summary>
	public virtual void DaDuanStone()
	{
		if(ps == null &&PlayerStatus.MainCharacter != null && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;//获取组件列表
		
		
		// Eating is stopped first because StartEatFood can run with no node set.
		if(ps.Eating)
			FallFood();
		// With a node, only a running interaction is failed through its type's Fall method; mining
		// is failed inline so its caikuang animation can be stopped.
		if(nowStone != null)
		{
			if(WaStoneIng)
			{
				//打断
				if(nowStone.myType == ConsumablesType.Stone)
				{
					PlayerStatus.MainCharacter.SendMessage("stopanimation","caikuang");
					TiaoStone.gameObject.SetActiveRecursively(false);
					AllManage.tsStatic.Show("tips003");
					waTime = 0;
					WaStoneIng = false;
					UIFilledSpriteStoneGuang.fillAmount = 0;
				}
				else if(nowStone.myType == ConsumablesType.Fish)
					FallFish();
				else if(nowStone.myType == ConsumablesType.Flag)
					FallFlag();
				else if(nowStone.myType == ConsumablesType.Box)
					FallBox();
				else if(nowStone.myType == ConsumablesType.Food)
					FallFood();
				else if(nowStone.myType == ConsumablesType.WaK)
					FallWaK();
			}
			// Cleared for every type after dispatch, even when nothing was running.
			busy = false;
			WaStoneIng = false;
		}
		else if(UIFood.active)
		{
			// Without a node, an open food panel means standalone eating, which is cancelled here.
			busy = false;
			FallFood();
			UIFood.SetActiveRecursively(false);
		}
	}
	
	
	/// <summary>
	/// Interrupts the player's current action and dismounts before an interaction starts; both
	/// messages tolerate a missing receiver.
	/// </summary>
	public virtual void BreakRide()
	{
		PlayerStatus.MainCharacter.SendMessage("DaDuan",SendMessageOptions.DontRequireReceiver);
		PlayerStatus.MainCharacter.SendMessage("BreakRide" , SendMessageOptions.DontRequireReceiver);
	}
	
}
