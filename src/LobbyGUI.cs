/*
 * Runs a Photon lobby drawn with immediate-mode GUI. Photon callbacks move the string field state
 * between "default", "joined lobby", "room error" and "joined", and OnGUI draws the screen for
 * that state each frame. In the lobby the player edits a name and creates or joins a room. In a
 * room, the master client starts the match for everyone. CheckRooms keeps a table of room buttons
 * matched to Photon's room list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LobbyGUI : Photon.MonoBehaviour {
	
	private string state = "default";
	
	private string playerName = "Player Name";
	private string roomName = "Room Name";
	private int roomCount;
	private int mode = 1;
	private Hashtable rooms;
	
	void Start(){
		// The string is the game version; Photon only matches clients that connect with the same
		// one.
		PhotonNetwork.ConnectUsingSettings("beta 51");
		rooms = new Hashtable();
	}
	
	void Update(){
	}
	
	void OnGUI() {
		GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
		switch (state){
			case "default":
				break;
			case "room error":
				GUILayout.Label ("Could not join room, try to create one first");
				printLobby();
				break;
			case "joined lobby":
				printLobby();
				break;
			case "joined":
				GUI.Label (new Rect(100, 170, 200, 30), "Current Players : " + PhotonNetwork.room.playerCount);
				Library.mode = 1;
				if (PhotonNetwork.isMasterClient){
					if (PhotonNetwork.room.playerCount > 0 && GUI.Button (new Rect(200, 200, 200, 30), "Go To Game")){
						goToMain();
					}
				}else{
					GUI.Label (new Rect(200, 200, 200, 30), "Waiting for Master");
				}
				break;
		}
	}
	
	void OnJoinedLobby() {
		state = "joined lobby";
	}
	
	void OnReceivedRoomListUpdate() {
		CheckRooms();
	}
	
	void OnPhotonJoinRoomFailed() {
		state = "room error";
	}
	
	void OnJoinedRoom(){
		// Taken as the room's player count at join time, so the first player in a room gets 1.
		Library.playerID = PhotonNetwork.room.playerCount;
		// Lets PhotonNetwork.LoadLevel in goToMain take every client in the room to the same
		// scene.
		PhotonNetwork.automaticallySyncScene = true;
		state = "joined";
		Library.playerName = playerName;
		Library.network = true;
		
	}
	
	void printLobby(){
		// The returned text is written back each frame, which is how edits persist; input is
		// capped at 25 characters.
		playerName = GUI.TextField(new Rect(100, 100, 200, 20), playerName, 25);
		roomName = GUI.TextField(new Rect(100, 140, 200, 20), roomName, 25);
		
		if (GUI.Button (new Rect(100, 170, 100, 30), "Create Room")){
			// A visible, open room for up to 8 players.
			PhotonNetwork.CreateRoom(roomName, true, true, 8);
		}
		if (GUI.Button (new Rect(200, 170, 100, 30), "Join Game")){
			PhotonNetwork.JoinRoom(roomName);
		}
		if (Library.control == Library.Control.XBOX && GUI.Button (new Rect(100, 230, 100, 30), "Mouse")){
			Library.control = Library.Control.KEYS;
		}else if (Library.control == Library.Control.KEYS && GUI.Button (new Rect(100, 230, 100, 30), "Gamepad")){
			Library.control = Library.Control.XBOX;
		}
		
		int rowHeight = 130;
		int playersOnline = 0;
		// This local array hides the rooms field. It is only displayed and lists every room,
		// without CheckRooms' filter.
		RoomInfo[] rooms = PhotonNetwork.GetRoomList();
		GUI.Label(new Rect(500, 100, 200, 20), "Rooms Available : " + rooms.Length);
		foreach (RoomInfo r in rooms){
			playersOnline += r.playerCount;
			GUI.Label(new Rect(500, rowHeight, 200, 20), r.name + " " + r.playerCount + "/" + r.maxPlayers);
			rowHeight += 30;
		}
		GUI.Label(new Rect(700, 100, 200, 20), "Players Online : " + playersOnline);
	}
	
	void goToMain(){
		Library.roomName = roomName;
		// A closed room can't be joined, so no one enters once the arena loads.
		PhotonNetwork.room.open = false;
		PhotonNetwork.LoadLevel ("04_Arena");
	}
	
	void CheckRooms(){
		//check all rooms off
		foreach (RoomButton rb in rooms.Values){
			rb.check = false;
		}
		//get available rooms
		RoomInfo[] available = PhotonNetwork.GetRoomList();
		foreach (RoomInfo ri in available){
			//check if room is available and matches gametype
			if (ri.open && ri.visible && object.Equals(ri.customProperties["Game Type"], Library.gamemode)){
				//if it's found, check it
				if (rooms.ContainsKey(ri.name)){
					((RoomButton) rooms[ri.name]).check = true;
				//not found? create new room button
				}else{
					GameObject ob = (GameObject) Instantiate(Resources.Load("MenuRoomButton"), Vector3.zero, Quaternion.identity);
					RoomButton script = ob.GetComponent<RoomButton>();
					rooms.Add (ri.name, script);
				}
			}
		}
		//after getting them, assign them id's and do any cleaning needed
		int assignID = 0;
		// The keys are copied first because removing from a Hashtable while enumerating it would
		// throw. Marked buttons get ids 0, 1, 2 in enumeration order; unmarked ones are removed
		// and destroyed.
		foreach (string key in new ArrayList(rooms.Keys)){
			RoomButton rb = (RoomButton) rooms[key];
			if (rb.check){
				rb.id = assignID ++;
			}else{
				rooms.Remove(key);
				Destroy(rb.gameObject);
			}
		}
	}
}
