// Replacement for Photon Unity Networking (PUN 1.x as customised by the game's maker): PhotonNetwork, rooms, players.
// One client runs on this machine, so rooms are held here with offline-mode meaning: this client is the only player
// (but for the host's other player, let in through JoinOther) and the master client of every room it creates or joins.
// PUN's callbacks (OnJoinedRoom, OnLeftRoom, ...) are sent at once to the scene's MonoBehaviours through SendMessage,
// as offline PUN does. Connect succeeds only for a loopback address where an in-process server is registered
// (ExitGames.Client.Photon.LocalPhotonServers), and is lost when it stops (play then goes on offline).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public enum PhotonTargets { All, AllBuffered }
public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting }
public enum DisconnectCause { ExceptionOnConnect = 1023 }

public class PhotonMessageInfo
{
    public PhotonPlayer sender;
    public double timestamp;
    public PhotonView photonView;
    public PhotonMessageInfo(PhotonPlayer player, double timestamp, PhotonView view) { sender = player; this.timestamp = timestamp; photonView = view; }
}

public class PhotonPlayer
{
    public readonly int ID;
    public string name = "";
    readonly Hashtable props = new Hashtable();
    public PhotonPlayer(int id) { ID = id; }
    public Hashtable customProperties { get { return props; } }
    public void SetCustomProperties(Hashtable propertiesToSet) { RoomInfo.Merge(props, propertiesToSet); }
}

public class RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal bool open = true, visible = true;
    internal int maxPlayers;
    readonly Hashtable props = new Hashtable();
    public string name { get; private set; }
    public int playerCount { get { return players.Count; } }
    public Hashtable customProperties { get { return props; } }
    internal RoomInfo(string name) { this.name = name; }

    // Photon's property update: the given keys are set, a null value removes its key.
    internal static void Merge(Hashtable into, Hashtable from)
    {
        if (from == null) return;
        foreach (KeyValuePair<object, object> p in from)
            if (p.Value == null) into.Remove(p.Key); else into[p.Key] = p.Value;
    }
}

public class Room : RoomInfo
{
    internal Room(string name, bool isVisible, bool isOpen, int maxPlayers) : base(name) { visible = isVisible; open = isOpen; this.maxPlayers = maxPlayers; }
    public void SetCustomProperties(Hashtable propertiesToSet) { Merge(customProperties, propertiesToSet); }
}

public static class PhotonNetwork
{
    public const int MAX_VIEW_IDS = 1000;

    // A network-instantiated object, kept for room cleanup and for the maker's hide/show of a player's objects.
    sealed class NetObject
    {
        public GameObject go; public int owner, viewID, group; public string prefab; public Vector3 position; public Quaternion rotation; public object[] data; public bool hidden;
    }

    static readonly PhotonPlayer local = new PhotonPlayer(1);
    static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
    static readonly List<NetObject> objects = new List<NetObject>();
    static bool online, offline, offlineInRoom;
    static ILocalPhotonServer server; // the one connected to online
    static int lastViewId;

    public static bool autoCleanUpPlayerObjects = true;
    /// <summary>Pauses network messages from other clients in PUN; this single client gets none, so it is only kept.</summary>
    public static bool isMessageQueueRunning = true;

    public static Room room { get; private set; }
    public static PhotonPlayer player { get { return local; } }
    public static PhotonPlayer[] otherPlayers { get { return room == null ? new PhotonPlayer[0] : room.players.Where(p => p != local).ToArray(); } }
    public static string playerName { get { return local.name; } set { local.name = value; } }
    public static bool connected { get { return offline || online; } }
    public static ConnectionState connectionState { get { return connected ? ConnectionState.Connected : ConnectionState.Disconnected; } }
    public static bool isMasterClient { get { return offline || room != null; } }

    /// <summary>Offline play: connected without a server. Leaving it drops the offline room (and an online connection is dropped on entering it).</summary>
    public static bool offlineMode
    {
        get { return offline; }
        set
        {
            if (value == offline) return;
            if (room != null) LeftRoom(false);
            online = false;
            offline = value;
            if (value)
            {
                Send("OnConnectedToPhoton");
                offlineMode_inRoom = offlineInRoom;
            }
        }
    }

    /// <summary>The maker's addition: while offline, the client stands in an offline room of its own (no callbacks).</summary>
    public static bool offlineMode_inRoom
    {
        get { return offlineInRoom; }
        set
        {
            offlineInRoom = value;
            if (!offline) return;
            if (value && room == null) Enter(new Room("OfflineRoom", false, true, 1));
            else if (!value && room != null) LeftRoom(false);
        }
    }

