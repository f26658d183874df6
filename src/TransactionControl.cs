/*
 * Keeps whom the player trades with: ShowJiaoYi stores the given player id, trade id and pro
 * string in the public fields and shows the name on lblPlayerName when that label exists.
 */
using System;
using UnityEngine;

/// <summary>The trade panel: shows with whom the player trades.</summary>
[Serializable]
public class TransactionControl : MonoBehaviour
{
	public UILabel lblPlayerName;
	public string playerID = string.Empty;
	public string transactionID = string.Empty;
	public string playerPro = string.Empty;

	public virtual void ShowJiaoYi(string playerName, string playerID, string id, string pro)
	{
		if (lblPlayerName) lblPlayerName.text = playerName;
		this.playerID = playerID;
		transactionID = id;
		playerPro = pro;
	}
}
