using System;
using System.Collections.Generic;

/// <summary>
/// Who is who on the game server: the instance ID the server gave this client's character, and
/// the IDs of objects that exist only on this client (robots, bombs), which are negative so that
/// they never meet a server ID.
/// </summary>
[Serializable]
public class PlayerUtil
{
	[NonSerialized] public static int myID;
	[NonSerialized] public static string battlefieldId = string.Empty;
	// The world boss is one monster shared by the whole server, under this fixed ID.
	[NonSerialized] public static int WorldBossInstance = 900000;
	[NonSerialized] private static int lastLocalID;
	[NonSerialized] private static HashSet<int> localObjects = new HashSet<int>();

	public static bool isMine(int instanceID) { return instanceID == myID; }
	public static int GetNewLocalInstanceID() { return --lastLocalID; }
	public static void RegisterNewLocalObject(int id) { localObjects.Add(id); }
	public static void UnregisterLocalObject(int id) { localObjects.Remove(id); }
	public static bool IsLocalObject(int id) { return localObjects.Contains(id); }
}
