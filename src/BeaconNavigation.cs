/*
 * A beacon cleared by flying into it: it fades, lights the next beacon, and adds to
 * Library.progress only when its progress flag is set.
 */
using UnityEngine;

public class BeaconNavigation : Beacon {
	
	private void Start () {
		base.Start();
	}
	public void Update () {
		base.Update();
	}
	private void OnTriggerEnter(Collider collider) {
		if(collider.tag == "Player") {

			fade = 1.0F;
			disipate = true;

			gameObject.GetComponent<SphereCollider>().enabled = false;

			if(next != null) {
				next.Activate();
			}
			
			if(progress) {
				Library.progress++;
			}
		}
	}
}
