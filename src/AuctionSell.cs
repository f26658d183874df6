using System;
using UnityEngine;

/// <summary>The auction's sell slot; a bag item hands it the ID of the item put up (GetItemID).</summary>
[Serializable]
public class AuctionSell : MonoBehaviour
{
	public string ItemID = string.Empty;
}
