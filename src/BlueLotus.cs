/*
 * Enemy that circles the tagged player and drops magnetic pollen mines. Each action frame, Update
 * picks a new random offset every 5 seconds and lays a mine on a random timer. It then calls
 * Chase, which rolls and pitches toward the player plus that offset, sets fire by whether the
 * point is in front, and moves forward at a constant speed.
 */
using UnityEngine;

public class BlueLotus : Bot {
	public GameObject target;
	public bool engaging;
	public float maxSpeed;
	public float speed;
	public float acceleration;
	public float handling;
	public float targetDistance;
	Vector3 targetPosition;
	Vector3 candidateTarget;
	float fireTimer = 5;
	float retargetReset;

	void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update () {
		base.Update();
		if (Library.active && Library.action) {
			if (target != null && retargetReset <= 0) {
				// The offset has length targetDistance in a random direction, so the aim point
				// sits away from the player rather than on it.
				candidateTarget = Random.onUnitSphere*targetDistance;
				retargetReset = 5;
			}
			retargetReset -= Time.deltaTime;
			if (fireTimer < 0) {
				// The integer overload returns 1 to 4, so mines come one to four seconds apart.
				fireTimer = Random.Range (1, 5);
				GameObject delta;
				delta = (GameObject)Instantiate (Resources.Load ("AmmoPolenMine"), transform.position, Quaternion.identity);
				delta.GetComponent<PolenMine> ().magnetic = true;
				delta.GetComponent<PolenMine> ().speed = 20;
				delta.GetComponent<PolenMine> ().lifeTime = 5;
				delta.GetComponent<PolenMine> ().damage = 5;
			} else {
				fireTimer -= Time.deltaTime;
			}
			Chase ();
		}
	}
	void Chase () {
		if (target != null) {
			// Local coordinates: z is ahead, x right, y up. It rolls until the point is within 0.5
			// of the pitch plane, then pitches toward it, and a point behind always pitches.
			// Example: local (3,0,10) rolls, later (0.2,4,10) pitches up.
			targetPosition = transform.InverseTransformPoint (target.transform.position + candidateTarget);
			if (targetPosition.z < 0) {
				transform.Rotate (-handling * Time.deltaTime, 0, 0);
			} else if (targetPosition.x > 0.5f) {
				transform.Rotate (0, 0, -handling * Time.deltaTime);
			} else if (targetPosition.x < -0.5f) {
				transform.Rotate (0, 0, handling * Time.deltaTime);
			} else if (targetPosition.y > 0.5f) {
				transform.Rotate (-handling * Time.deltaTime, 0, 0);
			} else if (targetPosition.y < -0.5f) {
				transform.Rotate (handling * Time.deltaTime, 0, 0);
			}
			// Fire is on only while the point is ahead and within 15 units sideways and
			// vertically.
			if (targetPosition.x > -15 && targetPosition.x < 15 && targetPosition.y > -15 && targetPosition.y < 15 && targetPosition.z > 0) {
				SetFire (true);
			} else {
				SetFire (false);
			}
			cc.Move (transform.forward * speed * Time.deltaTime);
		}
	}
}
