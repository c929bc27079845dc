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
    /// with the parameters (widened where the method's types need it, an int for a float). Targets
    /// that include this client (All, MasterClient when it is the master or in no room, and the
    /// Buffered and ViaServer forms of All) run at once; Others and OthersBuffered reach nobody,
    /// as no other client is in-process. Buffering keeps nothing: no one can join later. Without a
    /// matching method an error is logged.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        switch (target)
        {
            case PhotonTargets.Others:
            case PhotonTargets.OthersBuffered:
                return;
            case PhotonTargets.MasterClient:
                if (PhotonNetwork.room != null && !PhotonNetwork.isMasterClient)
                {
                    return;
                }
                break;
        }
        PhotonDispatch.CallRpc(this, methodName, parameters);
    }
}
