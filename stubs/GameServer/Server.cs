// Stand-in for the game's server: in-process, registered at a loopback address through the Photon
// peer stand-in. It loads its tables from the CSV files beside it (Data/), holds one account
// whose characters are PlayerInfo rows, keeps what the client saves, and answers each operation
// from the request and its tables. It decides no game rule beyond what the request carries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExitGames.Client.Photon;
using yuan.YuanMemoryDB;

namespace GameServer
{
	public partial class Server : ILocalPhotonServer
	{
		/// <summary>One connected client: its character, server instance ID and map.</summary>
		public class Session
		{
			public PhotonPeer Peer;
			public YuanRow Row;
			public int InstanceID;
			// The map instance (channel) it is in: its own instance ID until it joins another's.
			public int Channel;
			public string Map = "";
			// The map entered whose run's pickups are not paid yet (DoneCard).
			public string Run = "";
			public int HP, MaxHP;
			public int[] Training;
			public List<string> Cards = new List<string>();
			public string Team = "Red";
			public int Kills, Deaths;
			// A PvP match: its kind's code and whether this player said go.
			public string Code, Place;
			public bool Ready;
			// Where the character last said it stood (requestMove).
			public UnityEngine.Vector3 Position;
			// The other side of a duel asked or fought, and whether it was accepted.
			public Session Duel;
			public bool Dueling;
		}

		public readonly Dictionary<string, YuanTable> Tables = new Dictionary<string, YuanTable>();
		public readonly Dictionary<PhotonPeer, Session> Sessions = new Dictionary<PhotonPeer, Session>();
		// Tables the client saved that are not character rows (Corps…), by table name.
		public readonly Dictionary<string, YuanTable> Saved = new Dictionary<string, YuanTable>();
		public readonly List<string> Behaviours = new List<string>();
		// Lists of waiting players by name (TempTeam, LegionOne).
		public readonly Dictionary<string, List<YuanRow>> Lists = new Dictionary<string, List<YuanRow>>();
		readonly Dictionary<int, int> monsterHP = new Dictionary<int, int>();
		readonly Dictionary<string, int> bossHP = new Dictionary<string, int>();
		int nextID = 1000;
		// The defence battles, by map: when each began (the game's clock, by which the clients count their waves) and its ball's health.
		public readonly Dictionary<string, float> DefenceBegun = new Dictionary<string, float>();
		readonly Dictionary<string, int> ballHP = new Dictionary<string, int>();
		readonly Random random = new Random();

		public YuanTable Players { get { return Tables["PlayerInfo"]; } }

		static readonly HashSet<Op> NoArgAnswers = new HashSet<Op> { Op.BindDevice, Op.EquepmentHole, Op.EquepmentMosaic, Op.EquepmentProduce, Op.TrainingSave };

		public static Server Start(string address)
		{
			Server s = new Server(Path.Combine(AppContext.BaseDirectory, "GameServer", "Data"));
			LocalPhotonServers.Register(address, s);
			return s;
		}

		public Server(string dataFolder)
		{
			foreach (string f in Directory.GetFiles(dataFolder, "*.csv"))
			{
				YuanTable t = Csv.Load(f);
				Tables[t.TableName] = t;
			}
		}

		public void OnConnect(PhotonPeer peer) { Sessions[peer] = new Session { Peer = peer }; }
		public void OnDisconnect(PhotonPeer peer)
		{
			Session s;
			if (Sessions.TryGetValue(peer, out s) && s.Row != null) s.Row["HangUpTime"].YuanColumnText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			Sessions.Remove(peer);
		}
		public void OnStop() { foreach (PhotonPeer p in Sessions.Keys.ToList()) { OnDisconnect(p); p.DisconnectByServer(); } }

		/// <summary>One answer in the making: its args, the saved-row columns changed, a table.</summary>
		public class Reply
		{
			public short Code;
			public string Message;
			public object[] Args;
			public Dictionary<string, string> Row;
			public YuanTable Table;
			// Events sent after the answer, so that they find its row changes applied.
			public List<EventData> Then = new List<EventData>();
		}

