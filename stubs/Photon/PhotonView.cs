// Stand-in for Photon PUN's PhotonView: the component that makes a GameObject networked. With the
// in-process game server (not the real network), an RPC runs on this client only.
using UnityEngine;

/// <summary>
/// Sends RPCs to the scripts of its GameObject.
/// </summary>
public class PhotonView : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Calls the method methodName marked [RPC] on every script of this GameObject that has one,
    /// with the parameters. Every target the game uses includes this client, so it runs at once;
    /// buffering keeps nothing, as no one can join later. Without a matching method an error is
    /// logged.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonDispatch.CallRpc(this, methodName, parameters);
    }
}
