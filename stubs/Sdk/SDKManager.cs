// Stand-in for the payment SDK's SDKManager (zzsdk): outside code, not rebuilt.
// It records each pay request and answers 'not paid': no receipt, no call back. Only a test's own
// call may set Paid; then a payment leaves a receipt (which the game server checks) and the SDK
// calls back the object named "PlayerStore" with the product, as its native side does.
using System.Collections.Generic;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

public class SDKManager
{
	public static readonly List<string[]> Requests = new List<string[]>();
	public static readonly List<string> Receipts = new List<string>();
	internal static bool Paid;

	public static void zzsdk_pay(string productId, string account, string productName, string price, string playerId, string passId, string level)
	{
		Requests.Add(new[] { productId, account, productName, price, playerId, passId, level });
		if (!Paid) return;
		Receipts.Add(productId);
		GameObject store = GameObject.Find("PlayerStore");
		if (store) store.SendMessage("Jia", productId, SendMessageOptions.DontRequireReceiver);
	}
}
