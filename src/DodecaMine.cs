/*
 * Mine that arms after defaultDelay. While exploding it damages players and bots of a different id
 * per second, and it destroys itself and its controller once explosionDelay runs out.
 */
using UnityEngine;

public class DodecaMine : MonoBehaviour {

	public float damage;
	public float defaultDelay;
	public float defaultExplotionDelay;
	private float delay;
	private float explosionDelay;
	
	public DodecaMineWave wave;
	
	public Bot controller;
	public bool exploding;
	private bool targetClose;
	
	// Use this for initialization
	void Start () {
		explosionDelay = defaultExplotionDelay;
		delay = defaultDelay;
	}
	
	// Update is called once per frame
	void Update () {
		if(delay>0){
			delay -= Time.deltaTime;
			wave.scaleRate = 0;
			// While unarmed, exploding is forced off, so contact cannot start the countdown.
			exploding = false;
		}else{
			wave.scaleRate = 2.5f;
		}
		// A controller below 50 hp starts the countdown regardless of contact.
		if(controller.hp<50){
			exploding = true;
		}
		if(exploding){
			explosionDelay -= Time.deltaTime;
		}
		if(explosionDelay<0){
			controller.Die(true);
			Destroy(gameObject);
			Destroy(controller.gameObject);

		}
		
	}
	void OnTriggerStay(Collider collider){
		if (Library.action)
		{
			if(delay<0 && exploding){
				if(collider.gameObject.tag == "Bot" && collider.gameObject.GetComponent<Bot>().id != controller.id){
					collider.gameObject.GetComponent<Bot>().Damage(damage*Time.deltaTime);
					wave.scaleRate = 10;
				}else if(collider.gameObject.tag == "Player"){
					collider.gameObject.GetComponent<Controller>().Damage(damage*Time.deltaTime);
					wave.scaleRate = 10;
				}
			}
		}
	}
	
	void OnTriggerExit(Collider collider){
		// Any collider leaving, friend or foe, pauses the countdown; it resumes from the remaining
		// time.
		exploding = false;
	}
}
