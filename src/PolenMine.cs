/*
 * Mine that lives lifeTime seconds and homes on the tagged player when magnetic and within 100
 * units. Touching the player deals damage with a burst, and timing out makes a larger blast. Both
 * effects are tinted explotionColor.
 */
using UnityEngine;

public class PolenMine : MonoBehaviour {
	public float damage;
	public float lifeTime;
	public Color explotionColor;
	public bool magnetic;
	public float speed;
	GameObject target;

	// Use this for initialization
	void Start () {
		// Fields set right after Instantiate, as BlueLotus does, are in place before Start and the
		// first Update.
		target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(Library.action){
		lifeTime -= Time.deltaTime;
		if(magnetic && Vector3.Distance(transform.position,target.transform.position)<100){
			transform.LookAt(target.transform.position);
			transform.position += transform.forward * speed * Time.deltaTime;
		}
		if(lifeTime < 0){
			GameObject pres = (GameObject)Instantiate(Resources.Load("EffectBigBlast"),transform.position,transform.rotation);
			pres.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.color = explotionColor;
			Destroy (gameObject);
		}
		}
	}
	void OnTriggerEnter(Collider collider){
		if (Library.action)
		{
			if (collider.gameObject.tag == "Player")
			{
				collider.gameObject.GetComponent<Controller>().Damage(damage);
				GameObject pres = (GameObject)Instantiate(Resources.Load("EffectExplotion"), transform.position, transform.rotation);
				pres.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.color = explotionColor;
				Destroy(gameObject);
			}
		}
	}
}
