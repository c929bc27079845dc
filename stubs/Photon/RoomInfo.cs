// Stand-in for Photon PUN's RoomInfo: a room as the lobby lists it. The rooms live on the
// in-process game server (PhotonServer), not the real network.
using System.Collections;

/// <summary>
/// A read-only copy of a room's state, as PhotonNetwork.GetRoomList hands it out.
/// </summary>
public class RoomInfo
{
    protected string roomName;
    protected int roomPlayerCount;
    protected int roomMaxPlayers;
    protected bool roomOpen;
    protected bool roomVisible;
    protected Hashtable roomProperties;

    internal RoomInfo(string name, int playerCount, int maxPlayers, bool open, bool visible, Hashtable customProperties)
    {
        roomName = name;
        roomPlayerCount = playerCount;
        roomMaxPlayers = maxPlayers;
        roomOpen = open;
        roomVisible = visible;
        roomProperties = customProperties == null ? new Hashtable() : (Hashtable) customProperties.Clone();
    }

    /// <summary>The room's unique name.</summary>
    public string name
    {
        get { return roomName; }
    }

    /// <summary>How many players are in the room.</summary>
    public int playerCount
    {
        get { return roomPlayerCount; }
    }

    /// <summary>How many players the room takes; 0 means no limit.</summary>
    public int maxPlayers
    {
        get { return roomMaxPlayers; }
    }

    /// <summary>Whether players may join.</summary>
    public bool open
    {
        get { return roomOpen; }
    }

    /// <summary>Whether the lobby lists the room.</summary>
    public bool visible
    {
        get { return roomVisible; }
    }

    /// <summary>The room's custom properties; a missing key reads null.</summary>
    public Hashtable customProperties
    {
        get { return roomProperties; }
    }
}
