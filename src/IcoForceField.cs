using UnityEngine;

/// <summary>
/// The field that closes round a gauntlet. Its placed scale is the closed size; open, it is
/// expansion times larger and hidden.
/// </summary>
public class IcoForceField : MonoBehaviour {

    public float expansion = 10;
    public float easing = 2;

    private Vector3 closedScale;
    private Vector3 targetScale;

    // Starts open, before any level script can call in.
    private void Awake () {
        closedScale = transform.localScale;
        targetScale = closedScale * expansion;
        transform.localScale = targetScale;
        SetVisible(false);
    }

    private void Update () {
        transform.localScale = Vector3.Lerp(transform.localScale, targetScale, easing * Time.deltaTime);
    }

    public void Collapse() {
        targetScale = closedScale;
        SetVisible(true);
    }

    public void Expand() {
        targetScale = closedScale * expansion;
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
