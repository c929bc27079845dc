/*
 * While its BotAxiomCube is engaging, this spins the cannon about its local Y axis. It fires an
 * AmmoVulcan projectile, marked with the cube's id, whenever more than fireRate seconds have
 * passed since the last shot.
 */
using UnityEngine;

public class AxiomCubeCannon : MonoBehaviour
{

    public BotAxiomCube controller;
    public float rotationSpeed;
    float lastTime;
    public float damage = 1;
    public float fireRate = 2;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (controller.engaging)
        {
            transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
            float time = Time.time;
            // lastTime starts at 0, so the first shot comes once Time.time exceeds fireRate, for
            // example after 2 seconds with the default value.
            if(lastTime + fireRate < time)
            {
                Fire();
                lastTime = time;
            }
        }
	}

    void Fire()
    {
        GameObject temp = (GameObject)Instantiate(Resources.Load("AmmoVulcan"), transform.position, transform.rotation);
        temp.GetComponent<Proyectile>().SetID(controller.id);
        temp.GetComponent<Proyectile>().damage = damage;
    }
}
