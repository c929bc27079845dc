/*
 * Aims a bot's turret at the Player-tagged object and fires AmmoVulcan projectiles every fireRate
 * seconds, each marked with the controller's id. When dampHeight is set, it aims and fires only
 * while the player's height in the controller's local frame is below cannonDampDistance. Otherwise
 * it eases back toward the local rotation it had at Start.
 */
using UnityEngine;

public class AlbatrosCannon : MonoBehaviour
{
	public float fireRate;
	public float damage;

	Quaternion originalRotation;
	float fireTimer;

	public Bot controller;
	public GameObject player;

	public bool dampHeight;
	public float cannonDampDistance = -1;

	public float offsetDistance;

	// Use this for initialization
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		originalRotation = transform.localRotation;
	}

	// Update is called once per frame
	void Update()
	{
		if (Library.action)
		{

			if (fireTimer > 0f)
			{
				fireTimer -= Time.deltaTime;
			}

			Vector3 controllerPosition = controller.transform.InverseTransformPoint(player.transform.position);
			if(!dampHeight || controllerPosition.y < cannonDampDistance)
			{

				transform.LookAt(player.transform.position);

				// fireTimer starts at 0, so the first shot fires as soon as aiming begins. The
				// projectile spawns offsetDistance ahead along the barrel.
				if (fireTimer <= 0f)
				{
					GameObject temp = (GameObject)Instantiate(Resources.Load("AmmoVulcan"), transform.position + transform.forward * offsetDistance, transform.rotation);
					temp.GetComponent<Proyectile>().damage = damage;
					temp.GetComponent<Proyectile>().SetID(controller.id);

					fireTimer = fireRate;
				}

			}
			else
			{
				transform.localRotation = Quaternion.Lerp(transform.localRotation, originalRotation, 2f * Time.deltaTime);
			}
						
		}
		
	}
}
