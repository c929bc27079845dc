// Stand-in for Photon PUN's Room: the room this client is in (PhotonNetwork.room), kept by the
// in-process game server (PhotonServer), not the real network.

/// <summary>
/// A room on the stand-in server. Closing it changes the server's room at once and sends
/// OnReceivedRoomListUpdate.
/// </summary>
public class Room : RoomInfo
{
    internal Room(string name, int maxPlayers, bool open, bool visible, bool createdHere)
        : base(name, 1, maxPlayers, open, visible, null)
    {
        CreatedHere = createdHere;
    }

    /// <summary>True when this client created the room and so is its master client.</summary>
    internal bool CreatedHere { get; private set; }

    /// <summary>Whether players may join. Closing it keeps newcomers out.</summary>
    public new bool open
    {
        get { return roomOpen; }
        set
        {
            if (roomOpen != value)
            {
                roomOpen = value;
                PhotonServer.RoomListChanged();
            }
        }
    }

    /// <summary>True when no more players fit.</summary>
    internal bool IsFull
    {
        get { return roomMaxPlayers > 0 && roomPlayerCount >= roomMaxPlayers; }
    }

    /// <summary>One more player is in.</summary>
    internal void AddPlayer()
    {
        roomPlayerCount++;
    }

    /// <summary>One player fewer.</summary>
    internal void RemovePlayer()
    {
        roomPlayerCount--;
    }

    /// <summary>The copy the lobby list hands out.</summary>
    internal RoomInfo Snapshot()
    {
        return new RoomInfo(roomName, roomPlayerCount, roomMaxPlayers, roomOpen, roomVisible, roomProperties);
    }
}
