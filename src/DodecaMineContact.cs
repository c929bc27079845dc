using UnityEngine;

public class DodecaMineContact : MonoBehaviour {
	public DodecaMine mine;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay(Collider collider){
		// The player, or any bot with a different id from the mine's controller, lights the fuse.
		if(collider.gameObject.tag == "Player" || (collider.tag == "Bot" && collider.gameObject.GetComponent<Bot>().id != mine.controller.id)){
			mine.exploding = true;
		}
	}
}
