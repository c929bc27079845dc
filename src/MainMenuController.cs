using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Frees the cursor and resets session state each time the main menu loads.
        Screen.lockCursor = false;
        Library.network = false;
        Library.action = true;
        PhotonNetwork.Disconnect();
        Library.globalScore = 0;
        Library.progress = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
