/*
 * Enemy that flies at constant speed toward a point targetDistance ahead of the player's facing,
 * plus a random offset renewed every 10 seconds. It drops its ammo resource every 1 to 4 seconds,
 * the first after 5.
 */
using UnityEngine;

public class Lotus : Bot {
	public GameObject target;
	public bool engaging;
	public float maxSpeed;
	public float speed;
	public float acceleration;
	public float handling;
	public float targetDistance;
	public float noiseDistance;
	Vector3 targetPosition;
	Vector3 noise;
	float noiseReset;
	public string ammo;
	float fireTimer = 5;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {
		base.Update();
		if(Library.active && Library.action){
			if (noiseReset < 0) {
				noiseReset = 10;
				noise = Random.onUnitSphere * noiseDistance;
			} else {
				noiseReset -= Time.deltaTime;
			}
			if(fireTimer < 0 && ammo!=string.Empty){
				fireTimer = Random.Range(1,5);
				Instantiate(Resources.Load(ammo),transform.position,Quaternion.identity);
			}else{
				fireTimer -= Time.deltaTime;
			}
			if (target != null) {
				// Aiming ahead of the player's facing makes the bot cut in front of it rather than
				// trail it.
				Vector3 trueTarget = target.transform.position + target.transform.forward * targetDistance + noise;
				transform.LookAt (trueTarget);
				cc.Move (transform.forward * speed * Time.deltaTime);
			}
		}
	}
}