    public static bool Connect(string serverAddress, int port, string appID, string gameVersion)
    {
        if (online) return false;
        offlineMode = false;
        if ((server = LocalPhotonServers.Find(serverAddress + ":" + port)) == null)
        {
            Debug.LogWarning("PhotonNetwork.Connect: no server at " + serverAddress + ":" + port);
            Send("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
            return false;
        }
        online = true;
        Send("OnConnectedToPhoton");
        Send("OnJoinedLobby");
        return true;
    }

    public static void Disconnect()
    {
        if (!connected) return;
        if (room != null) LeftRoom(true);
        online = offline = false;
        Send("OnDisconnectedFromPhoton");
    }

    /// <summary>The server connected to stopped: the connection is lost, as PUN finds it; play goes on offline in the
    /// offline room with its objects, as Loading starts it, which is where ReLian's reconnect starts from.</summary>
    internal static void ServerStopped(ILocalPhotonServer s)
    {
        if (!online || s != server) return;
        if (room != null) LeftRoom(false);
        online = false;
        Send("OnDisconnectedFromPhoton");
        offlineMode = offlineMode_inRoom = true;
    }

    public static RoomInfo[] GetRoomList() { return rooms.Values.Where(r => r.visible).ToArray<RoomInfo>(); }

    public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
    {
        if (!CanJoin("CreateRoom")) return;
        if (!offline && rooms.ContainsKey(roomName)) { Send("OnPhotonCreateRoomFailed"); return; }
        Enter(new Room(roomName, isVisible, isOpen, maxPlayers));
        Send("OnCreatedRoom");
        Send("OnJoinedRoom");
    }

    /// <summary>Joins the named room; a missing one is created when createIfNotExists, else the join fails.</summary>
    public static void JoinRoom(string roomName, bool createIfNotExists)
    {
        if (!CanJoin("JoinRoom")) return;
        Room r;
        if (offline || !rooms.TryGetValue(roomName, out r))
        {
            if (!offline && !createIfNotExists) { Send("OnPhotonJoinRoomFailed"); return; }
            Enter(new Room(roomName, true, true, 0));
            if (!offline) Send("OnCreatedRoom");
        }
        else if (!r.open || r.maxPlayers > 0 && r.playerCount >= r.maxPlayers) { Send("OnPhotonJoinRoomFailed"); return; }
        else Enter(r);
        Send("OnJoinedRoom");
    }

    public static void LeaveRoom()
    {
        if (room == null) { Debug.LogWarning("PhotonNetwork.LeaveRoom: not in a room"); return; }
        LeftRoom(true);
        Send("OnLeftRoom");
    }

    public static void SetPlayerCustomProperties(Hashtable customProperties) { local.SetCustomProperties(customProperties); }

    public static void LoadLevel(string levelName) { Application.LoadLevel(levelName); }

    static bool CanJoin(string what)
    {
        if (connected && room == null) return true;
        Debug.LogError("PhotonNetwork." + what + ": " + (connected ? "already in a room" : "not connected"));
        return false;
    }

    static void Enter(Room r)
    {
        r.players.Add(local);
        if (!offline) rooms[r.name] = r;
        room = r;
    }

    // Leaves the room; an empty room is closed. On LeaveRoom/Disconnect PUN destroys the network-instantiated objects
    // (autoCleanUp); switching offline mode only drops the offline room.
    static void LeftRoom(bool cleanup)
    {
        if (cleanup && autoCleanUpPlayerObjects) { DestroyWhere(o => true); objects.Clear(); }
        room.players.Remove(local);
        if (room.playerCount == 0 && rooms.TryGetValue(room.name, out var r) && r == room) rooms.Remove(room.name);
        room = null;
    }

    // PUN's callbacks go to every GameObject holding a MonoBehaviour, by SendMessage.
    static void Send(string method, params object[] args)
    {
        foreach (GameObject go in Object.FindObjectsOfType(typeof(MonoBehaviour)).Select(c => ((Component)c).gameObject).Distinct().ToArray())
            if (args.Length == 0) go.SendMessage(method, SendMessageOptions.DontRequireReceiver);
            else go.SendMessage(method, args[0], SendMessageOptions.DontRequireReceiver);
    }

    // ---- instantiation ----

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        return Instantiate(prefabName, position, rotation, group, null);
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
    {
        return Spawn(new NetObject { prefab = prefabName, position = position, rotation = rotation, group = group, data = data, owner = local.ID });
    }

    /// <summary>An object owned by the room (owner 0, the master client's), not by this player.</summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
    {
        if (!isMasterClient) { Debug.LogError("PhotonNetwork.InstantiateSceneObject: only the master client may"); return null; }
        return Spawn(new NetObject { prefab = prefabName, position = position, rotation = rotation, group = group, data = data });
    }

    // As PUN does: the prefab's PhotonView gets the new view ID before cloning, so that Awake sees it.
    static GameObject Spawn(NetObject o)
    {
        if (!connected) { Debug.LogError("PhotonNetwork.Instantiate " + o.prefab + ": not connected"); return null; }
        GameObject prefab = Resources.Load(o.prefab, typeof(GameObject)) as GameObject;
        if (prefab == null) { Debug.LogError("PhotonNetwork.Instantiate: no prefab " + o.prefab + " in Resources"); return null; }
        PhotonView pv = (PhotonView)prefab.GetComponent(typeof(PhotonView)) ?? (PhotonView)prefab.AddComponent(typeof(PhotonView));
        if (o.viewID == 0) o.viewID = NewViewId(o.owner);
        pv.viewID = o.viewID; pv.group = o.group;
        o.go = (GameObject)Object.Instantiate(prefab, o.position, o.rotation);
        pv.viewID = 0; pv.group = 0;
        PhotonView view = (PhotonView)o.go.GetComponent(typeof(PhotonView));
        view.instantiationData = o.data; // not a serialized field: set on the clone
        objects.RemoveAll(x => x.go == null && !x.hidden); // gone with a level load or Object.Destroy
        objects.Add(o);
        o.go.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo(local, Time.time, view), SendMessageOptions.DontRequireReceiver);
        return o.go;
    }

