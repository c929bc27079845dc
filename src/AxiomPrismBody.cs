using UnityEngine;

public class AxiomPrismBody : MonoBehaviour
{
	public float damage;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	void OnTriggerStay(Collider collider)
	{
		if (Library.action)
		{
			if (collider.gameObject.tag == "Player")
			{
				// Runs every physics step of contact, so scaling by deltaTime makes damage a
				// per-second rate. The player object must carry a Controller.
				collider.gameObject.GetComponent<Controller>().Damage(damage * Time.deltaTime);
			}
		}
	}
}
