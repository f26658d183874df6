using System;
using UnityEngine;

/// <summary>The defence battle: the light ball that the players defend receives the server's
/// start time and its health through this handler.</summary>
[Serializable]
public class TMonsterHandler
{
	[NonSerialized] private static TMonsterHandler instance;
	public GameObject ball;

	public static TMonsterHandler GetInstance(GameObject ball)
	{
		if (instance == null) instance = new TMonsterHandler();
		if (ball) instance.ball = ball;
		return instance;
	}

	/// <summary>The battle started Data seconds ago (server time).</summary>
	public virtual void OnStart(string data) { if (ball) ball.SendMessage("OnStart", data, SendMessageOptions.DontRequireReceiver); }
	public virtual void OnAcceptHP(string data) { if (ball) ball.SendMessage("OnAcceptHP", data, SendMessageOptions.DontRequireReceiver); }
}
