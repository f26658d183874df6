/*
 * Runs the team panel, the health-bottle counter with its cooldown and paid refills, a
 * once-per-hour return to StartPoint, the chat panel and the return-to-town flow. Update ties
 * these together each frame: it refreshes the return countdown, runs the bottle cooldown fill,
 * refreshes a health label every half second, handles a roughly once-per-second block, and closes
 * the team menu on a Fire1 release. The shared state includes ps, a lazily cached PlayerStatus,
 * CDtime measured against xuepingcdTimes, and ISbool, which keeps the refill confirmation from
 * being shown twice. Paid actions pass the name of a method such as realFullYaoShui to
 * UseNewMoney, so their effects live in those named methods.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;
using static UnityScript.Lang.UnityBuiltins;

public partial class UIControl : Song
{
	/// <summary>
	/// When canOpenViewAsTaskID is false nothing runs; otherwise MainTweenMove is started and four
	/// frames pass before MoveDaoHang4 is called.
	/// </summary>
	public virtual IEnumerator OpenYaoQing()
{
		if (canOpenViewAsTaskID())
		{
			StartCoroutine_Auto(MainTweenMove());
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			MoveDaoHang4();
		}
		yield break;
}
	/// <summary>Hides the main buttons not yet unlocked and reveals the newly unlocked ones (RevealMainButtonsGenerator).</summary>
	public virtual IEnumerator StartlookShowZhuButtons(int rtime) { return new RevealMainButtonsGenerator(rtime, this).GetEnumerator(); }
	public virtual void UpDateLevelShowZhuButtons()
{
		// Increment first so the coroutine started next carries the latest token. See the token
		// check in RevealMainButtonsGenerator (UIControl.ButtonUnlockRoutines.cs), which StartlookShowZhuButtons runs.
		startButtonTime++;
		StartCoroutine_Auto(StartlookShowZhuButtons(startButtonTime));
}
	/// <summary>
	/// Tests slots 0 to 5 of buttonsActives and stops at the first that passes; the Realbuild entry
	/// it activates is picked by level, not by slot, so level 15 with slot 2 passing still shows
	/// Realbuild[3].
	/// </summary>
	public virtual IEnumerator lookCanShowRealButtonAsID(string takid)
{
		// Waits one frame so the level and the done tasks reflect this frame's changes before
		// slots are tested.
		yield return null;
		// MainPlayerS is looked up on the main character only once and then reused.
		if (MainPlayerS == null) MainPlayerS = (MainPersonStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(MainPersonStatus));
		for (int id = 0; id < 6; id++)
		{
			if (GetRealButtonsActiveAsID(id, parseInt(AllManage.psStatic.Level), MainPlayerS.player.doneTaskID, buttonsActives))
			{
				int rid = GetRealButtonsID(parseInt(AllManage.psStatic.Level));
				Realbuild[rid].gameObject.active = true;
				break;
			}
		}
		yield break;
}
	/// <summary>
	/// A level slot passes when lv &gt;= attr1, so attr1 = 10 passes at level 10; a task slot
	/// passes when any entry of tsk equals attr2 exactly. A null tsk or any other activeType yields
	/// false.
	/// </summary>
	public virtual bool GetRealButtonsActiveAsID(int id, int lv, string[] tsk, ButtonsActive[] bat)
{
		bool result = false;
		int i = 0;
		switch (bat[id].activeType)
		{
		case ActiveType.level:
			if (lv >= bat[id].attr1)
			{
				result = true;
				return result;
			}
			break;
		case ActiveType.task:
			if (tsk != null)
			{
				i = 0;
				while (i < tsk.Length)
				{
					if (tsk[i] == bat[id].attr2)
					{
						result = true;
						return result;
					}
					i++;
				}
			}
			break;
		}
		return result;
}
	public virtual int GetRealButtonsID(int level)
{
		// Maps level to an index: below 6 gives 0, 6 to 9 gives 1, 10 to 11 gives 2, 12 to 19
		// gives 3, 20 to 29 gives 4, and 30 or more gives 5; for example level 11 gives 2.
		return level < 6 ? 0 : (level < 10 ? 1 : (level < 12 ? 2 : (level < 20 ? 3 : (level < 30 ? 4 : 5))));
}
	/// <summary>
	/// Asks the server for the team only when teamyt1 is not already updated, then polls every
	/// frame until it has rows, draws the team once and ends; while the table stays empty the loop
	/// keeps waiting.
	/// </summary>
	public virtual IEnumerator TeamTest()
{
		bool mm = false;
		if (!teamyt1.IsUpdate)
		{
			InRoom.GetInRoomInstantiate().GetMyTeams(teamyt1, "DarkSword2", "PlayerInfo");
		}
		while (!mm)
		{
			if (teamyt1.Count > 0)
			{
				mm = true;
				ShowTeam(teamyt1);
				if (teamyt1.Count >= 4)
				{
					// The row count includes the local player, so four rows move the invite button
					// to x = -3000.
					ButtonYaoQing.transform.localPosition = new Vector3(-3000, ButtonYaoQing.transform.localPosition.y, ButtonYaoQing.transform.localPosition.z);
				}
			}
			yield return null;
		}
		yield break;
}
	/// <summary>
	/// Map200 ignores the call. The first use teleports at once and starts st; later uses compare
	/// elapsed seconds with integer division, so 3650 s gives 60, which is not over 60, and only
	/// shows the countdown, while 3660 s gives 61 and allows the teleport.
	/// </summary>
	public virtual void UseTuoLi()
{
		if (Application.loadedLevelName == "Map200")
		{
			return;
		}
		if (!TuoLi)
		{
			st.TimeStart(InRoom.GetInRoomInstantiate().serverTime);
			PlayerStatus.MainCharacter.position = StartPoint.position;
			TuoLi = true;
			return;
		}
		int ttt = st.TimeEndtoSeconds(InRoom.GetInRoomInstantiate().serverTime);
		if (ttt / 60 > 60)
		{
			PlayerStatus.MainCharacter.position = StartPoint.position;
			TuoLi = true;
			st.TimeStart(InRoom.GetInRoomInstantiate().serverTime);
		}
		else
		{
			// StrTim is the remaining time that UseOutOf formats every frame.
			AllManage.tsStatic.Show(AllManage.AllMge.Loc.Get("info1227") + StrTim);
		}
}
	public virtual void NowDivorced()
{
		PlayerStatus.MainCharacter.position = StartPoint.position;
}
	/// <summary>
	/// Runs each frame from Update once TuoLi is set. For 600 s elapsed, the fill is 1 - 600/3600 ≈
	/// 0.833 and the remaining 3000 s becomes "00:50:00"; a negative remainder is left as the raw
	/// number string.
	/// </summary>
	public virtual void UseOutOf()
{
		if (TuoLi)
		{
			SpriteOutOfCD.enabled = true;
			SpriteOutOfCD.fillAmount = 1 - parseFloat(st.TimeEndtoSeconds(InRoom.GetInRoomInstantiate().serverTime)) / 3600;
			StrTim = (3600 - parseFloat(st.TimeEndtoSeconds(InRoom.GetInRoomInstantiate().serverTime))).ToString();
			hours = parseInt(parseInt(StrTim) / 3600);
			minutes = parseInt(StrTim) % 3600 / 60;
			seconds = parseInt(StrTim) % 3600 % 60;
			if (parseInt(StrTim) >= 0)
			{
				StrTim = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
			}
		}
}
	/// <summary>
	/// Arena and dungeon maps skip the panel. Every slot is hidden and isInTeam cleared first, then
	/// each row except the local player's name refills a slot, and AddNewTeamPlayer sets isInTeam
	/// again.
	/// </summary>
	public virtual void ShowTeam(YuanTable reTable)
{
		if (mapType == MapType.jingjichang || mapType == MapType.fuben)
		{
			return;
		}
		if (PlayerStatus.MainCharacter != null)
		{
			string playerName = null;
			isZhao = true;
			playerName = ((PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus))).PlayerName;
			isZhao = false;
			for (int i = 0; i < UITeam.Length; i++)
			{
				// TeamGround is hidden here and shown again below only when the table has rows.
				TeamGround.active = false;
				UITeam[i].SetActiveRecursively(false);
			}
			isInTeam = false;
			if (reTable.Count > 0)
			{
				TeamGround.active = true;
				foreach (YuanRow r in reTable.Rows)
				{
					if (r["PlayerName"].YuanColumnText != playerName)
					{
						AddNewTeamPlayer(r["PlayerName"].YuanColumnText, parseInt(r["ProID"].YuanColumnText), parseInt(r["PlayerLevel"].YuanColumnText), r["PlayerID"].YuanColumnText);
					}
				}
				if (reTable.Count >= 4)
				{
					ButtonYaoQing.transform.localPosition = new Vector3(-3000, ButtonYaoQing.transform.localPosition.y, ButtonYaoQing.transform.localPosition.z);
				}
			}
			else
			{
				// An empty table also hides the leader mark and clears the stored team ID.
				SpriteMyTeamHeadID.enabled = false;
				DesTeamID();
			}
		}
}
	/// <summary>
	/// If parsing or setting the ID throws, the catch stores -1 in PlayerStatus and "-1" in
	/// Loading.TeamID.
	/// </summary>
	public virtual void ShowTeamID(string teamID)
{
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		try
		{
			ps.SetTeamID(parseInt(teamID));
			Loading.TeamID = teamID;
		}
		catch
		{
			ps.SetTeamID(-1);
			Loading.TeamID = "-1";
		}
}
	/// <summary>
	/// Unlike the fallback in ShowTeamID, Loading.TeamID becomes an empty string here.
	/// </summary>
	public virtual void DesTeamID()
{
		ps.SetTeamID(-1);
		Loading.TeamID = string.Empty;
}
	/// <summary>
	/// Only turns the leader mark on, when row 0's PlayerID matches; ShowTeam turns it off on an
	/// empty team.
	/// </summary>
	public virtual void ShowTeamHeadID(string teamHeadID)
{
		MyTeamHeadID = teamHeadID;
		if (InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText == MyTeamHeadID)
		{
			SpriteMyTeamHeadID.enabled = true;
		}
}
	public virtual void SelectTeamMe()
{
		if (PlayerInfo.canInviteGoPVE)
		{
			if (ps == null && PlayerStatus.MainCharacter)
			{
				ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			}
			StartCoroutine_Auto(SelectTeamPlayerAsID(string.Empty + ps.PlayerID));
		}
}
	/// <summary>
	/// The one-frame wait lets the menu appear after this frame's Update, whose Fire1 release
	/// handler hides TeamAllObj. A viewer who is not leader keeps only entry 3. The leader loses
	/// entry 3, and loses entries 0 and 1 as well when selecting themself.
	/// </summary>
	public virtual IEnumerator SelectTeamPlayerAsID(string id)
{
		yield return null;
		OnSelectTeamPlayerID = id;
		TeamAllObj.SetActiveRecursively(true);
		if (InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText != MyTeamHeadID)
		{
			TeamHeadObj[0].SetActiveRecursively(false);
			TeamHeadObj[1].SetActiveRecursively(false);
			TeamHeadObj[2].SetActiveRecursively(false);
		}
		else
		{
			if (OnSelectTeamPlayerID == MyTeamHeadID)
			{
				TeamHeadObj[0].SetActiveRecursively(false);
				TeamHeadObj[1].SetActiveRecursively(false);
			}
			TeamHeadObj[3].SetActiveRecursively(false);
		}
		yield break;
}
	/// <summary>
	/// TeamZhuanYi and TeamTiChu act on OnSelectTeamPlayerID, so SelectTeamPlayerAsID must run
	/// first; TeamTuiChu always removes the local player.
	/// </summary>
	public virtual void TeamZhuanYi()
{
		InRoom.GetInRoomInstantiate().TeamPlayerUp(OnSelectTeamPlayerID);
}
	public virtual void TeamTiChu()
{
		InRoom.GetInRoomInstantiate().TeamRemove(OnSelectTeamPlayerID);
}
	public virtual void TeamTuiChu()
{
		InRoom.GetInRoomInstantiate().TeamRemove(InventoryControl.yt.Rows[0]["PlayerID"].YuanColumnText);
}
	public virtual void TeamJieSan()
{
		InRoom.GetInRoomInstantiate().TeamDissolve();
}
	/// <summary>
	/// Fills the first inactive slot. When every slot is active, the player is not shown and
	/// isInTeam is left unchanged.
	/// </summary>
	public virtual void AddNewTeamPlayer(string name, int Pessn, int level, string playerID)
{
		for (int i = 0; i < UITeam.Length; i++)
		{
			if (!UITeam[i].active)
			{
				UITeam[i].SetActiveRecursively(true);
				{
					TeamItem componentInstance = (TeamItem)UITeam[i].GetComponent(typeof(TeamItem));
					componentInstance.AddNewTeamPlayer(name, Pessn, level, FindPlayerAsName(name), playerID);
				}
				isInTeam = true;
				break;
			}
		}
}
	/// <summary>
	/// Scans every PlayerStatus in the scene and returns the first with that exact name, or null
	/// when none matches.
	/// </summary>
	public virtual PlayerStatus FindPlayerAsName(string name)
{
		PlayerStatus[] availableObjs = (PlayerStatus[])PlayerStatus.FindObjectsOfType(typeof(PlayerStatus));
		return availableObjs.FirstOrDefault(delegate(PlayerStatus up)
		{
			return up.PlayerName == name;
		});
}
	public virtual void Update()
{
		UseOutOf();
		if (mapType == MapType.jingjichang && !InRoom.GetInRoomInstantiate().ServerConnected)
		{
			DisconnectZhanChang();
		}
		// While tmcl exists, the health label is rebuilt at most every 0.5 s.
		if ((bool)tmcl && !(Time.time <= ttime))
		{
			ttime = Time.time + 0.5f;
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages115");
			AllManage.AllMge.Keys.Add(tmcl.Health + "");
			AllManage.AllMge.SetLabelLanguageAsID(LabelTMHealth);
		}
		if (Input.GetButtonUp("Fire1"))
		{
			TeamAllObj.SetActiveRecursively(false);
			StartCoroutine_Auto(TaskGroundBack());
			invcl.CloseLiangKuang();
		}
		// ptime is truncated to an int, so at Time.time 3.7 it becomes 4 and the block runs again
		// just after 4, about 0.3 s later.
		if (!(Time.time <= ptime))
		{
			ptime = (int)(Time.time + 1);
			if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
			{
				ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			}
			if (ps != null)
			{
				// The glow sprite is toggled only when its state must change, on at 12 or more
				// points.
				if (ps.NonPoint >= 12)
				{
					if (!SpriteXunLianGuang.enabled)
					{
						SpriteXunLianGuang.enabled = true;
					}
				}
				else
				{
					if (SpriteXunLianGuang.enabled)
					{
						SpriteXunLianGuang.enabled = false;
					}
				}
			}
			// Until the door opens in an arena other than Map321, the door opens once server time
			// reaches BattlefieldOpenDoorTime; before that the remaining seconds are shown, except
			// in the juedou arena type.
			if (!DoorWasOpen && mapType == MapType.jingjichang && Application.loadedLevelName != "Map321")
			{
				if (InRoom.GetInRoomInstantiate().serverTime >= System.DateTime.Parse(BattlefieldOpenDoorTime))
				{
					OpenDoor();
				}
				else
				{
					DoorTime = parseInt((System.DateTime.Parse(BattlefieldOpenDoorTime) - InRoom.GetInRoomInstantiate().serverTime).TotalSeconds);
					if (ArenaControl.areType != ArenaType.juedou)
					{
						AllManage.tsStatic.Show1(DoorTime + AllManage.AllMge.Loc.Get("info852"));
					}
				}
			}
		}
		// The cooldown counts up to xuepingcdTimes and is clamped there; with 10 s and CDtime 2.5
		// the fill is 0.75.
		if (!(CDtime >= xuepingcdTimes))
		{
			CDtime += Time.deltaTime;
			SpriteYaoCD.fillAmount = (xuepingcdTimes - CDtime) / xuepingcdTimes;
			if (!(CDtime <= xuepingcdTimes))
			{
				CDtime = xuepingcdTimes;
			}
		}
		ShowXiePing();
		if (mapType == MapType.zhucheng)
		{
			ObjState.transform.localPosition = new Vector3(ObjState.transform.localPosition.x, 0, ObjState.transform.localPosition.z);
		}
		else
		{
			ObjState.transform.localPosition = new Vector3(ObjState.transform.localPosition.x, 3000, ObjState.transform.localPosition.z);
		}
		if (mapType == MapType.zhucheng)
		{
			ObjMagic.transform.localPosition = new Vector3(ObjMagic.transform.localPosition.x, 270, ObjMagic.transform.localPosition.z);
		}
		else
		{
			ObjMagic.transform.localPosition = new Vector3(ObjMagic.transform.localPosition.x, 3000, ObjMagic.transform.localPosition.z);
		}
}
	/// <summary>
	/// In the main city this opens the upgrade view instead of drinking. At full health it only
	/// shows a tip. Otherwise one bottle is used at VipYaoPingLevel clamped to 1..10, and ISbool
	/// clears after 3 s.
	/// </summary>
	public virtual IEnumerator UseYaoPing()
{
		if (mapType == MapType.zhucheng)
		{
			UpXuePing.showView();
		}
		else if (parseInt(AllManage.psStatic.Health) >= parseInt(AllManage.psStatic.Maxhealth))
		{
			AllManage.tsStatic.Show("info753");
		}
		else
		{
			UseYaoPingAsNum(1, Mathf.Clamp(invcl.VipYaoPingLevel, 1, 10));
			yield return new WaitForSeconds(3);
			ISbool = false;
		}
		yield break;
}
	/// <summary>
	/// Upgrades are allowed only below level 9, so realUpLevelYaoShui can reach at most 9.
	/// </summary>
	public virtual void UpLevelYaoShui()
{
		if (invcl.VipYaoPingLevel < 9)
		{
			if (ps == null && PlayerStatus.MainCharacter)
			{
				ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			}
			AllManage.AllMge.UseNewMoney(UseMoneyType.FUBEN_YAOSHUI, invcl.VipYaoPingLevel, 0, string.Empty, base.gameObject, "realUpLevelYaoShui");
		}
		else
		{
			AllManage.tsStatic.Show("tips082");
		}
}
	/// <summary>
	/// The new level and the server time are written back into row 0 of the inventory table.
	/// </summary>
	public virtual void realUpLevelYaoShui()
{
		invcl.VipYaoPingLevel = invcl.VipYaoPingLevel + 1;
		InventoryControl.yt.Rows[0]["SolutionLevel"].YuanColumnText = string.Empty + invcl.VipYaoPingLevel;
		InventoryControl.yt.Rows[0]["SolutionTime"].YuanColumnText = string.Empty + InRoom.GetInRoomInstantiate().serverTime;
		ShowYaoShuiIcon(invcl.VipYaoPingLevel);
}
	/// <summary>
	/// Runs every frame from Update, and only acts in the main city with no bottles left; the label
	/// is written only when its text differs.
	/// </summary>
	public virtual void ShowXiePing()
{
		if (mapType == MapType.zhucheng && invcl.VipYaoPing <= 0)
		{
			ShowYaoShuiIcon(invcl.VipYaoPingLevel);
			if (LabelXuePing.text != AllManage.AllMge.Loc.Get("info1035"))
			{
				LabelXuePing.text = AllManage.AllMge.Loc.Get("info1035");
			}
		}
}
	/// <summary>
	/// The name is built as "YaoShui0" plus the level, so level 3 gives "YaoShui03"; comparing
	/// first avoids reassigning it each frame.
	/// </summary>
	public virtual void ShowYaoShuiIcon(int lv)
{
		if (SpriteYaoShui.spriteName != "YaoShui0" + lv)
		{
			SpriteYaoShui.spriteName = "YaoShui0" + lv;
		}
}
	/// <summary>
	/// Blocked while the cooldown runs or the player is dead. With bottles, it subtracts i, stores
	/// the count in row 0, heals via UseXuePing, swaps the icon at zero and restarts the cooldown.
	/// Without bottles, it either confirms a paid refill or, when the ConsumerTip preference is not
	/// 1, pays directly.
	/// </summary>
	public virtual void UseYaoPingAsNum(int i, int level)
{
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		if (CDtime < xuepingcdTimes || ps.dead || parseInt(ps.Health) <= 0)
		{
			AllManage.tsStatic.Show("tips083");
		}
		else if (invcl.VipYaoPing > 0)
		{
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.DRINKPOITON, string.Empty);
			invcl.VipYaoPing = invcl.VipYaoPing - i;
			InventoryControl.yt.Rows[0]["SolutionNum"].YuanColumnText = string.Empty + invcl.VipYaoPing;
			LabelXuePing.text = invcl.VipYaoPing.ToString() + "/" + AllManage.InvclStatic.maxXuePingNum;
			if (PlayerStatus.MainCharacter != null)
			{
				dungcl.OneXuePing();
				PlayerStatus.MainCharacter.SendMessage("UseXuePing", level, SendMessageOptions.DontRequireReceiver);
			}
			if (invcl.VipYaoPing <= 0)
			{
				SpriteXuePing.spriteName = "UIP_Bloodstone";
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages114");
				AllManage.AllMge.SetLabelLanguageAsID(LabelXuePing);
			}
			CDtime = 0;
		}
		else
		{
			int consumeorder = 0;
			if (PlayerPrefs.GetInt("ConsumerTip", 1) == 1)
			{
				// Substring(0, 1) takes only the first character of Level, so level "35" parses as
				// 3.
				if (parseInt(ps.Level.Substring(0, 1)) < 10)
				{
					consumeorder = 2;
				}
				else
				{
					consumeorder = parseInt(ps.Level.Substring(0, 1)) * 2;
				}
				if (!ISbool)
				{
					// The shown price is clamp(useBloodXue, 1, 10) times FubenCostStone, so both 0
					// and 1 earlier refills show one unit. ISbool keeps the dialog from opening
					// again until a 3 s reset.
					AllManage.qrStatic.ShowBuyQueRen1(base.gameObject, "FullYaoShui", "FullYaoShuiNo", AllManage.AllMge.Loc.Get("info298") + string.Empty + (Mathf.Clamp(useBloodXue, 1, 10) * BtnGameManager.dicClientParms["FubenCostStone"]) + AllManage.AllMge.Loc.Get("info308") + string.Empty);
					ISbool = true;
				}
			}
			else
			{
				CDtime = 0;
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.DRINKPOITON, string.Empty);
				StartCoroutine_Auto(FullYaoShui());
			}
		}
}
	/// <summary>
	/// Shows the same refill dialog with the price taken from objs[2].
	/// </summary>
	public virtual void FullYaoShuiTips(object[] objs)
{
		AllManage.qrStatic.ShowBuyQueRen1(base.gameObject, "FullYaoShui", "FullYaoShuiNo", AllManage.AllMge.Loc.Get("info298") + string.Empty + objs[2] + AllManage.AllMge.Loc.Get("info308") + string.Empty);
}
	/// <summary>
	/// Refreshes the label and fully heals without touching the bottle count or the cooldown.
	/// </summary>
	public virtual void UseYaoPingAsNum1(int i, int level)
{
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		LabelXuePing.text = invcl.VipYaoPing.ToString() + "/" + AllManage.InvclStatic.maxXuePingNum;
		if (PlayerStatus.MainCharacter != null)
		{
			PlayerStatus.MainCharacter.SendMessage("HealthFull", SendMessageOptions.DontRequireReceiver);
		}
		if (invcl.VipYaoPing <= 0)
		{
			SpriteXuePing.spriteName = "UIP_Bloodstone";
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages114");
			AllManage.AllMge.SetLabelLanguageAsID(LabelXuePing);
		}
}
	/// <summary>
	/// Runs when the refill is declined, and lets the dialog open again after 3 s.
	/// </summary>
	public virtual IEnumerator FullYaoShuiNo()
{
		yield return new WaitForSeconds(3);
		ISbool = false;
		yield break;
}
	/// <summary>
	/// Requests payment with useBloodXue as the amount parameter and names realFullYaoShui as the
	/// callback; ISbool clears 3 s later whatever the payment result.
	/// </summary>
	public virtual IEnumerator FullYaoShui()
{
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		int useInt = 0;
		if (parseInt(ps.Level.Substring(0, 1)) < 10)
		{
			useInt = 2;
		}
		else
		{
			useInt = parseInt(ps.Level.Substring(0, 1)) * 2;
		}
		AllManage.AllMge.UseNewMoney(UseMoneyType.YAOSHUI, useBloodXue, 0, string.Empty, base.gameObject, "realFullYaoShui");
		yield return new WaitForSeconds(3);
		ISbool = false;
		yield break;
}
	/// <summary>
	/// Each refill raises useBloodXue, which raises the next shown price until the clamp at 10.
	/// </summary>
	public virtual void realFullYaoShui()
{
		if (PlayerStatus.MainCharacter != null)
		{
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.DRINKPOITON, string.Empty);
			dungcl.OneXuePing();
			CDtime = 0;
			PlayerStatus.MainCharacter.SendMessage("HealthFull", SendMessageOptions.DontRequireReceiver);
			useBloodXue++;
		}
}
	/// <summary>
	/// For level 20 at bottle level 3, costGold = 20 * 3 * 5 + 300 = 600. The icon refresh here
	/// runs before any payment callback.
	/// </summary>
	public virtual void PlusXuePing()
{
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		costGold = parseInt(ps.Level) * AllManage.InvclStatic.VipYaoPingLevel * 5 + 300;
		AllManage.AllMge.UseNewMoney(UseMoneyType.UPGRADE_HPBOTTLE, parseInt(ps.Level), AllManage.InvclStatic.VipYaoPingLevel, string.Empty, base.gameObject, "realPlusXuePing");
		ShowYaoShuiIcon(invcl.VipYaoPingLevel);
}
	public virtual void realPlusXuePing()
{
		PluseYaoPing(1);
		ShowYaoShuiIcon(invcl.VipYaoPingLevel);
}
	/// <summary>
	/// The count is capped at maxXuePingNum, so at a cap of 5 adding one to 5 leaves 5.
	/// </summary>
	public virtual void PluseYaoPing(int num)
{
		invcl.VipYaoPing = invcl.VipYaoPing + num;
		if (invcl.VipYaoPing > AllManage.InvclStatic.maxXuePingNum)
		{
			invcl.VipYaoPing = AllManage.InvclStatic.maxXuePingNum;
		}
		InventoryControl.yt.Rows[0]["SolutionNum"].YuanColumnText = string.Empty + invcl.VipYaoPing;
		LabelXuePing.text = invcl.VipYaoPing.ToString() + "/" + AllManage.InvclStatic.maxXuePingNum;
		ShowYaoShuiIcon(invcl.VipYaoPingLevel);
}
	/// <summary>
	/// Replaces staticRoomSP with the room's custom properties, and leaves it untouched when there
	/// is no room or no properties.
	/// </summary>
	public virtual void CopySP()
{
		if (PhotonNetwork.room != null && PhotonNetwork.room.customProperties != null && PhotonNetwork.room.customProperties.Count > 0)
		{
			DungeonControl.staticRoomSP.Clear();
			foreach (System.Collections.Generic.KeyValuePair<object, object> item in PhotonNetwork.room.customProperties)
			{
				DungeonControl.staticRoomSP.Add(item.Key, item.Value);
			}
		}
}
	/// <summary>
	/// After three frames the task panel tweens play backwards unless isTaskGroundBack was set; the
	/// flag is cleared either way, so it skips only one call.
	/// </summary>
	public virtual IEnumerator TaskGroundBack()
{
		yield return null;
		yield return null;
		yield return null;
		if (!isTaskGroundBack)
		{
			((UITweener)TweenTaskGround1).Play(false);
			((UITweener)TweenTaskGround2).Play(false);
		}
		isTaskGroundBack = false;
		yield break;
}
	public virtual void UIDisconnect()
{
		AllManage.qrStatic.ShowQueRen(base.gameObject, "ReturnMainSecence", "messages004");
}
	public virtual void DisconnectGround()
{
		AllManage.qrStatic.ShowQueRen(base.gameObject, "ReturnMainSecence", "messages005");
}
	public virtual void Disconnectleave()
{
		AllManage.qrStatic.ShowQueRen(base.gameObject, "ReturnMainSecence", "messages006");
}
	/// <summary>
	/// Unlike the three before it, this dialog confirms to ReturnMainTown rather than
	/// ReturnMainSecence.
	/// </summary>
	public virtual void DisconnectZhanChang()
{
		AllManage.qrStatic.ShowQueRen(base.gameObject, "ReturnMainTown", "messages006");
}
	/// <summary>
	/// The target is DungeonControl.ReLevel, or "Login-1" when that is empty. Team and PVP state is
	/// cleared before the one-frame wait, then the message queue stops, the room is left and
	/// "Loading 1" is loaded.
	/// </summary>
	public virtual IEnumerator ReturnMainTown()
{
		if (DungeonControl.ReLevel != string.Empty)
		{
			Loading.Level = DungeonControl.ReLevel;
		}
		else
		{
			Loading.Level = "Login-1";
		}
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		InRoom.GetInRoomInstantiate().PVP1InviteRemove();
		InRoom.GetInRoomInstantiate().PVPTeamDissolve();
		AllManage.UICLStatic.RemoveAllTeam();
		if (mapType == MapType.jingjichang)
		{
			InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
			InRoom.GetInRoomInstantiate().ActivityPVPRemove();
		}
		alljoy.DontJump = true;
		yield return null;
		InRoom.isMessageQueueRunning = false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		yield break;
}
	/// <summary>
	/// Below level 5 only a tip is shown. The first call instantiates the main UI under
	/// TransMainUI, waits until LiaoTian is assigned and then two more frames before enabling the
	/// chat widgets.
	/// </summary>
	public virtual IEnumerator ShowLiaoTian()
{
		if (parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) < 5)
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info846"));
		}
		else
		{
			if (!objMainUI)
			{
				MainUIOn = true;
				GameObject preMainUIl = (GameObject)Resources.Load("Anchor - MainUI", typeof(GameObject));
				objMainUI = (GameObject)Instantiate(preMainUIl);
				objMainUI.transform.parent = TransMainUI;
				objMainUI.transform.localPosition = Vector3.zero;
				// The loop polls every frame and continues until LiaoTian is set.
				while (LiaoTian == null)
				{
					yield return null;
				}
				yield return null;
				yield return null;
			}
			objMainUI.active = true;
			yuanInputCtrl.transform.localPosition = new Vector3(yuanInputCtrl.transform.localPosition.x, 268, yuanInputCtrl.transform.localPosition.z);
			((Behaviour)LiaoTian).enabled = true;
			((Component)LiaoTian).gameObject.active = true;
			GroundLiaoTian.SetActiveRecursively(true);
			yuanInputCtrl.SetActiveRecursively(true);
			ScroBvCtrl.SetActiveRecursively(true);
		}
}
	/// <summary>
	/// Does nothing when GroundLiaoTian is missing; objMainUI stays active and only the chat
	/// widgets are hidden before show0 runs.
	/// </summary>
	public virtual void CloseLiaoTian()
{
		if ((bool)GroundLiaoTian)
		{
			GroundLiaoTian.SetActiveRecursively(false);
			((Behaviour)LiaoTian).enabled = false;
			yuanInputCtrl.SetActiveRecursively(false);
			ScroBvCtrl.SetActiveRecursively(false);
			show0();
		}
}
	public virtual IEnumerator OpenLiaoTianOne(object mObj)
{
		// This waits for ShowLiaoTian, and a player below level 5 receives only its tip. The chat
		// widgets are then activated here only for players at level 5 or above.
		yield return StartCoroutine(ShowLiaoTian());
		if (parseInt(InventoryControl.yt.Rows[0]["PlayerLevel"].YuanColumnText) < 5)
		{
			yield break;
		}
		yuanInputCtrl.transform.localPosition = new Vector3(yuanInputCtrl.transform.localPosition.x, 268, yuanInputCtrl.transform.localPosition.z);
		yuanInputCtrl.SetActiveRecursively(true);
		((Behaviour)LiaoTian).enabled = true;
		GroundLiaoTian.SetActiveRecursively(true);
		// mObj goes to RunShowOne only after the chat widgets are visible.
		PanelStatic.StaticBtnGameManager.RunShowOne(mObj);
		yield break;
}
	public virtual void CloseWenHao()
{
}
}
