using UnityEngine;

public class SelectionArrow : MonoBehaviour {

    public int ship;
    public SelectionScreen camera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown() {
        // Ship views are 100 units apart on x, so ship 2 centres at x 200.
        camera.SetCandidatePos(new Vector3(ship * 100, 1, -10));
        Library.ship = ship;
    }
}
