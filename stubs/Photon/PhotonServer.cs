// Stand-in for the Photon Cloud's master and game servers as PUN sees them: an in-process game
// server with a room list, not the real network. PhotonNetwork is its only client.
using System.Collections.Generic;

/// <summary>
/// The server's state: its rooms in creation order, the client's connection state and the room the
/// client is in.
/// </summary>
internal static class PhotonServer
{
    internal static readonly List<Room> Rooms = new List<Room>();
    internal static PeerState State = PeerState.PeerCreated;
    internal static Room CurrentRoom;

    /// <summary>True once the client has connected: only then does it hear from the server.</summary>
    internal static bool Connected
    {
        get { return State != PeerState.PeerCreated && State != PeerState.Disconnected; }
    }

    internal static Room Find(string name)
    {
        foreach (Room room in Rooms)
        {
            if (room.name == name)
            {
                return room;
            }
        }
        return null;
    }

    /// <summary>
    /// Tells every script the room list changed (OnReceivedRoomListUpdate), when the client is
    /// connected.
    /// </summary>
    internal static void RoomListChanged()
    {
        if (Connected)
        {
            PhotonDispatch.Broadcast("OnReceivedRoomListUpdate");
        }
    }

    /// <summary>Empties the server and disconnects the client.</summary>
    internal static void Reset()
    {
        Rooms.Clear();
        State = PeerState.PeerCreated;
        CurrentRoom = null;
    }
}
