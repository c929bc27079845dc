/*
 * Runs a pause menu whose visibility follows the shared Library.action flag. While action is false
 * it shows either the context menu or a confirmation menu, chosen by the static confirm flag.
 * Start hides both menus, instantiates the controls menu from Resources and publishes it through
 * CustomizeControlsMenu.controlMenu. Update recomputes every panel's visibility each frame and
 * moves MainMenuButton.SELECTED onto a button of the visible panel. GoToMain and Exit store a
 * pending action and raise confirm; ConfirmYes acts on that action, ConfirmNo drops it.
 */
using UnityEngine;

public class ContextMenuController : MonoBehaviour {

    public const int GOTOMENU = 1;
    public const int EXIT = 0;

    public GameObject contextMenu;
    public GameObject confirmMenu;

    /// <summary>
    /// Static, so one value is shared by every instance; Update reads it each frame to choose
    /// between the two panels.
    /// </summary>
    public static bool confirm;

    /// <summary>
    /// These are shown only while Library.action is true, which is exactly when both menus are
    /// hidden.
    /// </summary>
    public GameObject[] hiddenElements;

    private CustomizeControlsMenu controlsMenu;

    private int action;

    void Start() {
        confirmMenu.SetActive(false);
        contextMenu.SetActive(false);
        confirm = false;

        // This needs a Resources prefab named UICustomizeControlsMenu that carries a
        // CustomizeControlsMenu component; otherwise the GetComponent result is null and Update
        // fails on controlsMenu.canvas.
        GameObject controls = (GameObject)Instantiate(Resources.Load("UICustomizeControlsMenu"));
        controlsMenu = controls.GetComponent<CustomizeControlsMenu>();
        CustomizeControlsMenu.controlMenu = controlsMenu;
        controlsMenu.canvas.SetActive(false);
    }

    void Update() {

        if (Library.action) {
            controlsMenu.canvas.SetActive(false);
        }

        // With action false, confirm chooses exactly one panel; with action true, both panels are
        // hidden.
        contextMenu.SetActive(!Library.action && !confirm);
        confirmMenu.SetActive(!Library.action && confirm);

        for (int i = 0; i < hiddenElements.Length; i++) {
            hiddenElements[i].SetActive(Library.action);
        }

        if (!Library.action) {

            // A selection left from another menu is reset to Resume, so navigation starts on a
            // button of the context menu.
            if (!confirm && 
                MainMenuButton.SELECTED != MenuManager.INDEX_RESUME_GAME &&
                MainMenuButton.SELECTED != MenuManager.INDEX_RETURN_TO_MENU &&
                MainMenuButton.SELECTED != MenuManager.INDEX_EXIT_TO_DESKTOP &&
                MainMenuButton.SELECTED != MenuManager.INDEX_CUSTOMIZE_CONTROLS &&
                MainMenuButton.SELECTED != MenuManager.INDEX_CONTEXT_CONFIRM_NO &&
                MainMenuButton.SELECTED != MenuManager.INDEX_CONTEXT_CONFIRM_YES) {
                MainMenuButton.SELECTED = MenuManager.INDEX_RESUME_GAME;
            }
            else if (confirm && MainMenuButton.SELECTED != MenuManager.INDEX_CONFIRM_NO && MainMenuButton.SELECTED != MenuManager.INDEX_CONFIRM_YES) {
                MainMenuButton.SELECTED = MenuManager.INDEX_CONFIRM_YES;
            }

            // While Customize Controls is selected and its canvas is open, this overrides the
            // assignment above and hides the context menu.
            if (MainMenuButton.SELECTED == MenuManager.INDEX_CUSTOMIZE_CONTROLS) {
                contextMenu.SetActive(!controlsMenu.canvas.activeSelf);
            }

        }
    }

    public void Resume() {
        // ReferenceEquals skips Unity's overloaded null check, so a destroyed but still referenced
        // menu passes this test.
        if (!ReferenceEquals(CustomizeControlsMenu.controlMenu, null)) {
            CustomizeControlsMenu.controlMenu.canvas.SetActive(false);            
        }
        Library.action = true;
        confirmMenu.SetActive(false);
    }

    public void GoToMain() {
        action = GOTOMENU;
        confirm = true;
    }

    public void Exit() {
        action = EXIT;
        confirm = true;
    }

    public void ConfirmNo() {
        confirm = false;
    }

    public void ConfirmYes() {
        // Any value other than GOTOMENU or EXIT falls through and does nothing.
        switch (action) {
            case GOTOMENU:
                print("Return To Menu");
                break;
            case EXIT:
                print("Exit to Desktop");
                break;
        }
    }
}
