/*
 * Fires a slightly scattered bullet while primary fire is held, rate-limited by fireRate.
 */
using UnityEngine;

public class Minigun : MonoBehaviour
{
	public float fireRate = 0.2F;
	private float lastTime = 0;

	public ShipController controller;

	int id;

	void Start()
	{
		id = controller.id;
	}

	void Update()
	{
		if(controller.fire1 && Library.action)
		{
			float time = Time.time;

			// The gap is twice fireRate: the default 0.2 allows a shot every 0.4 seconds.
			if(lastTime + fireRate * 2 < time)
			{
				Fire();

				lastTime = time;
			}
		}
	}

	void Fire()
	{
		GameObject g = (GameObject) Instantiate(Resources.Load("AmmoMinigun"), transform.position, transform.rotation);

		g.transform.Rotate(Random.Range(-.5f, .5f), Random.Range(-.5f, .5f), Random.Range(-3, 3));

		g.GetComponent<Proyectile>().SetID(id);
	}
}
