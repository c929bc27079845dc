// Stand-in for Photon PUN's PhotonTargets: who receives an RPC. With the in-process game server
// (not the real network) this client is the only one, so only the targets that include it run
// anything.

/// <summary>
/// The receivers of PhotonView.RPC.
/// </summary>
public enum PhotonTargets
{
    /// <summary>Everyone, this client at once.</summary>
    All,

    /// <summary>Everyone but this client.</summary>
    Others,

    /// <summary>The room's master client only.</summary>
    MasterClient,

    /// <summary>Everyone, and kept on the server for players who join later.</summary>
    AllBuffered,

    /// <summary>Everyone but this client, and kept on the server for players who join later.</summary>
    OthersBuffered,

    /// <summary>Everyone, this client included, in the order the server relays them.</summary>
    AllViaServer,

    /// <summary>Everyone through the server, and kept for players who join later.</summary>
    AllBufferedViaServer
}
