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
    // The pause menu's confirm dialog uses the same Yes and No cases.
    public const int INDEX_CONTEXT_CONFIRM_YES = INDEX_CONFIRM_YES;
    public const int INDEX_CONTEXT_CONFIRM_NO = INDEX_CONFIRM_NO;
    // "Back To Main Menu": leaves the lobby for the main menu.
    public const int INDEX_CANCEL_JOIN_MATCH = 223;
}
