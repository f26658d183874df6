using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>
/// The loading screen manager of the game UI (PanelStatic.StaticBtnGameManager): every server
/// request goes through RunOpenLoading, which shows the loading panel while the request is sent.
/// It also keeps the server's client parameters and the signed-in character's row.
/// </summary>
[Serializable]
public class BtnGameManager : MonoBehaviour
{
	// The signed-in character's row (InventoryControl.yt).
	[NonSerialized] public static YuanTable yt;
	// Client parameters sent by the server (ClientParms1, Equepment, FuHuobili, SoulHangUpExp1 ...).
	[NonSerialized] public static Dictionary<string, int> dicClientParms = new Dictionary<string, int>();
	[NonSerialized] public static int roomPlayerNum;
	// Sync intervals in seconds per map kind; they divide a lerp rate, so never zero.
	[NonSerialized] public static float numSeviceMianCity = 0.1f;
	[NonSerialized] public static float numSevicePVP = 0.1f;
	[NonSerialized] public static float numSeviceDuplicate = 0.1f;
	[NonSerialized] public static int numPubSkillCD;
	[NonSerialized] public static bool isPlayerSelectEnamy;

	public GameObject objLoading;
	public UILabel lblStoreGold, lblStoreGold1, lblStoreGold2, lblStoreGold3;
	public UILabel lblStoreBlood, lblStoreBlood1, lblStoreBlood2, lblStoreBlood3;
	public GameObject invcl;
	public GameObject InvMake;
	// The temp teams of the map chosen in the dungeon panel ("mapID,nandu") and their buttons.
	public string selectTempListName = string.Empty;
	public List<BtnTeamForCreate> listBtnTeamForTask = new List<BtnTeamForCreate>();
	public YuanTable ytTempTeam = new YuanTable("TempTeam", "id");
	// The chat target handed over when the chat opens for one player.
	public object showOne;

	public virtual void Awake()
	{
		PanelStatic.StaticBtnGameManager = this;
	}

	/// <summary>Shows the loading panel, sends the request, and hides the panel once the answer
	/// has had a frame to arrive.</summary>
	public virtual void RunOpenLoading(Action request)
	{
		StartCoroutine(OpenLoading(request));
	}

	public virtual IEnumerator OpenLoading(Action request)
	{
		if (objLoading) objLoading.SetActiveRecursively(true);
		try { request(); }
		catch (Exception e) { Debug.LogError(e.ToString()); }
		yield return null;
		if (objLoading) objLoading.SetActiveRecursively(false);
	}

	public virtual void RunShowOne(object mObj)
	{
		showOne = mObj;
	}

	/// <summary>Opens the offline player (robot) panel.</summary>
	public virtual void ShowRobotControl()
	{
		if (PanelOfflinePlayer.panelOfflinePlayer)
			PanelOfflinePlayer.panelOfflinePlayer.gameObject.SetActiveRecursively(true);
	}

	/// <summary>Waits a frame so that a newly made option panel has woken up.</summary>
	public virtual IEnumerator ReOptionPanle()
	{
		yield return null;
	}

	/// <summary>Shows the character's gold and blood stone on the store labels.</summary>
	public virtual void PlayerShowInfo()
	{
		if (yt == null || yt.Rows.Count == 0) return;
		UILabel[] golds = { lblStoreGold, lblStoreGold1, lblStoreGold2, lblStoreGold3 };
		UILabel[] bloods = { lblStoreBlood, lblStoreBlood1, lblStoreBlood2, lblStoreBlood3 };
		for (int i = 0; i < golds.Length; i++)
		{
			if (golds[i]) golds[i].text = yt.Rows[0]["Money"].YuanColumnText;
			if (bloods[i]) bloods[i].text = yt.Rows[0]["Bloodstone"].YuanColumnText;
		}
	}

	/// <summary>Joins the battlefield queue alone.</summary>
	public virtual void BtnRandomAddLegionOne()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().LegionPVPAddQueue());
	}

	/// <summary>Opens a single players' battlefield in the city ("MapCity") or outside ("MapOut").</summary>
	public virtual void BtnAddLegionOneMapCity()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().LegionOneAdd("MapCity"));
	}

	public virtual void BtnAddLegionOneMapOut()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().LegionOneAdd("MapOut"));
	}

	public virtual void BtnRemoveLegionOne()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().LegionOneRemove());
	}

	/// <summary>Asks for the temp teams of selectTempListName; the buttons follow the answer.</summary>
	public virtual void GetTempTeam()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().GetTempTeam(selectTempListName, ytTempTeam));
	}

	/// <summary>Makes a temp team for the map chosen for the task.</summary>
	public virtual void BtnTaskTempTeamAdd()
	{
		RunOpenLoading(() => InRoom.GetInRoomInstantiate().TempTeamAdd(selectTempListName));
	}
}
