// Stand-in for Photon PUN's PhotonNetwork: the client's calls to an in-process game server
// (PhotonServer), not the real network. Callbacks reach every live script at once, by name.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Connection, lobby, rooms, scene loading and networked objects, as the game calls them. This
/// client is the only real player; other players exist only as rooms opened through
/// OpenRoomAsOtherPlayer.
/// </summary>
public static class PhotonNetwork
{
    private static bool syncScene;

    /// <summary>The detailed connection state; the lobby prints its name.</summary>
    public static PeerState connectionStateDetailed
    {
        get { return PhotonServer.State; }
    }

    /// <summary>The room this client is in, or null.</summary>
    public static Room room
    {
        get { return PhotonServer.CurrentRoom; }
    }

    /// <summary>True while this client is in a room it created, which makes it the master client.</summary>
    public static bool isMasterClient
    {
        get { return PhotonServer.CurrentRoom != null && PhotonServer.CurrentRoom.CreatedHere; }
    }

    /// <summary>Whether the master client's LoadLevel takes the room's other clients along.</summary>
    public static bool automaticallySyncScene
    {
        get { return syncScene; }
        set { syncScene = value; }
    }

    /// <summary>
    /// Connects to the server and joins its lobby at once: the state becomes JoinedLobby and every
    /// script gets OnJoinedLobby. Only a client that is not connected can connect; otherwise this
    /// logs an error and returns false.
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (PhotonServer.Connected)
        {
            PhotonDispatch.LogError("ConnectUsingSettings() failed. Can only connect while disconnected. Current state: "
                + PhotonServer.State);
            return false;
        }
        PhotonServer.State = PeerState.JoinedLobby;
        PhotonDispatch.Broadcast("OnJoinedLobby");
        return true;
    }

    /// <summary>
    /// Leaves the room the client is in (its player count drops; an empty room goes from the
    /// server) and closes the connection: the state becomes Disconnected, so ConnectUsingSettings
    /// connects again.
    /// </summary>
    public static void Disconnect()
    {
        Room left = PhotonServer.CurrentRoom;
        if (left != null)
        {
            left.RemovePlayer();
            if (left.playerCount == 0)
            {
                PhotonServer.Rooms.Remove(left);
            }
        }
        PhotonServer.CurrentRoom = null;
        PhotonServer.State = PeerState.Disconnected;
    }

    /// <summary>
    /// Creates a room and joins it as its master client (1 player). Every script gets
    /// OnJoinedRoom and then OnReceivedRoomListUpdate. A name already taken creates nothing; a null
    /// or empty name gets a generated one. The client must be connected and outside any room,
    /// otherwise this logs an error and returns false.
    /// </summary>
    public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
    {
        if (!ReadyForRoomOperation("CreateRoom"))
        {
            return false;
        }
        if (string.IsNullOrEmpty(roomName))
        {
            roomName = Guid.NewGuid().ToString();
        }
        if (PhotonServer.Find(roomName) != null)
        {
            return true;
        }
        Room created = new Room(roomName, maxPlayers, isOpen, isVisible, true);
        PhotonServer.Rooms.Add(created);
        PhotonServer.CurrentRoom = created;
        PhotonServer.State = PeerState.Joined;
        PhotonDispatch.Broadcast("OnJoinedRoom");
        PhotonServer.RoomListChanged();
        return true;
    }

    /// <summary>
    /// Joins an existing room that is open and not full: its player count goes up, this client is
    /// not its master, and every script gets OnJoinedRoom and then OnReceivedRoomListUpdate. A room
    /// that is absent, closed or full sends OnPhotonJoinRoomFailed instead. The client must be
    /// connected and outside any room, otherwise this logs an error and returns false.
    /// </summary>
    public static bool JoinRoom(string roomName)
    {
        if (!ReadyForRoomOperation("JoinRoom"))
        {
            return false;
        }
        Room target = PhotonServer.Find(roomName);
        if (target == null || !target.open || target.IsFull)
        {
            PhotonDispatch.Broadcast("OnPhotonJoinRoomFailed");
            return true;
        }
        target.AddPlayer();
        PhotonServer.CurrentRoom = target;
        PhotonServer.State = PeerState.Joined;
        PhotonDispatch.Broadcast("OnJoinedRoom");
        PhotonServer.RoomListChanged();
        return true;
    }

    /// <summary>
    /// The lobby's list: a copy of every visible room, open or closed, in creation order. Empty
    /// while not connected.
    /// </summary>
    public static RoomInfo[] GetRoomList()
    {
        List<RoomInfo> listed = new List<RoomInfo>();
        if (PhotonServer.Connected)
        {
            foreach (Room listedRoom in PhotonServer.Rooms)
            {
                if (listedRoom.visible)
                {
                    listed.Add(listedRoom.Snapshot());
                }
            }
        }
        return listed.ToArray();
    }

    /// <summary>Loads the scene, through Application.LoadLevel.</summary>
    public static void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    /// <summary>
    /// Instantiates the registered prefab prefabName (Resources.Load) at the pose given. The client
    /// must be in a room and the prefab must exist and carry a PhotonView; otherwise this logs an
    /// error and returns null. group is accepted and ignored.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        if (PhotonServer.CurrentRoom == null)
        {
            PhotonDispatch.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room.");
            return null;
        }
        GameObject prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null)
        {
            PhotonDispatch.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the prefab is registered with Resources.");
            return null;
        }
        if (prefab.GetComponent<PhotonView>() == null)
        {
            PhotonDispatch.LogError("Failed to Instantiate prefab: " + prefabName + ". Prefab must have a PhotonView component.");
            return null;
        }
        return UnityEngine.Object.Instantiate(prefab, position, rotation) as GameObject;
    }

    /// <summary>Destroys a networked object (at the end of the frame, as Object.Destroy does).</summary>
    public static void Destroy(GameObject targetGo)
    {
        if (targetGo == null)
        {
            PhotonDispatch.LogError("PhotonNetwork.Destroy() failed: the GameObject is null or already destroyed.");
            return;
        }
        UnityEngine.Object.Destroy(targetGo);
    }

    /// <summary>Destroys the GameObject of a PhotonView.</summary>
    public static void Destroy(PhotonView targetView)
    {
        if (targetView == null)
        {
            PhotonDispatch.LogError("PhotonNetwork.Destroy() failed: the PhotonView is null or already destroyed.");
            return;
        }
        UnityEngine.Object.Destroy(targetView.gameObject);
    }

    /// <summary>
    /// Stand-in only, for the host and tests: another player opens a room on the server (1 player,
    /// open, visible, that player its master), and connected scripts get OnReceivedRoomListUpdate.
    /// maxPlayers 0 means no limit. A null, empty or taken name logs an error and returns false.
    /// </summary>
    public static bool OpenRoomAsOtherPlayer(string roomName, int maxPlayers)
    {
        if (string.IsNullOrEmpty(roomName) || PhotonServer.Find(roomName) != null)
        {
            PhotonDispatch.LogError("OpenRoomAsOtherPlayer failed: room name \"" + roomName + "\" is empty or taken.");
            return false;
        }
        if (maxPlayers < 0)
        {
            PhotonDispatch.LogError("OpenRoomAsOtherPlayer failed: maxPlayers " + maxPlayers + " is negative.");
            return false;
        }
        PhotonServer.Rooms.Add(new Room(roomName, maxPlayers, true, true, false));
        PhotonServer.RoomListChanged();
        return true;
    }

    /// <summary>
    /// Stand-in only, for tests: empties the server's room list, disconnects the client (state
    /// PeerCreated, no room) and clears automaticallySyncScene. Sends nothing.
    /// </summary>
    public static void Reset()
    {
        PhotonServer.Reset();
        syncScene = false;
    }

    private static bool ReadyForRoomOperation(string operation)
    {
        if (!PhotonServer.Connected)
        {
            PhotonDispatch.LogError(operation + " failed. Client is not connected. Call ConnectUsingSettings first.");
            return false;
        }
        if (PhotonServer.CurrentRoom != null)
        {
            PhotonDispatch.LogError(operation + " failed. Client is already in room \"" + PhotonServer.CurrentRoom.name + "\".");
            return false;
        }
        return true;
    }
}
