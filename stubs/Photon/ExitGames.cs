// Stand-in for ExitGames.Client.Photon (Photon's client library): Hashtable, PhotonPeer and its message types.
// No sockets: a peer talks to an in-process server registered at a loopback address (LocalPhotonServers, stand-in only).
// Requests are queued by OpCustom; Service() hands them to the server, then delivers the server's answers in order.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable: a Dictionary whose indexer returns null for a missing key.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object v; return key != null && TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
    }

    public enum ConnectionProtocol { Udp, Tcp }
    public enum DebugLevel { OFF, ERROR, WARNING, INFO, ALL }
    public enum StatusCode { Connect = 1024, Disconnect = 1025, Exception = 1026, ExceptionOnConnect = 1023, TimeoutDisconnect = 1040, DisconnectByServer = 1041 }
    public enum PeerStateValue { Disconnected, Connecting, Connected, Disconnecting }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }

    public class OperationRequest
    {
        public byte OperationCode;
        public Dictionary<byte, object> Parameters;
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public string DebugMessage;
        public Dictionary<byte, object> Parameters;
        public object this[byte key] { get { object v; return Parameters != null && Parameters.TryGetValue(key, out v) ? v : null; } }
    }

    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters;
        public object this[byte key] { get { object v; return Parameters != null && Parameters.TryGetValue(key, out v) ? v : null; } }
    }

    /// <summary>Server side of the stand-in: what an in-process game server implements.</summary>
    public interface ILocalPhotonServer
    {
        void OnConnect(PhotonPeer peer);
        void OnOperationRequest(PhotonPeer peer, OperationRequest request);
        void OnDisconnect(PhotonPeer peer);
        /// <summary>Stops: drops every live connection, each peer hearing DisconnectByServer.</summary>
        void OnStop();
    }

    /// <summary>The servers of this process, by address ("127.0.0.1:5055"). Only loopback hosts are reachable.</summary>
    public static class LocalPhotonServers
    {
        static readonly Dictionary<string, ILocalPhotonServer> servers = new Dictionary<string, ILocalPhotonServer>();

        public static void Register(string address, ILocalPhotonServer server) { servers[Key(address)] = server; }
        /// <summary>The server stops: its connections drop, PUN's too (OnDisconnectedFromPhoton).</summary>
        public static void Unregister(string address)
        {
            ILocalPhotonServer s;
            if (!servers.TryGetValue(Key(address), out s)) return;
            servers.Remove(Key(address));
            s.OnStop();
            PhotonNetwork.ServerStopped(s);
        }

        static string Key(string address) { return (address ?? "").Trim().ToLowerInvariant().Replace("localhost", "127.0.0.1"); }

        /// <summary>The server at this address, or null when the host is not loopback or nothing is registered there.</summary>
        internal static ILocalPhotonServer Find(string address)
        {
            string a = Key(address);
            string host = a;
            int colon = a.IndexOf(':');
            if (a.StartsWith("[")) host = a.Substring(1, Math.Max(a.IndexOf(']') - 1, 0));
            else if (colon >= 0 && colon == a.LastIndexOf(':')) host = a.Substring(0, colon);
            bool loopback = host == "::1" || host.StartsWith("127.") && System.Net.IPAddress.TryParse(host, out _);
            ILocalPhotonServer s;
            return loopback && servers.TryGetValue(a, out s) ? s : null;
        }
    }

    public class PhotonPeer
    {
        public IPhotonPeerListener Listener;
        public PeerStateValue PeerState;
        public int ServerTimeInMilliSeconds;
        public int RoundTripTime;

        ILocalPhotonServer server;
        readonly Queue<OperationRequest> outgoing = new Queue<OperationRequest>();
        readonly Queue<object> incoming = new Queue<object>(); // StatusCode, OperationResponse or EventData

        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocol) { Listener = listener; }

        public bool Connect(string serverAddress, string applicationName)
        {
            if (PeerState != PeerStateValue.Disconnected) return false;
            server = LocalPhotonServers.Find(serverAddress);
            if (server == null) { incoming.Enqueue(StatusCode.ExceptionOnConnect); return false; }
            PeerState = PeerStateValue.Connecting;
            return true;
        }

        public void Disconnect()
        {
            if (PeerState == PeerStateValue.Disconnected) return;
            ILocalPhotonServer s = server;
            bool wasConnected = PeerState == PeerStateValue.Connected;
            server = null;
            outgoing.Clear();
            PeerState = PeerStateValue.Disconnected;
            if (wasConnected) s.OnDisconnect(this);
            incoming.Enqueue(StatusCode.Disconnect);
        }

        public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
        {
            return OpCustom(new OperationRequest { OperationCode = customOpCode, Parameters = customOpParameters }, sendReliable, 0, false);
        }

        public bool OpCustom(OperationRequest request, bool sendReliable, byte channelId, bool encrypt)
        {
            if (PeerState != PeerStateValue.Connected) return false;
            outgoing.Enqueue(request);
            return true;
        }

        public void Service()
        {
            SendOutgoingCommands();
            while (DispatchIncomingCommands()) { }
        }

        /// <summary>Finishes a pending connect, then hands the queued requests to the server. True while more are queued.</summary>
        public bool SendOutgoingCommands()
        {
            ServerTimeInMilliSeconds = Environment.TickCount & int.MaxValue;
            if (PeerState == PeerStateValue.Connecting)
            {
                PeerState = PeerStateValue.Connected;
                incoming.Enqueue(StatusCode.Connect);
                server.OnConnect(this);
            }
            while (outgoing.Count > 0 && server != null) server.OnOperationRequest(this, outgoing.Dequeue());
            return outgoing.Count > 0;
        }

        /// <summary>Delivers one queued status change, response or event to the listener. True while more are queued.</summary>
        public bool DispatchIncomingCommands()
        {
            if (incoming.Count == 0) return false;
            object m = incoming.Dequeue();
            if (m is StatusCode) Listener.OnStatusChanged((StatusCode)m);
            else if (m is OperationResponse) Listener.OnOperationResponse((OperationResponse)m);
            else Listener.OnEvent((EventData)m);
            return incoming.Count > 0;
        }

        // Called by the in-process server to answer this peer.
        public void SendResponse(OperationResponse r) { if (PeerState == PeerStateValue.Connected) incoming.Enqueue(r); }
        public void SendEvent(EventData e) { if (PeerState == PeerStateValue.Connected) incoming.Enqueue(e); }
        public void DisconnectByServer()
        {
            if (PeerState == PeerStateValue.Disconnected) return;
            server = null;
            outgoing.Clear();
            PeerState = PeerStateValue.Disconnected;
            incoming.Enqueue(StatusCode.DisconnectByServer);
        }
    }
}
