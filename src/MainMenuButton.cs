/*
 * Drives one entry of a 3D text menu. Each instance holds an option number and shows a label
 * localized through Library.translation. When its option equals the shared static SELECTED, it
 * reads axis, ControlLayout and Accept input to move SELECTED along the prev/next links or to run
 * Activate. Activate switches on the option to pan the MenuCamera to another submenu and preselect
 * its first entry, to change Library settings, or to load a scene. All instances share SELECTED,
 * the input countdown, the overlay flag, the candidate locale and the pending confirm target, so
 * one entry acts per frame and a choice made on one button can take effect through another.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainMenuButton : MonoBehaviour
{
    //menu buttons

    const int MAINMENU = 0;
    const int EXIT = 1;

    /// <summary>
    /// Option number of the highlighted entry, shared by every button. An entry reacts to keys only
    /// while this equals its own option, and Activate sets it to the first option of the submenu it
    /// pans to.
    /// </summary>
    public static int SELECTED = 0;

    /// <summary>
    /// Picks both the label rule in Translate and the action in Activate. Matching options and
    /// selection by number means the option numbers set in the scene must agree with the cases
    /// below.
    /// </summary>
    public int option = 0;
    public int var = -1;
    public MenuCamera camera = null;

    public TextMesh text;

    /// <summary>
    /// Neighbours for navigation: right, down and MenuDown move to next, while left, up and MenuUp
    /// move to prev. A null link leaves SELECTED unchanged, so the ends of a menu don't wrap.
    /// </summary>
    public MainMenuButton prev = null;
    public MainMenuButton next = null;

    /// <summary>
    /// While true, every button ignores keys and hover and is drawn white. ShowOverlay sets it and
    /// HideOverlay clears it.
    /// </summary>
    public static bool overlayOn = false;
    /// <summary>
    /// Seconds left before another move or accept is read. It is static so that the neighbour a
    /// move selects can't move again in the same frame. A move sets it to 0.3 and Activate from
    /// keys sets it to 1.0.
    /// </summary>
    private static float countdown = 0;

    private bool axisDown = false;
    //Graphics Menu Variables
    public static Resolution res;

    //language option
    public static Library.Locale candidateLocale;

    public GameObject overlay;
    public EventSystem eventSystem;

    /// <summary>
    /// Static because the button that asks for confirmation (102 or 103) and the one that confirms
    /// (109) are different instances. A value of 0 reloads the main menu and 1 quits.
    /// </summary>
    private static int nextScene;

    /// <summary>
    /// Set at the end of each Update when the mouse moved this frame. Hovering can then take the
    /// selection away from keyboard navigation only while the cursor is actually moving.
    /// </summary>
    private bool mouseMoved = false;
    // Use this for initialization
    void Start()
    {
        var = -1;
        // Snapshot the current resolution and language. Language changes are staged in
        // candidateLocale and applied only by options 96-99.
        res = Screen.currentResolution;
        candidateLocale = Library.locale;
        // The first button to start finds no layout and instantiates one from the UIMouseControl
        // prefab; later buttons see it already set.
        if (ReferenceEquals(ControlLayout.layout, null))
        {
            GameObject layoutGameObject 
                = (GameObject)Instantiate(Resources.Load("UIMouseControl"), Vector3.zero, Quaternion.identity);
            ControlLayout.layout = layoutGameObject.GetComponent<ControlLayout>();
           
        }
        // Translate below dereferences Library.translation for most options, so it must exist
        // before the first label is built.
        if (Library.translation == null)
        {
            Library.translation = new MenuTranslation();
        }
        Translate();
    }

    /// <summary>
    /// Rebuilds the label from settings for the setting and level entries, and otherwise translates
    /// the current text in place. The fallback relies on Translate returning its input for unknown
    /// keys, so text that is already localized passes through unchanged unless it is itself a key.
    /// </summary>
    void Translate()
    {
        if (option == 22)
        {
            string a = "Sensitivity";
            if (Library.locale != Library.Locale.EN)
            {
                if (Library.translation == null)
                {
                    Library.translation = new MenuTranslation();
                }
                a = Library.translation.Translate(a);
            }
            // Example: with sensitivity 1.5 under EN the label reads "Sensitivity: x1.5".
            text.text = a + ": x" + Library.sentitivity;
        }
        else if (option == 21)
        {
            if (Library.invertY == 1)
            {
                text.text = "Invert Y Axis: Yes";
            }
            else
            {
                text.text = "Invert Y Axis: No";
            }
            if (Library.locale != Library.Locale.EN)
            {
                if (Library.translation == null)
                {
                    Library.translation = new MenuTranslation();
                }
                text.text = Library.translation.Translate(text.text);
            }
        }
        else if (option == 26)
        {
            text.text = Library.translation.Translate("Language") + ":";
            // Shows the staged candidate rather than Library.locale, so the label reflects a
            // toggle before it is committed.
            if (candidateLocale == Library.Locale.EN)
            {
                text.text += "English";
            }
            if (candidateLocale == Library.Locale.ES)
            {
                text.text += "Español";
            }
        }
        else if (option >= 301 && option <= 320)
        {
            string str = "Level";
            str = Library.translation.Translate(str);
            // The level number is option minus 300, appended with no space: option 307 shows
            // "Level7", or "Nivel7" under ES.
            text.text = str + (option-300);
        }
        else
        {
            text.text = Library.translation.Translate(text.text);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame so labels follow locale and setting changes without a scene reload.
        Translate();
        /*Select*/
        if (SELECTED == option && overlayOn == false)
        {
            text.color = new Color(1, 1, 0);
            // Locked entries can still be highlighted but are drawn gray. The checks mirror the
            // gates in Activate; for example, option 305 is gated by challengeProgress[3].
            if (option == 402 && !Library.arcadeProgress[0])
            {
                text.color = Color.gray;
            }
            else if (option == 501 && !Library.arcadeProgress[0])
            {
                text.color = Color.gray;
            }
            else if (option == 502 && !Library.arcadeProgress[1])
            {
                text.color = Color.gray;
            }
            else if (option >= 302 && option <= 320 && !Library.challengeProgress[option - 302])
            {
                text.color = Color.gray;
            }
	        // Only one direction is handled per frame. Each move arms the shared countdown, so
	        // holding a direction steps once every 0.3 seconds.
	        if (Input.GetAxisRaw("Horizontal") > 0.1f && countdown <= 0)
	        {
	            countdown = 0.3f;
	            if (next != null)
	            {
	                SELECTED = next.option;
	            }
	        }
	        else if (Input.GetAxisRaw("Horizontal") < -0.1f && countdown <= 0)
	        {
	            countdown = 0.3f;
	            if (prev != null)
	            {
	                SELECTED = prev.option;
	            }
	        }
	        else if (Input.GetAxisRaw("Vertical") < -0.1f && countdown <= 0)
	        {
	            countdown = 0.3f;
	            if (next != null)
	            {
	                SELECTED = next.option;
	            }
	        }
	        else if (Input.GetAxisRaw("Vertical") > 0.1f && countdown <= 0)
	        {
	            countdown = 0.3f;
	            if (prev != null)
	            {
	                SELECTED = prev.option;
	            }
	        }
            else if (ControlLayout.Pressed("MenuDown") && countdown <= 0)
            {
                countdown = 0.3f;
                if (next != null)
                {
                    SELECTED = next.option;
                }
            }
            else if (ControlLayout.Pressed("MenuUp") && countdown <= 0)
            {
                countdown = 0.3f;
                if (prev != null)
                {
                    SELECTED = prev.option;
                }
            }

	        // The decrement comes after the move checks, so a move made this frame normally leaves
	        // countdown positive and blocks the accept below.
	        if (countdown > 0)
	        {
	            countdown -= Time.deltaTime;
	        }

	        if (Input.GetAxis("Accept") > 0 && countdown <= 0)
	        {
	            // A full second of lockout keeps a held Accept from also triggering the entry that
	            // this action selects in the next submenu.
	            countdown = 1.00f;
	            Activate();
	        }
            else if (ControlLayout.Pressed("Accept") && countdown <= 0)
            {
                countdown = 1.00f;
                Activate();
            }
        }
        else
        {
            // Not selected, or an overlay is open: draw white and read no input.
            text.color = Color.white;
        }
        mouseMoved = (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0);
    }

    void OnMouseOver()
    {
        // Hover selects this entry only while the mouse is moving and no overlay is open.
        if (mouseMoved && overlayOn == false)
        {
            SELECTED = option;
        }
    }

    void OnMouseDown()
    {
        // A click activates directly, whatever SELECTED or the countdown hold.
        if (overlayOn == false)
        {
            Activate();
        }
    }

    /// <summary>
    /// Performs this entry's action. Submenu entries pan the camera via SetCandidatePosition and
    /// set SELECTED to the target submenu's first option, so keyboard focus follows the view.
    /// </summary>
    void Activate()
    {
        string str = string.Empty;
        switch (option)
        {
            //main menu options
            case 0:
                camera.SetCandidatePosition(new Vector3(80, 0, 0));
                SELECTED = 6;
                break;
            case 1:
                camera.SetCandidatePosition(new Vector3(-80, 0, 0));
                SELECTED = 11;
                break;
            case 2:
                camera.SetCandidatePosition(new Vector3(0, -60, 0));
                SELECTED = 24;
                break;
            case 3: Application.LoadLevel("00_ShowCredits"); break;
            case 4:
                camera.SetCandidatePosition(new Vector3(160, 0, 0));
                SELECTED = 401;
                break;
            case 5:
                // Game modes store the destination level in Library.levelName and go through ship
                // selection first.
                Library.levelName = "03_Survival";
                Application.LoadLevel("00_ShipSelection");
                break;
            case 6:
                camera.SetCandidatePosition(new Vector3(160, -50, 0));
                SELECTED = 301;
                break;
            case 7:
                camera.SetCandidatePosition(new Vector3(90, 40, 0));
                SELECTED = 501;
                break;
            case 8:
                Library.levelName = "01_Tutorial";
                Application.LoadLevel("00_ShipSelection");
                break;
            case 10: Library.mode = 1;
                Application.LoadLevel("00_NetworkLobby");
                break;
            case 11: Library.mode = 0;
                Application.LoadLevel("00_NetworkLobby");
                break;
            case 12: Application.LoadLevel("00_ShipGallery"); break;
            //options menu
            case 20: CustomizeControlsMenu.ShowControlMenu(); break;
            case 21:
                if (Library.invertY == 1)
                {
                    Library.invertY = -1;
                    text.text = "Invert Y Axis: No";
                }
                else
                {
                    Library.invertY = 1;
                    text.text = "Invert Y Axis: Yes";
                }
                if (Library.locale != Library.Locale.EN)
                {
                    text.text = Library.translation.Translate(text.text);
                }
                break;
            case 22:
                // Cycles 0.5, 1.0 … 3.5 and then wraps: from 3.5, (3.5 + 0.5) % 4 is 0, which the
                // clamp below lifts back to 0.5.
                Library.sentitivity = (Library.sentitivity + 0.50f) % 4;
                if (Library.sentitivity < 0.5f)
                {
                    Library.sentitivity = 0.5f;
                }
                str = "Sensitivity";
                if (Library.locale != Library.Locale.EN)
                {
                    str = Library.translation.Translate(str);
                }
                text.text = str + ": x" + Library.sentitivity;
                break;
            case 23: ShowOverlay(); break;
            case 24: Application.LoadLevel("00_SetControlLayout"); break;
            case 25: Options.SaveOptions(); break;

            case 26:
                // Only the staged candidate toggles between EN and ES here; Library.locale stays
                // as it is until a 96-99 entry is chosen.
                if (candidateLocale == Library.Locale.EN)
                {
                    candidateLocale = Library.Locale.ES;
                }
                else if (candidateLocale == Library.Locale.ES)
                {
                    candidateLocale = Library.Locale.EN;
                }
                text.text = Library.translation.Translate("Language") + ":";
                if (candidateLocale == Library.Locale.EN)
                {
                    text.text += "English";
                }
                if (candidateLocale == Library.Locale.ES)
                {
                    text.text += "Español";
                }
                break;
            case 96:
            case 97:
            case 98:
            case 99:
                camera.SetCandidatePosition(new Vector3(0, 0, 0));
                SELECTED = 0;
                // Leaving options commits a changed language and reloads the main menu so every
                // label is rebuilt in it. With no change, only the camera moves back.
                if (candidateLocale != Library.locale)
                {
                    Library.locale = candidateLocale;
                    Application.LoadLevel("00_MainMenu");
                }
                break;
            //Customize Controls menu
            case 101: Library.action = true; break;
            // Remembers the destination and raises the confirm flag. Option 109 then acts on
            // nextScene, and 110 clears the flag without acting.
            case 102: nextScene = 0; ContextMenuController.confirm = true; break;
            case 103: nextScene = 1; ContextMenuController.confirm = true; break;
            case 109:
                if (nextScene == 0)
                {
                    Application.LoadLevel("00_MainMenu");
                }
                else if (nextScene == 1)
                {
                    Application.Quit();
                }
                break;
            case 110: ContextMenuController.confirm = false; break;
            case -1: Application.Quit(); break;
            //Score menu
            case 220: Application.LoadLevel("00_Score"); break;
            case 221:
            // Retry reloads the level recorded in Library.currentLevel rather than the current
            // levelName.
            case 224: Library.levelName = Library.currentLevel;
                Application.LoadLevel(Library.levelName);
                break;
            case 222:
                Instantiate(Resources.Load("GUILoadingScreen"), new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
                Application.LoadLevel(Library.levelName);
                break;
            case 223:
            case 225: Application.LoadLevel("00_MainMenu");
                break;
            //Challenge Mode Menu
            case 301: Library.levelName = "02_Challenge_01";
                Application.LoadLevel("00_ShipSelection");
                break;
            case 302:
            case 303:
            case 304:
            case 305:
            case 306:
            case 307:
            case 308:
            case 309:
            case 310:
            case 311:
            case 312:
            case 313:
            case 314:
            case 315:
            case 316:
            case 317:
            case 318:
            case 319:
            case 320:
                // Option 302 checks index 0 and 320 checks index 18. The level suffix drops the
                // option's first digit: 305 gives "05" and sets 02_Challenge_05.
                if (Library.challengeProgress[option - 302])
                {
                    string level = ("" + option).Substring(1);
                    Library.levelName = "02_Challenge_" + level;
                    Application.LoadLevel("00_ShipSelection");
                }
                else
                {
                    print("Challenge 1 not cleared");
                }
                break;
            //Arcade Mode Menu
            case 401: Library.levelName = "01_Arcade_01_00";
                Application.LoadLevel("00_ShipSelection");
                break;

            case 402: if (Library.arcadeProgress[0])
                {
                    Library.levelName = "01_Arcade_02_01";
                    Application.LoadLevel("00_ShipSelection");
                }
                else
                {
                    print("Arcade 1 not cleared");
                }
                break;
            case 501:
                if (Library.arcadeProgress[0])
                {
                    Library.levelName = "01_Arcade_01_BOSS";
                    Application.LoadLevel("00_ShipSelection");
                }
                else
                {
                    print("Arcade 1 not cleared");
                }
                break;
            case 502:
                if (Library.arcadeProgress[1])
                {
                    Library.levelName = "01_Arcade_02_BOSS";
                    Application.LoadLevel("00_ShipSelection");
                }
                else
                {
                    print("Arcade 2 not cleared");
                }
                break;
            //back to single player
            case 596:
            case 597:
            case 598:
            case 599:
                camera.SetCandidatePosition(new Vector3(80, 0, 0));
                SELECTED = 6;
                break;
            //Network menu
            case 1001:
                Library.control = 0;
                Application.LoadLevel("00_MainMenu");
                break;
            case 1002:
                Library.control = 1;
                Application.LoadLevel("00_MainMenu");
                break;

            default:
                break;
        }
    }

    private int FindResolution()
    {
        // Linear search of Screen.resolutions for an entry matching the current width and height,
        // ignoring refresh rate. With no match it returns the last index, which is -1 when the
        // list is empty.
        int result = 0;
        while (result < Screen.resolutions.Length &&
                !(Screen.resolutions[result].width == Screen.currentResolution.width 
                    &&
                Screen.resolutions[result].height == Screen.currentResolution.height))
        {
            result++;
        }

        if (result >= Screen.resolutions.Length)
        {
            result = Screen.resolutions.Length - 1;
        }
        return result;
    }
    public void ShowOverlay()
    {
        // Setting the shared flag locks out every button. The EventSystem's first selected object
        // then gets focus, so the overlay's UI starts with a focused control.
        overlayOn = true;
        if (overlay)
        {
            overlay.SetActive(true);
        }

        if (eventSystem != null)
        {
            eventSystem.SetSelectedGameObject(eventSystem.firstSelectedGameObject);
        }
    }

    public void HideOverlay()
    {
        // Clears the lock and sets the selection to this button's option, so focus lands on this
        // entry.
        overlayOn = false;
        SELECTED = option;
        if (overlay)
        {
            overlay.SetActive(false);
        }
    }
}
