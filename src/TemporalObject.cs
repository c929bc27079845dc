using UnityEngine;

public class TemporalObject : MonoBehaviour
{
    public float lifeTime;
	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Lifetime only drains while Library.action is true. The object is destroyed once lifeTime
        // reaches zero or below.
        if (Library.action)
        {
            lifeTime -= Time.deltaTime;
            if (lifeTime <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
