/*
 * Fires ammo prefabs while controller.fire1 is held. Shots are staggered so that cannonCount
 * cannons share one cycle: each cannon waits fireRate * cannonCount between its shots, and
 * StartFire offsets its first shot by cannonNo. Each shot is rotated, tagged with id and shakes
 * the local camera.
 */
using UnityEngine;

public class VulcanCannon : MonoBehaviour {

    public float fireRate = 2;
    bool fire;

    float lastTime;

    public Vector3 rotation = new Vector3(-90, 0, 0);


    public int id;

    public string ammo = "AmmoVulcan";

    public AudioSource vulcanFX;

    public int cannonCount;
    public int cannonNo;

    public float spread;

    public ShipController controller;

	// Use this for initialization
	void Start () {
        if (vulcanFX != null)
            vulcanFX.volume = 0.1f;
        
        // Taking the controller's id keeps these projectiles off the firing ship.
        if (controller != null)
            id = controller.id;
    }
	
	// Update is called once per frame
	void Update () {
        if (Library.action)
        {
            if (controller.fire1)
            {
                if (!fire)
                    StartFire();

                float actTime = Time.time;
                if (lastTime + fireRate * cannonCount < actTime)
                {
                    Fire();
                    lastTime = actTime;
                }
            }
            else
            {
                fire = false;

                if (vulcanFX != null)
                    vulcanFX.Stop();
            }
        }
	}

    void StartFire() {
        if (!fire)
        {
            // With fireRate 2 and cannonCount 3, cannons 0, 1 and 2 first fire 6, 4 and 2 seconds
            // after the trigger, so shots come every 2 s.
            lastTime = Time.time - fireRate * cannonNo;
            fire = true;
            if (vulcanFX != null)
                vulcanFX.Play();
        }
    }

    void Fire() {
        if (Library.action)
        {
            GameObject obj = Instantiate(Resources.Load(ammo), transform.position, transform.rotation) as GameObject;
            obj.transform.Rotate(rotation);
            // Adds a random extra turn of up to ±spread degrees on each axis.
            obj.transform.Rotate(Random.Range(-spread, spread), Random.Range(-spread, spread), Random.Range(-spread, spread));
            obj.GetComponent<Proyectile>().SetID(id);

            if (controller.controller != null)
                controller.controller.camera.SetShake(0.1f);
        }
    }
}
