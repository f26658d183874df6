/*
 * Runs the main UI's tab navigation, the player-info sub-tabs, the team list and the invite flows
 * that spawn another player's copy as a dungeon helper or a PvP opponent. An invite stores the
 * incoming YuanTable in ytFuben or ytPVP and opens a confirmation dialog that names a method of
 * this object as a string. That method (YesFuben, YesPVP, or realYesChongPVP through UseNewMoney)
 * later reads the stored table, so the table must be set before the dialog is answered. YesPVP
 * saves InventoryControl.yt, sets arena globals and leaves the Photon room before loading;
 * YesStartPVP waits for MainCharacter and places the opponent at the object tagged "end". Every
 * MoveDaoHang method goes through TweenControl, which shows one index across TweenDaoHang,
 * TransformButtonPart, ButtonDaoHang and ParentYuan and hides all the others, so those arrays must
 * line up by index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using yuan;
using yuan.YuanPhoton;
using yuan.YuanMemoryDB;
using UnityScript.Lang;
using Boo.Lang.Runtime;

public partial class UIControl : Song
{
	/// <summary>
	/// Sends behavior code 31 to the server, with parseInt on the literal and then its string form
	/// "31". It then sets isOpenCooking to "1" in the local inventory table and starts cookReslist.
	/// </summary>
	public virtual void realyesCook()
	{
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.UpdateYuanTableForServerTime, UnityBuiltins.parseInt(31).ToString());
		InventoryControl.yt.Rows[0]["isOpenCooking"].YuanColumnText = "1";
		StartCoroutine_Auto(cookReslist());
	}

	public virtual void RemoveAllTeam()
	{
		// Fills ps from the main character only when ps is unset. ps must resolve here, because
		// LegionRemove below reads ps.PlayerID.
		if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Sends the removal requests one after another. Only the last one, LegionRemove, takes an
		// argument: the player's ID.
		InRoom.GetInRoomInstantiate().ActivityPVPRemove();
		InRoom.GetInRoomInstantiate().LegionOneRemove();
		InRoom.GetInRoomInstantiate().PVP1InviteRemove();
		InRoom.GetInRoomInstantiate().PVPTeamDissolve();
		InRoom.GetInRoomInstantiate().LegionRemove(ps.PlayerID.ToString());
	}

	public virtual void CopyRoomSPTable()
	{
	}

	public virtual void YaoQingFuben(YuanTable useyt)
	{
		// Three outcomes. Invites are refused with tips086 on jingjichang and yewai maps. A helper
		// already spawned (isYtFuben) gives tips087. Otherwise the table is stored and the player
		// is asked to confirm.
		if (mapType == MapType.jingjichang || mapType == MapType.yewai)
		{
			AllManage.tsStatic.Show("tips086");
		}
		else if (!isYtFuben)
		{
			ytFuben = useyt;
			// The dialog calls YesFuben on this GameObject by name, so renaming that method breaks
			// confirmation.
			AllManage.qrStatic.ShowQueRen(((Component)this).gameObject, "YesFuben", string.Empty, "messages010");
		}
		else
		{
			AllManage.tsStatic.Show("tips087");
		}
	}

	public virtual void YesFuben()
	{
		if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Needs Power to parse to at least 10 and isBlood(50) to be true. Otherwise it returns
		// with no message, so the dialog closes and nothing spawns.
		if (UnityBuiltins.parseInt(ps.Power) < 10 || !ps.isBlood(50))
		{
			return;
		}
		AllManage.AllMge.UseNewMoney(UseMoneyType.Null, 0, 0, string.Empty, ((Component)this).gameObject, string.Empty);
		InRoom.GetInRoomInstantiate().Coststrength(CostPowerType.Raids, 0, 0, string.Empty);
		GameObject helper = null;
		// Spawns the invited player at the main character's position, using ProID and PlayerName
		// from the first row of ytFuben and myTeamInfo as the team value.
		helper = AllResources.ar.CreatePlayerFuBen(UnityBuiltins.parseInt(ytFuben.Rows[0]["ProID"].YuanColumnText), myTeamInfo, ytFuben.Rows[0]["PlayerName"].YuanColumnText, PlayerStatus.MainCharacter.position);
		helper.SendMessage("SetMaster", (object)PlayerStatus.MainCharacter, SendMessageOptions.DontRequireReceiver);
		helper.SendMessage("SetPlayerInfoAsYt", (object)ytFuben, SendMessageOptions.DontRequireReceiver);
		// Set only after spawning, so later invites get tips087 from YaoQingFuben instead of a
		// second dialog.
		isYtFuben = true;
	}

	public virtual void YaoQingPVP(YuanTable useyt)
	{
		ytPVP = useyt;
		// pvp1PlayerID holds opponents already fought; YesPVP appends "ID;" to it. Any character
		// of FStr splits it. The trailing separator gives an empty last entry, which can only
		// match an empty PlayerID.
		useFstrs = InventoryControl.yt.Rows[0]["pvp1PlayerID"].YuanColumnText.Split(FStr.ToCharArray());
		for (int i = 0; i < Extensions.get_length(useFstrs); i++)
		{
			if (useFstrs[i] == ytPVP.Rows[0]["PlayerID"].YuanColumnText)
			{
				AllManage.tsStatic.Show("tips088");
				return;
			}
		}
		// Checks run in order: already fought (tips088), level under 10 (tips090), pvp1BeNum of 10
		// or more (tips089). Only a target that passes all three reaches the confirmation.
		if (UnityBuiltins.parseInt(ytPVP.Rows[0]["PlayerLevel"].YuanColumnText) < 10)
		{
			AllManage.tsStatic.Show("tips090");
		}
		else if (UnityBuiltins.parseInt(ytPVP.Rows[0]["pvp1BeNum"].YuanColumnText) >= 10)
		{
			AllManage.tsStatic.Show("tips089");
		}
		else
		{
			if ((UnityEngine.Object)ps == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter)
			{
				ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
			}
			// Example: pvpNum 7 shows the info283 text followed by 3, the fights left. At 10 or
			// more the reset path below is taken.
			if (ps.pvpNum < 10)
			{
				AllManage.qrStatic.ShowQueRen1(((Component)this).gameObject, "YesPVP", string.Empty, RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info283"), (object)(10 - ps.pvpNum)));
			}
			else if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
			{
				AllManage.qrStatic.ShowQueRen1(((Component)this).gameObject, "YesChongPVP", string.Empty, RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("messages160"), (object)BtnGameManager.dicClientParms["YesResetPVP"]), AllManage.AllMge.Loc.Get("messages161")));
			}
			else
			{
				YesChongPVP();
			}
		}
	}

	/// <summary>
	/// Skips every check in YaoQingPVP. Clearing GuildID makes YesPVP take the GuildLevel -1 branch
	/// with no guild fetch. ps is read directly, so it must already be set.
	/// </summary>
	public virtual void YaoQingPVPRobotytShaDow(YuanTable useyt)
	{
		ytPVP = useyt;
		ytPVP.Rows[0]["GuildID"].YuanColumnText = string.Empty;
		AllManage.qrStatic.ShowQueRen1(((Component)this).gameObject, "YesPVP", string.Empty, RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get("info283"), (object)(10 - ps.pvpNum)));
	}

	public virtual void YesChongPVP()
	{
		// UseNewMoney gets the target GameObject and the name "realYesChongPVP". That method runs
		// only if the money manager calls it by that name.
		AllManage.AllMge.UseNewMoney(UseMoneyType.NeedPVPtimes, 0, 0, string.Empty, ((Component)this).gameObject, "realYesChongPVP");
	}

	public virtual IEnumerator realYesChongPVP()
	{
		// A PvPYingmoTimes of "0" blocks the reset with messages162. Any other value sends
		// behavior 23 and zeroes both ps.pvpNum and the stored pvp1Num before the success tip.
		if (InventoryControl.yt.Rows[0]["PvPYingmoTimes"].YuanColumnText != "0")
		{
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.UpdateYuanTableForServerTime, UnityBuiltins.parseInt(23).ToString());
			ps.pvpNum = 0;
			InventoryControl.yt.Rows[0]["pvp1Num"].YuanColumnText = "0";
			yield return new WaitForSeconds(1f);
			AllManage.tsStatic.Show("tips091");
		}
		else
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages162"));
		}
	}

	public virtual IEnumerator YesPVP()
	{
		GuildTableRequest guildIdHolder;
		// The opponent is recorded before anything can fail. From then on, YaoQingPVP rejects the
		// same player with tips088 even if the match never loads.
		InventoryControl.yt.Rows[0]["pvp1PlayerID"].YuanColumnText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(InventoryControl.yt.Rows[0]["pvp1PlayerID"].YuanColumnText, ytPVP.Rows[0]["PlayerID"].YuanColumnText), ";");
		guildIdHolder = new GuildTableRequest();
		guildIdHolder.tableId = ytPVP.Rows[0]["GuildID"].YuanColumnText;
		if (guildIdHolder.tableId != string.Empty)
		{
			// The loading callback gets the holder and this controller. The loop below then polls
			// ytGuild.IsUpdate once per frame before reading GuildLevel from its first row.
			PanelStatic.StaticBtnGameManager.RunOpenLoading(new GuildTableCallback(guildIdHolder, this).Invoke);
			while (ytGuild.IsUpdate)
			{
				yield return null;
			}
			AllManage.tsStatic.RefreshBaffleOff();
			GuildLevel = UnityBuiltins.parseInt(ytGuild.Rows[0]["GuildLevel"].YuanColumnText);
		}
		else
		{
			// -1 stands for an opponent without a GuildID.
			GuildLevel = -1;
		}
		// Example: pvpNum 3 writes "4"; ps.pvpNum itself is left unchanged here.
		InventoryControl.yt.Rows[0]["pvp1Num"].YuanColumnText = (ps.pvpNum + 1).ToString();
		// Waits for any pending write before pushing the table and again afterwards, so the room
		// is left only once IsUpdate has cleared.
		while (InventoryControl.yt.IsUpdate)
		{
			yield return null;
		}
		InRoom.GetInRoomInstantiate().UpdateYuanTable("DarkSword2", InventoryControl.yt, SystemInfo.deviceUniqueIdentifier);
		while (InventoryControl.yt.IsUpdate)
		{
			yield return null;
		}
		// myTeamInfo "0" is the team value YesStartPVP passes when it spawns the opponent.
		myTeam = "0";
		otherTeam = "5";
		myTeamInfo = "0";
		ArenaControl.Battlefieldtype = string.Empty;
		Loading.Level = "Map321";
		ArenaControl.areType = ArenaType.juedou;
		PVP321 = true;
		// A return level is recorded only when leaving from a zhucheng map.
		if (mapType == MapType.zhucheng)
		{
			DungeonControl.ReLevel = Application.loadedLevelName;
		}
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		alljoy.DontJump = true;
		// One frame passes after DontJump is set. Then the Photon message queue is paused, the
		// room is left, and "Loading 1" is loaded with Loading.Level set to "Map321" above.
		yield return null;
		InRoom.isMessageQueueRunning = false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public virtual IEnumerator YesStartPVP()
	{
		GameObject obj = null;
		// Polls each frame until the main character exists. The scene must also contain an object
		// tagged "end", or endposition is null.
		while (PlayerStatus.MainCharacter == null)
		{
			yield return null;
		}
		GameObject endposition = GameObject.FindWithTag("end");
		obj = AllResources.ar.CreatePlayerFuBen(UnityBuiltins.parseInt(ytPVP.Rows[0]["ProID"].YuanColumnText), myTeamInfo, ytPVP.Rows[0]["PlayerName"].YuanColumnText, endposition.transform.position);
		obj.SendMessage("SetPlayerInfoAsYt", (object)ytPVP, SendMessageOptions.DontRequireReceiver);
		// Tagging the spawn "Enemy" makes it the opponent. PVP321 is cleared only once the spawn
		// is done.
		obj.tag = "Enemy";
		PVP321 = false;
	}

	public virtual void OpenOfflinePlayer()
	{
		StartCoroutine_Auto(yingmoOverMoveOn());
	}

	/// <summary>
	/// Sets DontJump before loading, then clears isLoadGUI right after starting the load coroutine,
	/// without waiting for it.
	/// </summary>
	public virtual void SongLoadLevel(int level)
	{
		alljoy.DontJump = true;
		StartCoroutine_Auto(AllResources.ar.myLoadLevel(level));
		AllResources.isLoadGUI = false;
	}

	/// <summary>
	/// Waits up to 60 one-second steps, stopping early once startButtonTime changes. It calls
	/// showPlayerlook only if no newer call came. Example: started with rtime 3, a new call at 10 s
	/// makes the counter 4, so this run exits and does nothing.
	/// </summary>
	public virtual IEnumerator StartlookShowZhuButtonsNoWait(int rtime)
	{
		int time = 0;
		while (startButtonTime == rtime && time < 60)
		{
			time++;
			yield return new WaitForSeconds(1f);
		}
		yield return null;
		if (startButtonTime == rtime)
		{
			AllManage.rpcalStatic.showPlayerlook("0", string.Empty);
		}
	}

	public virtual void UpDateLevelShowZhuButtonsNoWait()
	{
		// The increment cancels any earlier StartlookShowZhuButtonsNoWait still waiting, because
		// its rtime no longer matches.
		startButtonTime++;
		StartCoroutine_Auto(StartlookShowZhuButtonsNoWait(startButtonTime));
	}

	public virtual void ShowAllTeamPlayer()
	{
		// The team list is rebuilt only on jingjichang and fuben maps.
		if (mapType == MapType.jingjichang || mapType == MapType.fuben)
		{
			StartCoroutine_Auto(SetTeamList(string.Empty));
		}
	}

	public virtual IEnumerator SetTeamList(string equStr)
	{
		// equStr is not used; all the work is in the TeamListGenerator enumerator built over this
		// controller.
		return new TeamListGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Grows the array by one and copies the old entries, so each add costs a full copy. Example:
	/// length 2 becomes 3, with indexes 0 and 1 copied and tm at 2. tmItemArray must not be null.
	/// </summary>
	public virtual void addtmItem(TeamItem tm)
	{
		TeamItem[] array = null;
		array = tmItemArray;
		tmItemArray = (TeamItem[])new UnityScript.Lang.Array(Extensions.get_length(tmItemArray) + 1).ToBuiltin(typeof(TeamItem));
		for (int i = 0; i < Extensions.get_length(tmItemArray) - 1; i++)
		{
			tmItemArray[i] = array[i];
		}
		tmItemArray[Extensions.get_length(tmItemArray) - 1] = tm;
	}

	public virtual void tmClear()
	{
		for (int i = 0; i < Extensions.get_length(tmItemArray); i++)
		{
			// Unity's bool conversion skips null and already destroyed items, so the loop doesn't
			// fail on stale entries.
			if ((bool)(UnityEngine.Object)tmItemArray[i])
			{
				UnityEngine.Object.Destroy(((Component)tmItemArray[i]).gameObject);
			}
		}
		// Replaced with an empty array rather than null, so addtmItem and the loops here keep
		// working.
		tmItemArray = (TeamItem[])new UnityScript.Lang.Array(0).ToBuiltin(typeof(TeamItem));
	}

	public virtual void SelectPlayerSendMessage(string from, string str)
	{
		for (int i = 0; i < Extensions.get_length(tmItemArray); i++)
		{
			// Matches on the displayed name. Every item whose label equals the sender shows the
			// message, not only the first.
			if (tmItemArray[i].LabelName.text == from)
			{
				StartCoroutine_Auto(tmItemArray[i].SetShowMessage(from, str));
			}
		}
	}

	public virtual IEnumerator TeamMessageUp(string str)
	{
		// Restores scale 1 first, since a finished earlier message leaves the panel at scale 0.
		TransTeamMessageUp.localScale = new Vector3(1f, 1f, 1f);
		int myTimes = 0;
		LabelTeamUp.text = str;
		teamTimesUp++;
		myTimes = teamTimesUp;
		// Turning the label and sprite off and on in one frame reruns their disable and enable
		// handling, so the new text is shown afresh.
		LabelTeamUp.enabled = false;
		SpriteTeamUp.enabled = false;
		LabelTeamUp.enabled = true;
		SpriteTeamUp.enabled = true;
		yield return new WaitForSeconds(2f);
		// Only the newest message hides the panel. Example: two messages 1 s apart set teamTimesUp
		// to 1 then 2. The first coroutine wakes, sees 1 ≠ 2, and leaves the second one visible.
		if (myTimes == teamTimesUp)
		{
			LabelTeamUp.enabled = false;
			SpriteTeamUp.enabled = false;
			LabelTeamUp.enabled = true;
			SpriteTeamUp.enabled = true;
			TransTeamMessageUp.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	public virtual IEnumerator TeamMessageDown(string str)
	{
		TransTeamMessageDown.localScale = new Vector3(1f, 1f, 1f);
		int myTimes = 0;
		LabelTeamDown.text = str;
		teamTimesDown++;
		myTimes = teamTimesDown;
		LabelTeamDown.enabled = false;
		SpriteTeamDown.enabled = false;
		LabelTeamDown.enabled = true;
		SpriteTeamDown.enabled = true;
		yield return new WaitForSeconds(2f);
		// Unlike TeamMessageUp, this ends with the label and sprite disabled as well as scaled to
		// 0. The next call's re-enable at the top shows them again.
		if (myTimes == teamTimesDown)
		{
			LabelTeamDown.enabled = true;
			SpriteTeamDown.enabled = true;
			LabelTeamDown.enabled = false;
			SpriteTeamDown.enabled = false;
			TransTeamMessageDown.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	public virtual void CategoryTipsAsID(string id)
	{
		// The first call only sets the flag and shows nothing; tips appear from the second call
		// on.
		if (!contShowCategoryTips)
		{
			contShowCategoryTips = true;
			return;
		}
		// IDs shorter than 4 characters show nothing.
		if (id.Length >= 4)
		{
			// IDs starting with "88" are looked up by their first four characters in GameItem
			// rows. Example: "881234" searches ItemID "8812", and every matching row shows a tip
			// ending in info652.
			if (id.Substring(0, 2) == "88")
			{
				foreach (YuanRow item in (IEnumerable)InventoryControl.GameItem.Rows)
				{
					if (item["ItemID"].YuanColumnText == id.Substring(0, 4))
					{
						EquipEnhance.instance.ShowMyItem(string.Empty, $"{AllManage.AllMge.Loc.Get("tips079")} {item["Name"].YuanColumnText} {AllManage.AllMge.Loc.Get("info650")} {AllManage.AllMge.Loc.Get("info652")}");
					}
				}
				return;
			}
			tipsInv = AllResources.InvmakerStatic.GetItemInfo(id, tipsInv);
			// All other IDs go through GetItemInfo. The last text is picked by slot type: Soul
			// gives info654, Ride gives info653, anything else info651.
			if (tipsInv.slotType == SlotType.Soul)
			{
				EquipEnhance.instance.ShowMyItem(string.Empty, $"{AllManage.AllMge.Loc.Get("tips079")} {tipsInv.itemName} {AllManage.AllMge.Loc.Get("info650")} {AllManage.AllMge.Loc.Get("info654")}");
			}
			else if (tipsInv.slotType == SlotType.Ride)
			{
				EquipEnhance.instance.ShowMyItem(string.Empty, $"{AllManage.AllMge.Loc.Get("tips079")} {tipsInv.itemName} {AllManage.AllMge.Loc.Get("info650")} {AllManage.AllMge.Loc.Get("info653")}");
			}
			else
			{
				EquipEnhance.instance.ShowMyItem(string.Empty, $"{AllManage.AllMge.Loc.Get("tips079")} {tipsInv.itemName} {AllManage.AllMge.Loc.Get("info650")} {AllManage.AllMge.Loc.Get("info651")}");
			}
		}
	}

	public virtual void MoveDaoHang1()
	{
		bagAllParent.active = true;
		// localPosition returns a copy, so each change is made on a local and assigned back.
		Vector3 bagPosition = TransBag.localPosition;
		bagPosition.x = 0;
		TransBag.localPosition = bagPosition;
		Vector3 jinengPosition = ButtonJineng.localPosition;
		// Large y values are how this class parks elements out of place. TweenControl and
		// PlayerInfoSelectOne use 3000 for hidden and 0 or 10 for shown.
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[0]);
		// Switches the inventory to its shop mode before the warehouse is activated and the
		// equipment view coroutine starts.
		invcl.isShangdian = true;
		invcl.QieHuanShangdian();
		if ((bool)(UnityEngine.Object)AllManage.invCangKuStatic)
		{
			((Component)AllManage.invCangKuStatic).gameObject.SetActiveRecursively(true);
		}
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
		StartCoroutine_Auto(AllManage.InvclStatic.QieHuanEquepZhuangBei());
	}

	public virtual void MoveDaoHang2()
	{
		// This tab opens only at level 40 and above; lower levels get meg0212.
		if (UnityBuiltins.parseInt(AllManage.psStatic.Level) < 40)
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("meg0212"));
			return;
		}
		TweenControl(TweenDaoHang[1]);
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
	}

	/// <summary>
	/// MoveDaoHang3 to MoveDaoHang6 differ only in the TweenDaoHang index they pass, 2 to 5.
	/// </summary>
	public virtual void MoveDaoHang3()
	{
		Vector3 jinengPosition = ButtonJineng.localPosition;
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[2]);
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
	}

	public virtual void MoveDaoHang4()
	{
		Vector3 jinengPosition = ButtonJineng.localPosition;
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[3]);
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
	}

	public virtual void MoveDaoHang5()
	{
		Vector3 jinengPosition = ButtonJineng.localPosition;
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[4]);
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
	}

	public virtual void MoveDaoHang6()
	{
		Vector3 jinengPosition = ButtonJineng.localPosition;
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[5]);
		Vector3 infoPosition = TransPlayerInfo[1].localPosition;
		infoPosition.y = 3000;
		TransPlayerInfo[1].localPosition = infoPosition;
	}

	public virtual void MoveDaoHang7()
	{
		// Silently ignored on Map200 or while mTime is still in the future. Otherwise it sends
		// behavior code 1 before opening tab 6.
		if (!(Application.loadedLevelName == "Map200") && !(mTime > Time.time))
		{
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.UpdateYuanTableForServerTime, UnityBuiltins.parseInt(1).ToString());
			Vector3 jinengPosition = ButtonJineng.localPosition;
			jinengPosition.y = 1000;
			ButtonJineng.localPosition = jinengPosition;
			jinengPosition = ButtonJineng.localPosition;
			jinengPosition.z = 600;
			ButtonJineng.localPosition = jinengPosition;
			TweenControl(TweenDaoHang[6]);
			Vector3 infoPosition = TransPlayerInfo[1].localPosition;
			infoPosition.y = 3000;
			TransPlayerInfo[1].localPosition = infoPosition;
		}
	}

	/// <summary>
	/// Leaves TransPlayerInfo where it is, because PlayerSelectInfo selects info tab 0 itself. The
	/// warehouse, if present, is parked at y 1000.
	/// </summary>
	public virtual void MoveDaoHang8()
	{
		Vector3 jinengPosition = ButtonJineng.localPosition;
		jinengPosition.y = 1000;
		ButtonJineng.localPosition = jinengPosition;
		jinengPosition = ButtonJineng.localPosition;
		jinengPosition.z = 600;
		ButtonJineng.localPosition = jinengPosition;
		TweenControl(TweenDaoHang[7]);
		StartCoroutine_Auto(PlayerSelectInfo());
		if ((bool)(UnityEngine.Object)AllManage.invCangKuStatic)
		{
			Vector3 cangkuPosition = AllManage.invCangKuStatic.transCangku.localPosition;
			cangkuPosition.y = 1000;
			AllManage.invCangKuStatic.transCangku.localPosition = cangkuPosition;
		}
	}

	public virtual void MoveDaoHang9()
	{
		// The server switch string "0" blocks tab 8 with info645.
		if (InRoom.GetInRoomInstantiate().GetServerSwitchString(BenefitsType.ActiveArenaInYewai) == "0")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
		}
		else
		{
			TweenControl(TweenDaoHang[8]);
		}
	}

	/// <summary>
	/// Hides TeamObj and returns the bag first. It then selects tp's index and hides every other
	/// tab. A tp not found in TweenDaoHang hides all of them.
	/// </summary>
	public virtual void TweenControl(TweenPosition tp)
	{
		TeamObj.SetActiveRecursively(false);
		invcl.BagGuiWei();
		// TransformButtonPart, ButtonDaoHang, ParentYuan, PreYuan and PreYuanStr must be at least
		// as long as TweenDaoHang.
		for (int i = 0; i < Extensions.get_length(TweenDaoHang); i++)
		{
			if ((UnityEngine.Object)TweenDaoHang[i] == (UnityEngine.Object)tp)
			{
				Vector3 partPosition = TransformButtonPart[i].localPosition;
				partPosition.y = 10;
				TransformButtonPart[i].localPosition = partPosition;
				if ((UnityEngine.Object)ParentYuan[i] == (UnityEngine.Object)null)
				{
					if ((UnityEngine.Object)PreYuan[i] == (UnityEngine.Object)null)
					{
						// The prefab loads from Resources once and is kept in PreYuan. The
						// instance is kept in ParentYuan, so later visits only reactivate it.
						PreYuan[i] = (GameObject)Resources.Load(PreYuanStr[i], typeof(GameObject));
					}
					ParentYuan[i] = (GameObject)UnityEngine.Object.Instantiate(PreYuan[i]);
					ParentYuan[i].transform.parent = AllParent;
					ParentYuan[i].transform.localPosition = Vector3.zero;
					// ReOptionPanle starts only when tab 5's panel is first created, not on later
					// visits.
					if (i == 5)
					{
						StartCoroutine_Auto(PanelStatic.StaticBtnGameManager.ReOptionPanle());
					}
				}
				if ((UnityEngine.Object)ParentYuan[i] != (UnityEngine.Object)null && !ParentYuan[i].active)
				{
					ParentYuan[i].SetActiveRecursively(true);
				}
				if ((bool)(UnityEngine.Object)ButtonDaoHang[i])
				{
					// Tab 6 uses the store sprites with the names reversed: selected shows
					// "UIH_Store_Button_N", unselected "UIH_Store_Button_A".
					if (i != 6)
					{
						ButtonDaoHang[i].spriteName = "UIH_Main_Button_A";
					}
					else
					{
						ButtonDaoHang[i].spriteName = "UIH_Store_Button_N";
					}
				}
				TweenDaoHang[i].Play(true);
				continue;
			}
			Vector3 hiddenPosition = TransformButtonPart[i].localPosition;
			hiddenPosition.y = 3000;
			TransformButtonPart[i].localPosition = hiddenPosition;
			if ((bool)(UnityEngine.Object)ButtonDaoHang[i])
			{
				if (i != 6)
				{
					ButtonDaoHang[i].spriteName = "UIH_Main_Button_N";
				}
				else
				{
					ButtonDaoHang[i].spriteName = "UIH_Store_Button_A";
				}
			}
			if ((UnityEngine.Object)ParentYuan[i] != (UnityEngine.Object)null)
			{
				ParentYuan[i].SetActiveRecursively(false);
			}
			TweenDaoHang[i].Play(false);
		}
	}

	public virtual IEnumerator PlayerSelectInfo()
	{
		PlayerInfoDetailsOn();
		PlayerInfoSelectOne(0);
		// Only on the first call, infoPlayerObj is turned off and back on across two frames.
		if (!boolinfoPlayerObj)
		{
			boolinfoPlayerObj = true;
			yield return null;
			infoPlayerObj.active = false;
			yield return null;
			infoPlayerObj.active = true;
		}
	}

	public virtual IEnumerator PlayerSelectSkill()
	{
		// Map811 and Map812 block the skill view with info772.
		if (Application.loadedLevelName == "Map811" || Application.loadedLevelName == "Map812")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info772"));
		}
		else
		{
			// Tasks "61" and "504" gate the panel. SkillObjDet is closed one frame after show32
			// starts.
			if (canOpenViewAsTaskID("61") || canOpenViewAsTaskID("504"))
			{
				Vector3 detailsPosition = TransPlayerDetails[0].localPosition;
				detailsPosition.y = 3000;
				TransPlayerDetails[0].localPosition = detailsPosition;
				Vector3 otherDetailsPosition = TransPlayerDetails[1].localPosition;
				otherDetailsPosition.y = 3000;
				TransPlayerDetails[1].localPosition = otherDetailsPosition;
				PlayerInfoSelectOne(1);
				StartCoroutine_Auto(AllManage.UIALLPCStatic.show32());
				yield return null;
				if ((bool)(UnityEngine.Object)AllManage.SkillObjDet)
				{
					AllManage.SkillObjDet.close();
				}
			}
			// Runs even when the task check failed, as long as SkillCLStatic exists.
			if ((bool)(UnityEngine.Object)AllManage.SkillCLStatic)
			{
				yield return new WaitForSeconds(0.1f);
				AllManage.SkillCLStatic.ShowSkillCanUpDate();
			}
		}
	}

	/// <summary>
	/// Unlike PlayerSelectSkill, this skips the map and task checks.
	/// </summary>
	public virtual void PlayerSelectSkillMe()
	{
		((Component)AllManage.UIALLPCStatic.parentSkill).gameObject.SetActiveRecursively(true);
		PlayerInfoSelectOne(1);
	}

	public virtual void PlayerSelectChengjiu()
	{
		Vector3 detailsPosition = TransPlayerDetails[0].localPosition;
		detailsPosition.y = 3000;
		TransPlayerDetails[0].localPosition = detailsPosition;
		Vector3 otherDetailsPosition = TransPlayerDetails[1].localPosition;
		otherDetailsPosition.y = 3000;
		TransPlayerDetails[1].localPosition = otherDetailsPosition;
		PlayerInfoSelectOne(2);
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show31());
	}

	public virtual void PlayerSelectXunLian()
	{
		// Needs task "62", and the tab must not already be marked "UIB_Tab_A" by
		// PlayerInfoSelectOne. Clicking the open tab again does nothing.
		if (canOpenViewAsTaskID("62") && (bool)(UnityEngine.Object)SpritePlayerInfo[3] && !(SpritePlayerInfo[3].spriteName == "UIB_Tab_A"))
		{
			Vector3 detailsPosition = TransPlayerDetails[0].localPosition;
			detailsPosition.y = 3000;
			TransPlayerDetails[0].localPosition = detailsPosition;
			Vector3 otherDetailsPosition = TransPlayerDetails[1].localPosition;
			otherDetailsPosition.y = 3000;
			TransPlayerDetails[1].localPosition = otherDetailsPosition;
			PlayerInfoSelectOne(3);
			StartCoroutine_Auto(AllManage.UIALLPCStatic.show22());
		}
	}

	public virtual void PlayerInfoSelectOne(int select)
	{
		// SpritePlayerInfo must be at least as long as TransPlayerInfo. A select out of range
		// hides every tab.
		for (int i = 0; i < Extensions.get_length(TransPlayerInfo); i++)
		{
			if (i == select)
			{
				// Only tab 1 is also activated recursively; the other tabs are just moved into
				// place.
				if (select == 1)
				{
					((Component)TransPlayerInfo[i]).gameObject.SetActiveRecursively(true);
				}
				SpritePlayerInfo[i].spriteName = "UIB_Tab_A";
				Vector3 shownPosition = TransPlayerInfo[i].localPosition;
				shownPosition.y = 0;
				TransPlayerInfo[i].localPosition = shownPosition;
				continue;
			}
			SpritePlayerInfo[i].spriteName = "UIB_Tab_N";
			Vector3 hiddenPosition = TransPlayerInfo[i].localPosition;
			hiddenPosition.y = 3000;
			TransPlayerInfo[i].localPosition = hiddenPosition;
		}
	}

	public virtual void ChangePlayerInfoDetails()
	{
		// Applies the current boolPlayerInfoDetails without flipping it: false turns details off,
		// true turns them on.
		if (!boolPlayerInfoDetails)
		{
			PlayerInfoDetailsOff();
		}
		else
		{
			PlayerInfoDetailsOn();
		}
	}
}
