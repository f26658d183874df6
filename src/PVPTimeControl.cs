using System;
using UnityEngine;

/// <summary>The duel's countdown (PvpT): it counts down on its label until TimeStop.</summary>
[Serializable]
public class PVPTimeControl : MonoBehaviour
{
	[NonSerialized] public static PVPTimeControl PvpT;
	public UILabel lblTime;
	public float timeLeft;
	public bool isRunning;

	public virtual void Awake()
	{
		PvpT = this;
	}

	public virtual void Update()
	{
		if (!isRunning) return;
		timeLeft = Mathf.Max(0, timeLeft - Time.deltaTime);
		if (lblTime) lblTime.text = ((int)timeLeft).ToString();
		if (timeLeft <= 0) isRunning = false;
	}

	public virtual void TimeStop()
	{
		isRunning = false;
	}
}
