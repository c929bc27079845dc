// Stand-in for Photon PUN's PhotonMessageInfo: the details that come with a serialized view or an
// RPC. The in-process game server (not the real network) has no remote sender to describe.

/// <summary>
/// Passed to OnPhotonSerializeView.
/// </summary>
public struct PhotonMessageInfo
{
}