		public void OnOperationRequest(PhotonPeer peer, OperationRequest request)
		{
			Session s;
			if (!Sessions.TryGetValue(peer, out s)) return;
			object v;
			object[] a = request.Parameters.TryGetValue(Key.Args, out v) ? (object[])v : new object[0];
			Reply r = new Reply();
			try { Handle((Op)request.OperationCode, s, a, r); }
			catch (Exception e) { r.Code = 2; r.Message = e.Message; }
			// Answers with arguments go to the client's handler; these handlers take none.
			if (r.Code == 0 && r.Args == null && NoArgAnswers.Contains((Op)request.OperationCode)) r.Args = new object[0];
			Dictionary<byte, object> p = new Dictionary<byte, object>();
			if (r.Args != null) p[Key.Args] = r.Args;
			if (r.Row != null) p[Key.Row] = r.Row;
			if (r.Table != null) p[Key.Table] = r.Table;
			if (request.Parameters.TryGetValue(Key.Serial, out v)) p[Key.Serial] = v;
			peer.SendResponse(new OperationResponse { OperationCode = request.OperationCode, ReturnCode = r.Code, DebugMessage = r.Message, Parameters = p });
			foreach (EventData e in r.Then) peer.SendEvent(e);
		}

		/// <summary>Sends an event to every client in this session's map (the sender too).</summary>
		void ToMap(Session s, Op op, params object[] args) { ToMap(s, null, op, args); }

		void ToMap(Session s, Session except, Op op, params object[] args)
		{
			foreach (Session o in Sessions.Values.ToList())
				if (o.Map == s.Map && o != except)
					o.Peer.SendEvent(new EventData { Code = (byte)op, Parameters = new Dictionary<byte, object> { { Key.Args, args } } });
		}

		static int I(object o) { return Convert.ToInt32(o); }
		static int I(string s) { int i; return int.TryParse(s, out i) ? i : 0; }

		/// <summary>Writes a saved-row column and records it for the answer.</summary>
		static void Set(Session s, Reply r, string col, string value)
		{
			s.Row[col].YuanColumnText = value;
			if (r.Row == null) r.Row = new Dictionary<string, string>();
			r.Row[col] = value;
		}

		/// <summary>Adds gold and bloodstone (negative: a cost). Refuses with 13 when either would go below zero.</summary>
		static bool Pay(Session s, Reply r, int gold, int blood)
		{
			int money = I(s.Row["Money"].YuanColumnText) + gold, stone = I(s.Row["Bloodstone"].YuanColumnText) + blood;
			if (money < 0 || stone < 0) { r.Code = 13; r.Message = "not enough money"; return false; }
			if (gold != 0) Set(s, r, "Money", money.ToString());
			if (blood != 0) Set(s, r, "Bloodstone", stone.ToString());
			return true;
		}

		/// <summary>Experience gained, added to the row's Exp: while it reaches ClientParms "PlayerExp"+level, that much
		/// goes to a level and the rest is carried over. A level gained is told (UpDateLevel: the level and Exp) after the answer.</summary>
		void AddExp(Session s, Reply r, int exp)
		{
			int e = I(s.Row["Exp"].YuanColumnText) + exp, level = I(s.Row["PlayerLevel"].YuanColumnText), from = level;
			for (YuanRow need; (need = Row("ClientParms", "Name", "PlayerExp" + level)) != null && I(need["Value"].YuanColumnText) > 0 && e >= I(need["Value"].YuanColumnText); level++)
				e -= I(need["Value"].YuanColumnText);
			Set(s, r, "Exp", e.ToString());
			if (level == from) return;
			Set(s, r, "PlayerLevel", level.ToString());
			r.Then.Add(Event(Op.UpDateLevel, (object)new string[] { level.ToString(), e.ToString() }));
		}

		YuanRow Row(string table, string column, string value)
		{
			YuanTable t;
			return Tables.TryGetValue(table, out t) ? t.SelectRowEqual(column, value) : null;
		}

		static YuanTable CopyOf(string name, string key, IEnumerable<YuanRow> rows)
		{
			YuanTable t = new YuanTable(name, key);
			foreach (YuanRow row in rows) t.Add(row.CopyTo());
			return t;
		}
	}
}
