using System;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>The list of single players waiting for the battlefield, asked from the server.</summary>
[Serializable]
public class RefreshOnePVPList : MonoBehaviour
{
	public YuanTable ytLegionOne = new YuanTable("LegionOne", "PlayerID");

	public virtual void GetLegionOneList()
	{
		PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().GetLegionOneList(ytLegionOne));
	}
}
