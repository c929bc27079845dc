/*
 * Runs the ship selection screen. Left and right cycle the shown ship and move the camera, and the
 * zoom and rotate flags turn the current ship. Accept or a click either unlocks the ship with
 * purchase points or returns to the main menu. Instances share the static SELECTED and COUNTDOWN
 * fields. The instance whose goToGame equals SELECTED has focus, is drawn yellow and reads input,
 * and vertical input flips SELECTED to hand focus over.
 */
using UnityEngine;

public class ShipGallery : MonoBehaviour
{
    public bool goToGame;
    public TextMesh text;
    public TextMesh price;
    public TextMesh current;

    /// <summary>
    /// Shared input cooldown in seconds, counted down only by the focused instance.
    /// </summary>
    private static float COUNTDOWN = 0;
    private static bool SELECTED = false;

    public SelectionScreen camera;
    public GameObject overlay;
    /// <summary>
    /// Accept counts once per press: it must be released first, also when the screen opens with it
    /// held, so focus moving to the back entry after a purchase does not leave the screen.
    /// </summary>
    private bool acceptAxisInUse = true;

    private bool zoomIn;
    private bool zoomOut;
    private bool rotateCCW;
    private bool rotateCW;
    public GameObject[] ships;
    public GameObject infoPanel;
    /// <summary>
    /// Start pose of each ship. It is used to undo zoom and rotation and as the zoom reference.
    /// </summary>
    private Quaternion[] rotations;
    private Vector3[] positions;

    // Use this for initialization
    void Start()
    {
        if (ships.Length > 0)
        {
            rotations = new Quaternion[ships.Length];
            positions = new Vector3[ships.Length];
            for (int i = 0; i < ships.Length; i++)
            {
                rotations[i] = ships[i].transform.rotation;
                positions[i] = ships[i].transform.position;
            }
        }

        SELECTED = true;
        if (Library.translation == null)
        {
            Library.translation = new MenuTranslation();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every ship except the current one is put back to its start pose, so leaving a ship
        // resets its zoom and rotation.
        for (int i = 0; i < ships.Length; i++)
        {
            if (Library.ship != i)
            {
                ships[i].transform.position = positions[i];
                ships[i].transform.rotation = rotations[i];
            }
        }

        if (goToGame)
        {
            if (Library.unlockedShips[Library.ship])
            {
                text.text = string.Empty;
                price.text = string.Empty;
                current.text = string.Empty;
                // An owned ship shows no price and moves focus to the back entry.
                SELECTED = false;
            }
            else
            {
                text.text = Library.translation.Translate("Unlock");
                price.text = string.Empty + Library.shipCosts[Library.ship] + " PTS";
                current.text = Library.translation.Translate("CURRENT") + " " + Library.purchasePoints + " PTS";
                // Green when affordable, e.g. 1200 points against a 1000 cost, and red otherwise.
                if (Library.purchasePoints >= Library.shipCosts[Library.ship])
                {
                    current.color = Color.green;
                }
                else
                {
                    current.color = Color.red;
                }
            }
        }
        if (SELECTED == goToGame)
        {
            text.color = new Color(1, 1, 0);
            if (Input.GetAxisRaw("Vertical") != 0 && COUNTDOWN <= 0)
            {
                SELECTED = !SELECTED;
                // The cooldown stops one held stick from toggling focus every frame.
                COUNTDOWN = 0.3f;
            }
            else if (Input.GetAxisRaw("Horizontal") > 0.3f && COUNTDOWN <= 0)
            {
                // Wraps forward, so ship 4 goes to 0. The camera target x is the index times 100,
                // e.g. 2 gives 200.
                Library.ship = (Library.ship + 1) % 5;
                camera.SetCandidatePos(new Vector3(Library.ship * 100, 1, -10));
                COUNTDOWN = 0.5f;
            }
            else if (Input.GetAxisRaw("Horizontal") < -0.3f && COUNTDOWN <= 0)
            {
                // Wraps backward, so ship 0 goes to 4.
                Library.ship = Library.ship - 1 < 0 ? 4 : Library.ship - 1;
                camera.SetCandidatePos(new Vector3(Library.ship * 100, 1, -10));
                COUNTDOWN = 0.5f;
            }
            if (Input.GetAxis("Accept") > 0 && !acceptAxisInUse)
            {
                Activate();
            }
            COUNTDOWN -= Time.deltaTime;
        }
        else
        {
            text.color = Color.white;
        }
        // Updated after the check, so one press activates at most once.
        acceptAxisInUse = Input.GetAxis("Accept") > 0;
        if (zoomIn)
        {
            // The offset from the start z is kept between -10 and 10, moving at 10 units per
            // second.
            if (ships[Library.ship].transform.position.z - positions[Library.ship].z > -10)
            {
                ships[Library.ship].transform.position -= Vector3.forward * 10 * Time.deltaTime;
            }
        }
        if (zoomOut)
        {
            if (ships[Library.ship].transform.position.z - positions[Library.ship].z < 10)
            {
                ships[Library.ship].transform.position += Vector3.forward * 10 * Time.deltaTime;
            }
        }
        if (rotateCCW)
        {
            ships[Library.ship].transform.Rotate(0, -90 * Time.deltaTime, 0);
        }
        if (rotateCW)
        {
            ships[Library.ship].transform.Rotate(0, 90 * Time.deltaTime, 0);
        }
    }

    void OnMouseDown()
    {
        Activate();
    }

    private void Activate()
    {
        if (goToGame)
        {
            // Buys only a locked, affordable ship. For example, 1500 points and a cost of 1000
            // leave 500, and both points and unlocks are saved at once.
            if (!Library.unlockedShips[Library.ship] && Library.purchasePoints >= Library.shipCosts[Library.ship])
            {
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

    public void ZoomIn(bool zi)
    {
        zoomIn = zi;
    }
    public void ZoomOut(bool zo)
    {
        zoomOut = zo;
    }
    public void RotateCW(bool cw)
    {
        rotateCW = cw;
    }
    public void RotateCCW(bool ccw)
    {
        rotateCCW = ccw;
    }
    public void ToggleInfo()
    {
        infoPanel.SetActive(!infoPanel.activeSelf);
    }
}
