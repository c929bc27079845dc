/*
 * Bullet moved by its CharacterController for lifeTime seconds. It damages the player on contact
 * and bounces off players and walls.
 */
using UnityEngine;

public class HellWormProyectile : MonoBehaviour
{
	public float damage;
	public float speed;
	public float lifeTime;
	public CharacterController cc;

	void Start()
	{
	}

	void Update()
	{
		if (Library.action)
		{
			if (lifeTime <= 0)
			{
				// Destroy takes effect at frame end, so this frame's move still runs.
				Destroy(gameObject);
			}
			lifeTime -= Time.deltaTime;
			cc.Move(transform.forward * speed * Time.deltaTime);
		}
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit) { 
		if(Library.action){
		if(hit.collider.tag == "Player"){
			hit.collider.GetComponent<Controller>().Damage(damage);
		}
		if(hit.collider.tag == "Player" || hit.collider.tag == "Wall"){

			// Reflection flips the heading's part along the normal, e.g. forward (1,0,-1) off
			// normal (0,0,1) becomes (1,0,1).
			Vector3 direction = Vector3.Reflect(transform.forward,hit.normal);
			transform.rotation = Quaternion.LookRotation(direction);
		}
		}
	}
    
    void OnTriggerEnter(Collider collider)
    {
        if (Library.action)
        {
            if (collider.tag == "Player")
            {
                collider.GetComponent<Controller>().Damage(damage);
            }
        }
    }
}
