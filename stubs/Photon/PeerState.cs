// Stand-in for Photon PUN's PeerState (PhotonNetwork.connectionStateDetailed): the detailed
// connection state of the in-process game server's one client, not the real network.

/// <summary>
/// Where this client stands with the stand-in server. The lobby GUI prints the value's name.
/// </summary>
public enum PeerState
{
    /// <summary>Not connected yet: the state before ConnectUsingSettings.</summary>
    PeerCreated,

    /// <summary>In the lobby: the room list is available.</summary>
    JoinedLobby,

    /// <summary>In a room.</summary>
    Joined,

    /// <summary>Disconnected.</summary>
    Disconnected
}
