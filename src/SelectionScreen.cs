/*
 * Glides the selection camera toward a target set by the ship controls and picks the field of view
 * from the aspect ratio.
 */
using UnityEngine;

public class SelectionScreen : MonoBehaviour {

    public Vector3 candidatePos;
    public Camera camera;

	// Use this for initialization
	void Start () {
        AdjustFOV();
        candidatePos = transform.position;
        Library.ship = 0;

	}
	
	// Update is called once per frame
	void Update () {
        // Each frame covers 10% of the remaining distance, so the motion slows near the target.
        transform.position = Vector3.Lerp(transform.position, candidatePos, 0.1f);
	}

    public void SetCandidatePos(Vector3 newPos) {
        candidatePos = newPos;
    }

    private void AdjustFOV() {
        if (camera.aspect <= 1.5f) camera.fieldOfView = 90;
        else if (camera.aspect < 1.8f) camera.fieldOfView = 70;
        else camera.fieldOfView = 60;
    }
}
