/*
 * Homing missile logic. Each frame the copy flagged original bends a heading point toward target,
 * faces it, flies forward and counts down lifeTime. When lifeTime runs out or the target is gone,
 * it calls Die, through a buffered RPC to every client when networked and directly offline. Die
 * spawns a blast tinted with blastColor, removes the missile and removes its crosshair. On a
 * trigger hit the original damages a Bot or ship whose id differs from its own id, then dies the
 * same way.
 */
using UnityEngine;

/// <summary>
/// Homing missile. Only the instance with original set steers, expires and damages bots and ships.
/// Other copies only show the blast when Die arrives.
/// </summary>
public class Missile : MonoBehaviour {

    public float lifeTime;
    public float damage;
    public float speed;
    public Vector3 heading;
    public GameObject target;
    public int id;

    public PhotonView pView;

    public float time;
    public bool original;

    public GUITexture crosshair;
    public Color blastColor;

	// Use this for initialization
	void Start () {
        // The heading starts 100 units straight ahead, so the first frames fly roughly forward
        // while the lerp below pulls the heading onto the target.
        heading = transform.position + transform.forward * 100;
        // Detached so the crosshair stops moving with the missile; Update places it in viewport
        // coordinates instead.
        if (crosshair != null)
            crosshair.transform.SetParent(null);
	}

    [RPC]
    public void SetID(int id) {
        // id is the firer's id; hits on a Bot or ship carrying the same id are ignored.
        this.id = id;
    }
	
	// Update is called once per frame
	void Update () {
        if (original)
        {
            if (lifeTime <= 0 || target == null)
            {
                // While Library.action is false the missile neither dies, steers nor ages.
                if (Library.action)
                {
                    if (Library.network)
                        pView.RPC("Die", PhotonTargets.AllBuffered);
                    else
                        Die();

                    if (crosshair != null)
                        Destroy(crosshair.gameObject);
                }
                
            }
            else if (target != null && Library.action)
            {
                // The lerp factor is 10 * deltaTime, about 0.17 at 60 fps, so the heading closes
                // about a sixth of the gap each frame and snaps once within 5 units.
                if (Vector3.Distance(heading, target.transform.position) < 5)
                    heading = target.transform.position;
                else
                    heading = Vector3.Lerp(heading, target.transform.position, 10 * Time.deltaTime);
                transform.LookAt(heading);

                transform.position += transform.forward * speed * Time.deltaTime;

                if (crosshair != null)
                    crosshair.transform.position = Camera.main.WorldToViewportPoint(target.transform.position);
            }
        }

        // Every copy ages, but only the original acts on lifeTime.
        if (Library.action)
            lifeTime -= Time.deltaTime;
	}

    [RPC]
    void Die() {

        GameObject blast = Instantiate(Resources.Load("EffectBigBlast"), transform.position, transform.rotation) as GameObject;
        blast.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_Color", blastColor);
        blast.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_EmissiveColor", blastColor);
        
    
        // Networked, only the original calls PhotonNetwork.Destroy, which removes the object on
        // all clients; other copies just show the blast.
        if(!Library.network)
            Destroy(gameObject);
        else if(original)
            PhotonNetwork.Destroy(pView);

        if (crosshair != null)
            Destroy(crosshair.gameObject);
    }

    void OnTriggerEnter(Collider collider) {

        if (collider.tag == "Bot" && original && collider.GetComponent<Bot>().id != id)
        {
            bool ok = collider.GetComponent<Bot>().Damage(damage);
            
            if (Library.network)
                pView.RPC("Die", PhotonTargets.AllBuffered);
            else
                Die();
        }
        else if (collider.tag == "Avatar" && original && collider.GetComponent<ShipController>().id != id) {
            // Networked, damage goes through a buffered RPC so every client applies it; offline the
            // ship is damaged directly. The id tells the ship who fired.
            if (Library.network)
                collider.GetComponent<ShipController>().photonView.RPC("Damage", PhotonTargets.AllBuffered, damage, id);
            else
                collider.GetComponent<ShipController>().Damage(damage, id);

            if (Library.network)
                pView.RPC("Die", PhotonTargets.AllBuffered);
            else
                Die();
        }
    }
}
