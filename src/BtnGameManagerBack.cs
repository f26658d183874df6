using System;
using UnityEngine;
using yuan.YuanPhoton;

/// <summary>
/// The manager that takes the player back to the main screens: the warnings, the store, and the
/// answer to another player's trade request.
/// </summary>
[Serializable]
public class BtnGameManagerBack : MonoBehaviour
{
	[NonSerialized] public static BtnGameManagerBack my;
	public Warnings warnings;
	public GameObject UICL;
	public GameObject PVPCL;

	public virtual void Awake()
	{
		my = this;
		PanelStatic.StaticBtnGameManagerBack = this;
	}

	/// <summary>Opens the store (not enough blood stone).</summary>
	public virtual void SwitchToStore()
	{
		if (AllManage.UICLStatic) AllManage.UICLStatic.StartCoroutine(AllManage.UICLStatic.StoreMoveOn());
	}

	/// <summary>Answers a trade request (OK or NO) to the player who sent it.</summary>
	public virtual void SongSendTransactionRequest(ReturnCode code, string requstType, string playerID, string dataBase, string tableName)
	{
		PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().SendTransactionRequest(code, requstType, playerID, dataBase, tableName));
	}
}
