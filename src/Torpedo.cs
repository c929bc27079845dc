/*
 * Multi-target torpedo launched by TorpedoBay, which copies its target list in and sets life from
 * the charge. The original copy steers toward targets[targetIndex % Count] in fixed pitch and roll
 * steps, flies forward, and is destroyed when life reaches zero or after 30 s of action time. Each
 * hit moves on to the next target and normally costs one life. Photon serialization streams the
 * original's pose to the other copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class Torpedo : Photon.MonoBehaviour {
    private SphereCollider collider;
    private ParticleSystem particles;
    private bool fire;

    public float damage;

    public float speed;
    public float handling;

    public float life;

    public bool original;

    /// <summary>
    /// Advances only while Library.action holds, so paused time does not count toward the 30 s
    /// limit.
    /// </summary>
    float timer;

    int id;

    public List<GameObject> targets;

    // Use this for initialization
	void Start () {
        collider = GetComponent<SphereCollider>();
        particles = GetComponent<ParticleSystem>();
    }

    [RPC]
    public void SetID(int id) {
        this.id = id;
    }
	
	// Update is called once per frame
	void Update () {
        if (original)
        {
            if (life <= 0 || timer > 30)
            {
                if (Library.network)
                    PhotonNetwork.Destroy(gameObject);
                else
                    Destroy(gameObject);
            }

            // Iterating backwards keeps RemoveAt from shifting entries that have not been checked
            // yet.
            for (int i = targets.Count - 1; i >= 0; i--)
            {
                if (targets[i] == null)
                    targets.RemoveAt(i);
                else if (targets[i].tag == "Avatar" && !targets[i].GetComponent<ShipController>().active)
                    targets.RemoveAt(i);
            }

            if (Library.action)
            {
                timer += Time.deltaTime;
                if (targets.Count > 0)
                {
                    GameObject target = targets[targetIndex % targets.Count];

                    if (target != null)
                    {
                        // In local space, z < 0 means the target is behind, so the torpedo
                        // pitches. Otherwise it rolls until x is within ±0.5, then pitches to
                        // correct y, at handling degrees per second.
                        Vector3 localTarget = transform.InverseTransformPoint(target.transform.position);
                        if (localTarget.z < 0)
                            transform.Rotate(-handling * Time.deltaTime, 0, 0);
                        else if (localTarget.x > 0.5f)
                            transform.Rotate(0, 0, -handling * Time.deltaTime);
                        else if (localTarget.x < -0.5f)
                            transform.Rotate(0, 0, handling * Time.deltaTime);
                        else if (localTarget.y > 0.5f)
                            transform.Rotate(-handling * Time.deltaTime, 0, 0);
                        else if (localTarget.y < -0.5f)
                            transform.Rotate(handling * Time.deltaTime, 0, 0);
                    }
                    else
                        targetIndex++;
                }

                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
        }
	}

    int targetIndex;


    void OnTriggerEnter(Collider collider) {
        // Normally a hit costs one life at full damage. With exactly one target, the hit
        // multiplies damage by all remaining life and sets life to 0; life 3 gives damage * 3.
        float nextLife = life - 1;
        float lifeDegrade = 1;

        if (targets.Count == 1)
        {
            nextLife = 0;
            lifeDegrade = life;
        }

            

        if (collider.gameObject.tag == "Bot")
        {
            collider.gameObject.GetComponent<Bot>().Damage(damage * lifeDegrade);
            targetIndex++;
            life = nextLife;

            GameObject blast = Instantiate(Resources.Load("EffectBigBlast"), transform.position, transform.rotation) as GameObject;
        }
        else if (collider.tag == "Avatar" && Library.network && original && collider.GetComponent<ShipController>().id != id)
        {
            collider.gameObject.GetComponent<ShipController>().photonView.RPC("Damage", PhotonTargets.AllBuffered, damage * lifeDegrade, id);
            targetIndex++;
            life = nextLife;
            GameObject blast = Instantiate(Resources.Load("EffectBigBlast"), transform.position, transform.rotation) as GameObject;
        }
    }

    protected void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Position is written before rotation, and the reader must take them in the same order.
        if (original && stream.isWriting)
        {
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
        }
        else if (!original && stream.isReading)
        {
            transform.position = (Vector3)stream.ReceiveNext();
            transform.rotation = (Quaternion)stream.ReceiveNext();
        }
    }
}
