using System;
using GameServer;
using UnityEngine;

/// <summary>
/// Monster requests: spawn points ask the server for their monster, monster AI sends its
/// decisions (type;fields, the same string that a local decision uses), damage and buffs. The
/// server's answers reach the spawn point, the monster or the defended ball here.
/// </summary>
[Serializable]
public class MonsterServerRequest
{
	static void Send(Op op, params object[] args) { InRoom.GetInRoomInstantiate().Send(op, args); }

	public static void RequestPlayerEnterMonsterSpawnArea(int spawnPointID, int wave, int hp, string info) { Send(Op.MonsterSpawnArea, spawnPointID, wave, hp, info); }
	public static void RequestBoss2WasDie(int spawnPointID) { Send(Op.Boss2Die, spawnPointID); }

	public static string IdleAIData(int type, float speed, string way, float idleTime) { return type + ";" + speed + ";" + way + ";" + idleTime; }
	public static string BattleAIData(int type) { return type.ToString(); }
	public static string SkillJAIData(int type) { return type.ToString(); }
	public static string SkillAIData(int type, int index) { return type + ";" + index; }
	public static string ShootAIData(int type) { return type.ToString(); }
	public static string CloseAttackAIData(int type) { return type.ToString(); }

	public static void RequestIdle(int monsterID, int decisionID, int type, float speed, string way, float idleTime) { Decide(monsterID, decisionID, IdleAIData(type, speed, way, idleTime)); }
	public static void RequestBattle(int monsterID, int decisionID, int type) { Decide(monsterID, decisionID, BattleAIData(type)); }
	public static void RequestSkillJ(int monsterID, int decisionID, int type) { Decide(monsterID, decisionID, SkillJAIData(type)); }
	public static void RequestSkill(int monsterID, int decisionID, int type, int index) { Decide(monsterID, decisionID, SkillAIData(type, index)); }
	public static void RequestShoot(int monsterID, int decisionID, int type) { Decide(monsterID, decisionID, ShootAIData(type)); }
	public static void RequestCloseAttack(int monsterID, int decisionID, int type) { Decide(monsterID, decisionID, CloseAttackAIData(type)); }
	public static void RequestFallBack(int monsterID, int decisionID, int type, byte back) { Decide(monsterID, decisionID, type + ";" + back); }
	static void Decide(int monsterID, int decisionID, string data) { Send(Op.MonsterDecision, monsterID, decisionID, data); }

	public static void MonsterDamaged(int monsterID, int damage, string damageInfo) { Send(Op.MonsterDamaged, monsterID, damage, damageInfo); }
	public static void MonsterAddHealthBuff(int monsterID, int statusID, int buffID, int value, float time, float interval) { Send(Op.MonsterBuff, monsterID, statusID, buffID, value, time, interval); }
	public static void SkullRemove(int monsterID) { Send(Op.MonsterRemove, monsterID); }
	public static void SummonSkull(int summonerID, int maxHealth, string info) { Send(Op.SummonSkull, summonerID, maxHealth, info); }

	/// <summary>The server's monster and map answers, by operation.</summary>
	public static void Dispatch(Op op, object[] a)
	{
		GameObject go;
		switch (op)
		{
		case Op.MonsterSpawnArea:
			// a: spawn point, then the strings OnMonsterSpawnPointHitted reads.
			foreach (SpawnPointNetView sp in UnityEngine.Object.FindObjectsOfType(typeof(SpawnPointNetView)))
				if (sp.CurrentSpawnPointID == (int)a[0])
					sp.SendMessage((int)a[1] >= 0 ? "OnCallMonster" : "OnMonsterSpawnPointHitted", a[2], SendMessageOptions.DontRequireReceiver);
			break;
		// A boss point's boss died on another client: the point here takes the kill too (MonsterSpawn.Boss2WasDie).
		case Op.Boss2Die:
			foreach (SpawnPointNetView sp in UnityEngine.Object.FindObjectsOfType(typeof(SpawnPointNetView)))
				if (sp.CurrentSpawnPointID == (int)a[0]) sp.SendMessage("Boss2WasDie", SendMessageOptions.DontRequireReceiver);
			break;
		case Op.MonsterDecision:
			go = MonsterHandler.GetInstance().FindMonsterByMonsterID((int)a[0]);
			if (go) go.SendMessage("OnAcceptDecision", new string[] { a[1].ToString(), (string)a[2] }, SendMessageOptions.DontRequireReceiver);
			break;
		case Op.MonsterDamaged:
			go = MonsterHandler.GetInstance().FindMonsterByMonsterID((int)a[0]);
			if (!go) break;
			go.SendMessage("OnAcceptDamage", new string[] { a[1].ToString(), (string)a[2] }, SendMessageOptions.DontRequireReceiver);
			// OnAcceptDamage lets an ordinary monster die of the blow; the death is told to those it left alive (a world boss).
			MonsterStatus ms = go.GetComponent<MonsterStatus>();
			if ((int)a[1] <= 0 && !(ms && ms.dead)) go.SendMessage("OnAcceptDeath", (int[])a[3], SendMessageOptions.DontRequireReceiver);
			break;
		case Op.MonsterHate:
			go = MonsterHandler.GetInstance().FindMonsterByMonsterID((int)a[0]);
			if (go) go.SendMessage("ServerRemoveHatreda", new object[] { a[1], a[2] }, SendMessageOptions.DontRequireReceiver);
			break;
		case Op.DefenceBattleStart: TMonsterHandler.GetInstance(null).OnStart(a[0].ToString()); break;
		case Op.BallApplyDamage: TMonsterHandler.GetInstance(null).OnAcceptHP(a[0].ToString()); break;
		// The channel chosen can be joined: the map loads again into it; else a notice.
		case Op.CanAddToInsMap:
			if (AllManage.UICLStatic && (bool)a[0]) AllManage.UICLStatic.StartCoroutine_Auto(AllManage.UICLStatic.NowGoSelectChannel(UIControl.nowSelectChannel));
			else if (AllManage.UICLStatic) AllManage.UICLStatic.NowSelectChannel(false);
			break;
		case Op.AcceptDuel:
			if (AllManage.UICLStatic && (int)a[0] == 1) AllManage.UICLStatic.StartCoroutine_Auto(AllManage.UICLStatic.StartDuel((int)a[1]));
			else if (AllManage.UICLStatic) AllManage.UICLStatic.RefuseDuel();
			break;
		// Another player asks a duel; its end comes with the other side's instance ID.
		case Op.DuelInvite: if (AllManage.UICLStatic) AllManage.UICLStatic.DuelInvite(a); break;
		case Op.DuelWin: if (AllManage.UICLStatic) AllManage.UICLStatic.StartCoroutine_Auto(AllManage.UICLStatic.DuelWin((int)a[0])); break;
		case Op.DuelLose: if (AllManage.UICLStatic) AllManage.UICLStatic.StartCoroutine_Auto(AllManage.UICLStatic.DuelLose((int)a[0])); break;
		}
	}
}
