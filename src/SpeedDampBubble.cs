/*
 * Drifts forward for lifeTime seconds; each Player-tagged collider inside has its Controller speed
 * scaled down every frame.
 */
using UnityEngine;

public class SpeedDampBubble : MonoBehaviour {

    public float speed;
    public float lifeTime;
    const float damp = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Library.action)
        {
            transform.Translate(0, 0, speed * Time.deltaTime);
            lifeTime -= Time.deltaTime;
            if (lifeTime < 0)
                Destroy(gameObject);
        }
	}
    
    void OnTriggerStay(Collider collider) {
        // With damp 5 at 60 fps the factor is about 0.92, so speed halves in about 8 frames.
        if (collider.tag == "Player")
            collider.GetComponent<Controller>().speed *= (1 - damp * Time.deltaTime);
    }
}
