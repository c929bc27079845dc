using UnityEngine;

public class SpeedDamp : MonoBehaviour {

    public float damp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Speed is scaled by (1 - damp*dt) on each physics step inside the zone. For example, damp 2
    /// at dt 0.02 keeps 96%.
    /// </summary>
    void OnTriggerStay(Collider collider) {
        if (collider.tag == "Player")
            collider.GetComponent<Controller>().speed *= (1 - damp * Time.deltaTime);
    }
}
