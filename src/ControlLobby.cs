/*
 * Starts the lobby with Cancel Join Match selected.
 */
using UnityEngine;

public class ControlLobby : MonoBehaviour {

	void Start () {
        MainMenuButton.SELECTED = MenuManager.INDEX_CANCEL_JOIN_MATCH;
    }

    void Update() {

    }
}
