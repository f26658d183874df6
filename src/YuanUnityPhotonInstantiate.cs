using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using GameServer;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>
/// The account connection: signs in to the server at "InAppServerIP", receives the pass ID and the
/// account's characters, and keeps the game's shared tables that the server sends on connecting.
/// </summary>
[Serializable]
public class YuanUnityPhotonInstantiate : MonoBehaviour, IPhotonPeerListener
{
	public PhotonPeer peer;
	public bool ServerConnected;
	public string passID = string.Empty;
	// The last looked-up player's public fields, by column.
	public Dictionary<string, string> qplayerInfo = new Dictionary<string, string>();

	public YuanTable ytGameItem = new YuanTable("GameItem", "id");
	public YuanTable ytHelp = new YuanTable("GameHelp", "id");
	public YuanTable ytPlayerService = new YuanTable("PlayerService", "id");
	public YuanTable ytBattlefield = new YuanTable("Battlefield", "id");
	public YuanTable ytTablePacks = new YuanTable("TablePacks", "id");
	public YuanTable ytPlayerTitle = new YuanTable("PlayerTitle", "id");
	public YuanTable ytPlayerPet = new YuanTable("PlayerPet", "id");
	public YuanTable ytTaskItem = new YuanTable("TaskItem", "id");
	public YuanTable ytBlueprint = new YuanTable("Blueprint", "id");
	public YuanTable ytMapLevel = new YuanTable("MapLevel", "id");
	public YuanTable ytNPCInfo = new YuanTable("NPCInfo", "id");
	public YuanTable ytGameSkill = new YuanTable("GameSkill", "id");
	public YuanTable ytBosstower = new YuanTable("Bosstower", "id");
	public YuanTable ytEquipmentenhance = new YuanTable("Equipmentenhance", "id");
	public YuanTable ytEquipmentresolve = new YuanTable("Equipmentresolve", "id");
	public YuanTable ytPlayerSkill = new YuanTable("PlayerSkill", "id");

	// The account's characters, filled by the Login answer.
	public YuanTable ytPlayers = new YuanTable("PlayerInfo", "PlayerID");

	public virtual void Awake()
	{
		peer = new PhotonPeer(this, ConnectionProtocol.Udp);
	}

	public virtual void Update()
	{
		peer.Service();
	}

	/// <summary>Connects; the shared tables are asked for as soon as the connection stands.</summary>
	public virtual void Connect()
	{
		if (peer.PeerState == PeerStateValue.Disconnected)
			peer.Connect(PlayerPrefs.GetString("InAppServerIP", "203.0.113.10:5055"), "DarkSword2");
	}

	/// <summary>Signs in; the answer sets passID (empty when refused) and fills ytPlayers (IsUpdate is false again then).</summary>
	public virtual void Login(string userID, string password)
	{
		ytPlayers.IsUpdate = true;
		Send(Op.Login, userID, password);
	}

	public virtual void Send(Op op, params object[] args)
	{
		Dictionary<byte, object> p = new Dictionary<byte, object>();
		p[Key.Args] = args;
		peer.OpCustom((byte)op, p, true);
	}

	public virtual void OnStatusChanged(StatusCode statusCode)
	{
		ServerConnected = statusCode == StatusCode.Connect;
		if (ServerConnected) Send(Op.Tables);
	}

	public virtual void OnOperationResponse(OperationResponse r)
	{
		object[] a = r[Key.Args] as object[];
		if (r.OperationCode == (byte)Op.Login)
		{
			ytPlayers.Clear();
			passID = string.Empty;
			if (r.ReturnCode == 0)
			{
				passID = (string)a[0];
				foreach (YuanRow row in ((YuanTable)r[Key.Table]).Rows) ytPlayers.Add(row);
			}
			ytPlayers.IsUpdate = false;
		}
		else if (r.OperationCode == (byte)Op.Tables)
		{
			Dictionary<string, YuanTable> tables = (Dictionary<string, YuanTable>)a[0];
			foreach (System.Reflection.FieldInfo f in GetType().GetFields())
			{
				YuanTable mine = f.GetValue(this) as YuanTable;
				YuanTable from;
				if (mine == null || !tables.TryGetValue(mine.TableName, out from)) continue;
				mine.Clear();
				foreach (YuanRow row in from.Rows) mine.Add(row);
			}
		}
	}

	public virtual void OnEvent(EventData eventData) { }
	public virtual void DebugReturn(DebugLevel level, string message) { Debug.Log(message); }
}
