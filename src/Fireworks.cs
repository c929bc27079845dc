using UnityEngine;

/// <summary>
/// DeathMillEye's shell. It flies at its target point and bursts into shots in random directions
/// that carry its id, so they spare the eye that fired it.
/// </summary>
public class Fireworks : Bot {

	public Vector3 target;
	public float speed = 50;
	public int shots = 20;
	public float damage = 0.5f;
	/// <summary>
	/// Seconds of unpaused flight before it bursts anyway.
	/// </summary>
	public float lifeTime = 5;
	public float burstDistance = 2;

	// Update is called once per frame
	void Update () {
		base.Update();
		if(Library.action) {
			lifeTime -= Time.deltaTime;
			float step = speed * Time.deltaTime;
			// A step longer than the distance left would overshoot, so it bursts instead.
			if(lifeTime <= 0 || Vector3.Distance(transform.position, target) <= Mathf.Max(step, burstDistance)) {
				Burst();
				return;
			}
			transform.LookAt(target);
			transform.position += transform.forward * step;
		}
	}

	void Burst() {
		for(int i = 0; i < shots; i++) {
			GameObject shot = (GameObject)Instantiate(Resources.Load("AmmoVulcan"), transform.position, Random.rotation);
			shot.GetComponent<Proyectile>().SetID(id);
			shot.GetComponent<Proyectile>().damage = damage;
		}
		Destroy(gameObject);
	}
}
