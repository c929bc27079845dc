// The network lobby (00_NetworkLobby) with its room-button prefab, and the arena (04_Arena) the
// lobby's master loads: just the player and its ships.
using UnityEngine;

namespace GameHost
{
    public static class LobbyScenes
    {
        public static void Register()
        {
            // RoomButton sets check in Start, a frame after CheckRooms has numbered the buttons; the
            // prefab's checked value keeps a new button through the sweep that made it.
            RoomButton button = Build.Shape("MenuRoomButton").gameObject.AddComponent<RoomButton>();
            button.check = true;
            Build.Prefab("MenuRoomButton", button.gameObject);

            Engine.AddScene("00_NetworkLobby", () =>
            {
                Build.Obj("Lobby").AddComponent<LobbyGUI>();
                Build.Obj("Control Lobby").AddComponent<ControlLobby>();
                MainMenuButton back = Build.Obj("Back To Main Menu").AddComponent<MainMenuButton>();
                back.option = MenuManager.INDEX_CANCEL_JOIN_MATCH;
                back.text = back.gameObject.AddComponent<TextMesh>();
                back.text.text = "Back To Main Menu";
            });

            Engine.AddScene("04_Arena", () => PlayerRig.Make());
        }
    }
}
