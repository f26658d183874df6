// Stand-in for the KTPlay sign-in/community SDK's KTPlayManager singleton (outside code, not rebuilt).
// It records the calls it gets and answers 'not signed in'; it shows nothing and calls nothing back.
using System.Collections.Generic;

public class KTPlayManager
{
	public static readonly KTPlayManager Instance = new KTPlayManager();
	public readonly List<string> Calls = new List<string>();

	public void loginWithAnyUserId(string userId) { Calls.Add("loginWithAnyUserId:" + userId); }
	public void ShowKTPlay() { Calls.Add("ShowKTPlay"); }
}
