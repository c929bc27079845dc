/*
 * A beacon cleared by shooting it: a Bullet hit while it is not already fading starts the fade,
 * activates the next beacon or clears the heading, and counts progress if flagged.
 */
using UnityEngine;

public class BeaconTarget : Beacon {
	private void Start () {
		base.Start();
	}
	public void Update () {
		base.Update();
	}
	private void OnTriggerEnter(Collider collider) {
		if(collider.tag == "Bullet" && !disipate) {
			fade = 1.0F;
			disipate = true;

			gameObject.GetComponent<SphereCollider>().enabled = false;

			if(next != null) {
				next.Activate();
			}else{
				heading.target = null;
			}
			
			if(progress) {
				Library.progress++;
			}
		}
	}
}
