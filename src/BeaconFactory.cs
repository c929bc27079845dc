/*
 * A beacon that reacts when the player enters its trigger. It adds to Library.progress and starts
 * fading. It spawns botInstances copies of each named bot resource at a random point at the given
 * distance from its center. Then it activates the next beacon, or clears the heading target if
 * there is no next one.
 */
using UnityEngine;

public class BeaconFactory : Beacon {

	public string[] botNames;
	public int botInstances;
	public float distance;

	private void Start () {
	
	}
	private void Update () {
		base.Update();
	}
	private void OnTriggerEnter(Collider collider) {
		if(collider.tag == "Player") {
			Library.progress++;

			fade = 1.0F;
			disipate = true;

			gameObject.GetComponent<SphereCollider>().enabled = false;

			for(int i = 0; i < botNames.Length; i++) {
				for(int j = 0; j < botInstances; j++) {
					GameObject bot = (GameObject) Instantiate(Resources.Load(botNames[i]), transform.position + Random.onUnitSphere*distance, Random.rotation);
					bot.GetComponent<Bot>().SetID(++Bot.ID);
					bot.GetComponent<Bot>().original = true;
				}
			}
			if(next != null) {
				next.Activate();
			}else{
				heading.target = null;
			}
		}
	}
}
