using UnityEngine;

/// <summary>
/// The field that closes round a gauntlet. Its placed scale is the closed size; open, it is
/// expansion times larger and hidden. Closed, it keeps the player inside its shell (radius half
/// its scale).
/// </summary>
public class IcoForceField : MonoBehaviour {

    public float expansion = 10;
    public float easing = 2;

    private Vector3 closedScale;
    private Vector3 targetScale;
    // Set while closed: the player held inside the shell.
    private GameObject player;

    // Starts open, before any level script can call in.
    private void Awake () {
        closedScale = transform.localScale;
        targetScale = closedScale * expansion;
        transform.localScale = targetScale;
        SetVisible(false);
    }

    private void Update () {
        transform.localScale = Vector3.Lerp(transform.localScale, targetScale, easing * Time.deltaTime);
        if (player == null)
            return;
        float radius = transform.localScale.x * 0.5f;
        Vector3 offset = player.transform.position - transform.position;
        if (offset.magnitude > radius)
            player.transform.position = transform.position + offset.normalized * radius;
    }

    public void Collapse() {
        targetScale = closedScale;
        player = GameObject.Find("Player");
        SetVisible(true);
    }

    public void Expand() {
        targetScale = closedScale * expansion;
        player = null;
        SetVisible(false);
    }

    public void ChangeColor(Color color) {
        Renderer shell = GetComponent<Renderer>();
        if (shell != null)
            shell.material.color = color;
    }

    private void SetVisible(bool visible) {
        Renderer shell = GetComponent<Renderer>();
        if (shell != null)
            shell.enabled = visible;
    }
}
