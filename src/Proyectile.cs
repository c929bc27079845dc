/*
 * Moves a simple projectile along its local forward axis while Library.action holds, and destroys
 * it once life drops below zero. On a trigger hit with a Bot or ship whose id differs from id, it
 * applies damage and spawns a blast. Ships are damaged through a buffered RPC when networked and
 * directly offline. If dieOnContact is set, the hit also calls Die, which spawns another blast and
 * destroys the object.
 */
using UnityEngine;

public class Proyectile : MonoBehaviour {

    /// <summary>
    /// Stays 0 until the firing weapon calls SetID; targets with the same id are skipped.
    /// </summary>
    int id;

    public float damage = 1;
    public float speed = 5;
    public float life = 10;
    public bool dieOnContact = true;
	// Use this for initialization
	void Start () {
	
	}

    [RPC]
    public void SetID(int id) {
        this.id = id;
    }
	
	// Update is called once per frame
	void Update () {
        if (Library.action)
        {
            // Translate works in local space, so the shot follows its own forward direction.
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
            life -= Time.deltaTime;

            // The test is strict, so a life of exactly 0 lasts one more frame.
            if (life < 0)
                Destroy(gameObject);
        }
	}

    void Die() {
        print(dieOnContact);
        GameObject blast = Instantiate(Resources.Load("EffectBlast"), transform.position, transform.rotation) as GameObject;
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider collider) {

        if (Library.action)
        {
            if (collider.gameObject.tag == "Bot" && collider.gameObject.GetComponent<Bot>().id != id)
            {
                collider.gameObject.GetComponent<Bot>().Damage(damage);
                GameObject blast = Instantiate(Resources.Load("EffectBlast"), transform.position, transform.rotation) as GameObject;

                if (dieOnContact)
                    Die();
            }
            else if (collider.gameObject.tag == "Avatar" && collider.gameObject.GetComponent<ShipController>().id != id)
            {
                if (Library.network && collider.gameObject.GetComponent<ShipController>().id != id)
                {
                    collider.gameObject.GetComponent<ShipController>().photonView.RPC("Damage", PhotonTargets.AllBuffered, damage, id);
                    GameObject blast = Instantiate(Resources.Load("EffectBlast"), transform.position, transform.rotation) as GameObject;

                    if (dieOnContact)
                        Die();
                }
                else
                {
                    collider.gameObject.GetComponent<ShipController>().Damage(damage, id);
                    GameObject blast = Instantiate(Resources.Load("EffectBlast"), transform.position, transform.rotation) as GameObject;

                    if (dieOnContact)
                        Die();
                }
            }
            else if (collider.tag == "Wall")
            {
                GameObject blast = Instantiate(Resources.Load("EffectBlast"), transform.position, transform.rotation) as GameObject;

                if (dieOnContact)
                    Die();
            }
        }
        
    }
}
