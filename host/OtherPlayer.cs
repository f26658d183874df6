// Borin, the account's other character, on a second connection to this machine's server: the other
// side of a trade, a duel, an arena match or a team, asking as another player's client would
// (the start's `other` command; the tests' second player).
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using GameServer;
using UnityEngine;

public class OtherPlayer : IPhotonPeerListener
{
    public readonly PhotonPeer Peer;
    /// <summary>What the server told him, in order.</summary>
    public readonly List<object[]> Events = new List<object[]>();
    /// <summary>He as a player of this client's PUN room, once he entered a map.</summary>
    public PhotonPlayer Photon;
    /// <summary>The server's refusal of his last request, if it refused.</summary>
    public string Refused;

    public OtherPlayer()
    {
        Peer = new PhotonPeer(this, ConnectionProtocol.Udp);
        Peer.Connect(Boot.Address, "DarkSword2");
        Peer.Service();
        Send(Op.SendID, "10002", "2", "Borin", false, "en", Boot.Server.Players.Rows[0]["deviceID"].YuanColumnText, 111, 0f, 0f, 0f);
    }

    public void Send(Op op, params object[] args)
    {
        Refused = null;
        Peer.OpCustom((byte)op, new Dictionary<byte, object> { { Key.Args, args } }, true);
        Peer.Service();
    }

    /// <summary>He comes into a map: the server is told, and his figure stands in this player's world, as his
    /// client's network instantiation of his class's prefab (playerPrefabs[ProID]) puts it there; then his
    /// figure joins the server's map at its position, as the client's ClientAddToMap does.</summary>
    public GameObject Enter(string map)
    {
        Send(Op.PlayerInMap, map);
        var row = Boot.Server.Players.Rows[1];
        string prefab = AllResources.ar.playerPrefabs[int.Parse(row["ProID"].YuanColumnText)].name;
        AllResources.ar.PlayerprefabInit(new object[] { prefab, Boot.Server.Sessions.Values.Single(x => x.Row == row).InstanceID });
        // His client in this player's room: the figure is his, and his minimap tells every client his cell.
        Photon = PhotonNetwork.JoinOther();
        var figure = PhotonNetwork.InstantiateOf(Photon, prefab, Vector3.zero, Quaternion.identity);
        AllManage.mmp.photonView.RPC("SynPositiontable", PhotonTargets.All, Photon.ID, PlayerStatus.Cell(figure.transform.position));
        Send(Op.AddToMap, int.Parse(map.Substring(3, 3)), figure.transform.position);
        return figure;
    }

    /// <summary>The last thing the server told him.</summary>
    public object[] Heard() { Peer.Service(); return Events.Last(); }

    public void DebugReturn(DebugLevel level, string message) { }
    public void OnOperationResponse(OperationResponse r) { if (r.ReturnCode != 0) Refused = r.DebugMessage; }
    public void OnStatusChanged(StatusCode statusCode) { }
    public void OnEvent(EventData e) { Events.Add((object[])e[Key.Args]); }
}
