using UnityEngine;

/// <summary>
/// HUD arrow pointing at the next beacon; hidden while there is none.
/// </summary>
public class HeadingMarker : MonoBehaviour {

    public GameObject target;

    private void Update () {
        Renderer arrow = GetComponentInChildren<Renderer>();
        if (arrow != null)
            arrow.enabled = target != null;

        if (target != null)
            transform.LookAt(target.transform.position);
    }
}
