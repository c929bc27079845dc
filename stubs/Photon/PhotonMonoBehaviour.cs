// Stand-in for Photon PUN's Photon.MonoBehaviour: a script base class that finds its PhotonView.
// Part of the in-process game server stand-in, not the real network.

namespace Photon
{
    /// <summary>
    /// A UnityEngine.MonoBehaviour with quick access to the PhotonView on its GameObject.
    /// </summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        /// <summary>The PhotonView on this script's GameObject, or null when it has none.</summary>
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }
}
