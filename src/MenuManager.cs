/// <summary>
/// Menu option numbers, each the MainMenuButton.Activate case that does what its name says.
/// </summary>
public class MenuManager
{
    public const int INDEX_CUSTOMIZE_CONTROLS = 20;
    public const int INDEX_RESUME_GAME = 101;
    public const int INDEX_RETURN_TO_MENU = 102;
    public const int INDEX_EXIT_TO_DESKTOP = 103;
    public const int INDEX_CONFIRM_YES = 109;
    public const int INDEX_CONFIRM_NO = 110;
    // No entry uses these, so after Cancel in the pause menu's confirm dialog the selection snaps back to Resume.
    public const int INDEX_CONTEXT_CONFIRM_YES = 111;
    public const int INDEX_CONTEXT_CONFIRM_NO = 112;
    // "Back To Main Menu": leaves the lobby for the main menu.
    public const int INDEX_CANCEL_JOIN_MATCH = 223;
}