    static int NewViewId(int owner)
    {
        var used = new HashSet<int>(Object.FindObjectsOfType(typeof(PhotonView)).Select(v => ((PhotonView)v).viewID));
        int id;
        do { lastViewId = lastViewId % (MAX_VIEW_IDS - 1) + 1; id = owner * MAX_VIEW_IDS + lastViewId; } while (used.Contains(id));
        return id;
    }

    public static void Destroy(GameObject targetGo)
    {
        if (targetGo == null) return;
        objects.RemoveAll(o => o.go == targetGo);
        Object.Destroy(targetGo);
    }

    public static void DestroyPlayerObjects(PhotonPlayer targetPlayer)
    {
        DestroyWhere(o => o.owner == targetPlayer.ID);
        objects.RemoveAll(o => o.owner == targetPlayer.ID);
    }

    static void DestroyWhere(System.Predicate<NetObject> match)
    {
        foreach (NetObject o in objects) if (match(o) && o.go != null) Object.Destroy(o.go);
    }

    // ---- stand-in only: another client on this machine (the host's other player) in this client's room ----

    /// <summary>He joins this client's room: PUN lists him among the other players.</summary>
    public static PhotonPlayer JoinOther()
    {
        PhotonPlayer p = new PhotonPlayer(room.players.Max(x => x.ID) + 1);
        room.players.Add(p);
        return p;
    }

    /// <summary>His network instantiation, as it reaches this client: an object that he owns.</summary>
    public static GameObject InstantiateOf(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
    {
        return Spawn(new NetObject { prefab = prefabName, position = position, rotation = rotation, owner = owner.ID });
    }

    // ---- the maker's additions: a remote player's objects are hidden (destroyed here) and shown again by area of interest ----

    /// <summary>Forgets the hidden objects (and those already gone), e.g. when a new level starts.</summary>
    public static void DoClearYuanList() { objects.RemoveAll(o => o.hidden || o.go == null); }

    /// <summary>Destroys this player's objects here and keeps them, to be shown again by DoInstantiateYuan.</summary>
    public static void DestroyPlayerObjectsYuan(int playerId)
    {
        foreach (NetObject o in objects)
            if (o.owner == playerId && !o.hidden && o.go != null) { Object.Destroy(o.go); o.go = null; o.hidden = true; }
    }

    /// <summary>Shows a hidden player's objects again, while fewer than maxShown remote players are shown.</summary>
    public static void DoInstantiateYuan(PhotonPlayer targetPlayer, int maxShown)
    {
        if (targetPlayer == null || !objects.Any(o => o.hidden && o.owner == targetPlayer.ID)) return;
        int shown = objects.Where(o => !o.hidden && o.go != null && o.owner != local.ID && o.owner != 0).Select(o => o.owner).Distinct().Count();
        if (shown >= maxShown) return;
        foreach (NetObject o in objects.Where(o => o.hidden && o.owner == targetPlayer.ID).ToList())
        {
            objects.Remove(o);
            o.hidden = false;
            Spawn(o);
        }
    }
}
