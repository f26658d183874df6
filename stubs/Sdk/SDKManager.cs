// Stand-in for the payment SDK's SDKManager (zzsdk): outside code, not rebuilt.
// It records each pay request and answers 'not paid'; it never calls the game's purchase success
// path. Only a test's own call may set Paid.
using System.Collections.Generic;

public class SDKManager
{
	public static readonly List<string[]> Requests = new List<string[]>();
	public static bool Paid;

	public static void zzsdk_pay(string productId, string account, string productName, string price, string playerId, string passId, string level)
	{
		Requests.Add(new[] { productId, account, productName, price, playerId, passId, level });
	}
}
