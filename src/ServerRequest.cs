using System;
using GameServer;
using UnityEngine;

/// <summary>
/// The player's requests to the game server in a map: joining it, moving, skills, health and the
/// actions that the other players in the area see (syncAct). Each goes through InRoom's peer.
/// </summary>
[Serializable]
public class ServerRequest
{
	// True once this client has asked to join the current map; reset before a scene loads.
	[NonSerialized] public static bool isAddToMap;

	static void Send(Op op, params object[] args) { InRoom.GetInRoomInstantiate().Send(op, args); }

	public static void syncAct(int instanceID, int act, string data) { Send(Op.SyncAct, instanceID, act, data); }
	public static void requestAddToMap(int mapInstanceID, Vector3 point) { Send(Op.AddToMap, mapInstanceID, point); }
	public static void requestUseSkill(int type, int skillID, Vector3 target, int targetID) { Send(Op.UseSkill, type, skillID, target, targetID); }
	public static void requestMove(Vector3 movement, Vector3 position) { Send(Op.Move, movement, position); }
	public static void requestForceMove(int instanceID, Vector3 toward, int[] info) { Send(Op.ForceMove, instanceID, toward, info); }
	public static void requestSetCurHP(int hp) { Send(Op.SetCurHP, hp); }
	public static void requestResetHp() { Send(Op.ResetHp); }
	public static void requestAcceptDuel(int answer) { Send(Op.AcceptDuel, answer); }
	public static void requestCanAddToInsMap(int mapInstanceID) { Send(Op.CanAddToInsMap, mapInstanceID); }
	public static void requestChangeMapState(int state) { Send(Op.ChangeMapState, state); }
	public static void requestTowerFloorFinish(int towerNum) { Send(Op.TowerFloorFinish, towerNum); }
	public static void requestTowerFailed() { Send(Op.TowerFailed); }
	public static void requestActivityExit() { Send(Op.ActivityExit); }
	public static void requestDefneceFinish() { Send(Op.DefenceFinish); }
}
