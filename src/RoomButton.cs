using UnityEngine;

public class RoomButton : MonoBehaviour {

    public int id;
    public string name;
    public RoomInfo info;
    public bool check;

    private static int OFFSET = 0;

	// Use this for initialization
	void Start () {
        check = true;
	}
	
	// Update is called once per frame
	void Update () {
        // Stacks buttons downward by id: id 0 sits at y 2, id 3 at y -1, all shifted by OFFSET.
        transform.position = new Vector3(transform.position.x, 2 - id + OFFSET, transform.position.z);
	}

    void Select() { 
        
    }
}
