using System;
using UnityEngine;

/// <summary>Small helpers: GetDevice is this device's ID, sent with saved tables.</summary>
public class Tools
{
	public static string GetDevice()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
