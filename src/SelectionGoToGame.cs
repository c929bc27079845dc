/*
 * Drives one of two menu entries on the ship selection screen. The entry with goToGame set shows
 * Go or Unlock for the current ship and starts the level or buys the ship; the other entry returns
 * to the main menu. Both instances share the static SELECTED and COUNTDOWN. The entry matching
 * SELECTED uses the vertical axis to switch focus, the horizontal axis to cycle Library.ship
 * through five ships and move the SelectionScreen camera, and Accept to activate. A mouse click
 * activates the entry directly.
 */
using UnityEngine;
using System.Collections;

public class SelectionGoToGame : MonoBehaviour {

    public bool goToGame;
    public TextMesh text;
    public TextMesh price;
    public TextMesh current;
    /// <summary>
    /// Shared by both entries: true means the goToGame entry has focus.
    /// </summary>
    private static bool SELECTED = false;
    /// <summary>
    /// Shared input cooldown in seconds; it only counts down while an entry with focus runs Update.
    /// </summary>
    private static float COUNTDOWN = 0;

    public SelectionScreen camera;
    public GameObject overlay;
    /// <summary>
    /// Accept counts once per press: it must be released first, also when the screen opens with it
    /// held.
    /// </summary>
    private bool acceptAxisInUse = true;

	// Use this for initialization
	void Start () {
        // Every instance sets focus to the goToGame entry on start, so the screen opens with it
        // highlighted.
        SELECTED = true;
        if (Library.translation == null) {
            Library.translation = new MenuTranslation();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (goToGame)
        {
            if (Library.unlockedShips[Library.ship])
            {
                text.text = Library.translation.Translate("Go");
                price.text = "";
                current.text = "";
            }
            else {
                text.text = Library.translation.Translate("Unlock");
                price.text = "" + Library.shipCosts[Library.ship] + " PTS";
                current.text = Library.translation.Translate("CURRENT") + " " + Library.purchasePoints + " PTS";
                // Current points turn green when they cover the cost, for example 150 PTS against
                // a cost of 100, and red otherwise.
                if (Library.purchasePoints >= Library.shipCosts[Library.ship]) current.color = Color.green;
                else current.color = Color.red;
            }
        }

        // Only the entry whose goToGame equals the shared SELECTED reads input and is drawn
        // yellow.
        if (SELECTED == goToGame)
        {
            text.color = new Color(1, 1, 0);
            // The 0.3 second cooldown keeps a held stick from flipping focus every frame.
            if (Input.GetAxisRaw("Vertical") != 0 && COUNTDOWN <= 0)
            {
                SELECTED = !SELECTED;
                COUNTDOWN = 0.3f;
            }
            else if (Input.GetAxisRaw("Horizontal") > 0.3f && COUNTDOWN <= 0)
            {
                // Wraps forward: ship 4 goes to 0. The camera target x is ship * 100, so ship 3
                // gives x = 300.
                Library.ship = (Library.ship + 1) % 5;
                camera.SetCandidatePos(new Vector3(Library.ship * 100, 1, -10));
                COUNTDOWN = 0.5f;
            }
            else if (Input.GetAxisRaw("Horizontal") < -0.3f && COUNTDOWN <= 0)
            {
                // Wraps backward: ship 0 goes to 4.
                Library.ship = (Library.ship - 1) < 0 ? 4 : Library.ship - 1;
                camera.SetCandidatePos(new Vector3(Library.ship * 100, 1, -10));
                COUNTDOWN = 0.5f;
            }


            // At this point acceptAxisInUse still holds last frame's value, so activation fires
            // only on the frame Accept changes from released to pressed.
            if (Input.GetAxis("Accept") > 0 && !acceptAxisInUse) Activate();
            COUNTDOWN -= Time.deltaTime;
        }
        else {
            text.color = Color.white;
        }
        // This runs every frame, with or without focus, so the check above always compares against
        // the previous frame.
        acceptAxisInUse = Input.GetAxis("Accept") > 0;
	}

    private void OnMouseDown() {
        Activate();
    }

    void Activate() {
        if (goToGame) {
            if (Library.unlockedShips[Library.ship])
            {
                // Nothing loads while Library.levelName is empty.
                if (Library.levelName != string.Empty)
                {
                    if (overlay) overlay.SetActive(false);
                    Instantiate(Resources.Load("GUILoadingScreen"), new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
                    StartCoroutine(LoadLevel());
                }
            }
            else if (Library.purchasePoints >= Library.shipCosts[Library.ship]) {
                // Points are deducted and the ship unlocked before both values are saved through
                // Progress.
                Library.purchasePoints -= Library.shipCosts[Library.ship];
                Library.unlockedShips[Library.ship] = true;
                Progress.SavePurchasePoints();
                Progress.SaveUnlockedShips();
            }
        }
        else
        {
            Application.LoadLevel("00_MainMenu");
        }
    }

    System.Collections.IEnumerator LoadLevel() {
        // The loading screen stays up for a fixed 5 seconds before the level loads.
        yield return new WaitForSeconds(5);
        Application.LoadLevel(Library.levelName);
    }
}
