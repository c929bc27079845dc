// Stand-in for Photon PUN's PhotonTargets: who receives an RPC, with the one target the game
// uses. With the in-process game server (not the real network) this client is the only one.

/// <summary>
/// The receivers of PhotonView.RPC.
/// </summary>
public enum PhotonTargets
{
    /// <summary>Everyone, and kept on the server for players who join later.</summary>
    AllBuffered
}
