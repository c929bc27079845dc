using UnityEngine;

/// <summary>
/// Animates the camera in the Main Menu.
/// </summary>
public class MenuCamera : MonoBehaviour
{
    /// <summary>
    /// The candidate position.
    /// </summary>
    public Vector3 candidatePos;
    /// <summary>
    /// The camera.
    /// </summary>
    public Camera camera;

    /// <summary>
    /// Start this instance.
    /// </summary>
    /// <remarks>
    /// Ajust the FOV level depending on the game resolution using a certain aspect.
    /// Show the mouse cursor to select a menu entry.
    /// </remarks>
    void Start()
    {
        // Any highlight from before is reset to the first main menu entry.
        MainMenuButton.SELECTED = 0;
        AdjustFOV();
        candidatePos = new Vector3(0, 0, 0);
        Cursor.visible = true;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    /// <remarks>
    /// Move the camera smoothly towards its candidate position.
    /// </remarks>
    void Update()
    {
        // Moves 5% of the remaining distance each frame, so it slows near the target and depends
        // on frame rate.
        transform.position = Vector3.Lerp(transform.position, candidatePos, 0.05f);
    }

    /// <summary>
    /// Sets the candidate position.
    /// </summary>
    /// <param name="newPosition">New position.</param>
    public void SetCandidatePosition(Vector3 newPosition)
    {
        candidatePos = newPosition;
    }

    /// <summary>
    /// Adjusts the FOV.
    /// </summary>
    /// <remarks>
    /// Prove the game resolution.
    /// </remarks>
    private void AdjustFOV()
    {
        // Aspect 1.5 or less, e.g. 4:3, gets the wider 90 field of view; widescreen gets 70.
        if (camera.aspect <= 1.5f)
        {
            camera.fieldOfView = 90;
        }
        else
        {
            camera.fieldOfView = 70;
        }
    }
}
