using UnityEngine;

/// <summary>
/// Holds three prisms together and carries them at the target. Once any prism is gone each
/// survivor breaks off and chases the target alone (see AxiomPrism).
/// </summary>
public class AxiomPrismGroup : MonoBehaviour {

    public AxiomPrism prism1;
    public AxiomPrism prism2;
    public AxiomPrism prism3;
    public GameObject target;
    public float speed;

    // Use this for initialization
    private void Start () {
        if (target == null)
            target = GameObject.FindGameObjectWithTag("Player");
    }

    private void Update () {
        if (Library.action && target != null && CheckGroup()) {
            transform.LookAt(target.transform.position);
            transform.Translate(0, 0, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// True while all three prisms exist and are alive.
    /// </summary>
    public bool CheckGroup() {
        return prism1 != null && prism1.alive
            && prism2 != null && prism2.alive
            && prism3 != null && prism3.alive;
    }
}
