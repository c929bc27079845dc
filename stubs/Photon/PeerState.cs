// Stand-in for Photon PUN's PeerState (PhotonNetwork.connectionStateDetailed): the detailed
// connection state of the in-process game server's one client, not the real network.

/// <summary>
/// Where this client stands with the stand-in server. The lobby GUI prints the value's name.
/// </summary>
public enum PeerState
{
    /// <summary>Not connected yet: the state before ConnectUsingSettings.</summary>
    PeerCreated,

    /// <summary>Connecting to the master server.</summary>
    ConnectingToMasterserver,

    /// <summary>Connected to the master server, outside the lobby.</summary>
    ConnectedToMaster,

    /// <summary>In the lobby: the room list is available.</summary>
    JoinedLobby,

    /// <summary>Creating or joining a room.</summary>
    Joining,

    /// <summary>In a room.</summary>
    Joined,

    /// <summary>Leaving a room.</summary>
    Leaving,

    /// <summary>Closing the connection.</summary>
    Disconnecting,

    /// <summary>Disconnected.</summary>
    Disconnected
}
