using UnityEngine;

/// <summary>
/// The player's camera. SetShake jolts it about its resting local position; the jolt shrinks by
/// decay every second until it is gone.
/// </summary>
public class PlayerCamera : MonoBehaviour {

    public float decay = 0.5f;

    private float shake;
    private Vector3 restPosition;

    private void Awake () {
        restPosition = transform.localPosition;
    }

    private void Update () {
        if (shake > 0) {
            shake = Mathf.Max(shake - decay * Time.deltaTime, 0);
            transform.localPosition = restPosition + Random.insideUnitSphere * shake;
        }
    }

    /// <summary>
    /// A weaker shake does not cut short a stronger one still running.
    /// </summary>
    public void SetShake(float shake) {
        this.shake = Mathf.Max(this.shake, shake);
    }
}
