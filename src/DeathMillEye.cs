/*
 * One eye of the boss: it opens its lids, enables cc while open, tracks the player, and fires
 * while fire1 or fire2 is set by the boss. Damage is measured by comparing hp with the last seen
 * value. After more than 750 in total the eye shuts for 10 seconds, then reopens.
 */
using UnityEngine;

public class DeathMillEye : Bot {

	public GameObject eyeLid1;
	public GameObject eyeLid2;
	public GameObject eyeBall;
	public GameObject player;
	public float angle;
	public bool open;
	public bool fire1;
	public bool fire2;
	public float fire1Rate;
	public float fire2Rate;
	
	float timer,dmgTimer;
	float fire1Timer,fire2Timer;
	public float fireDelay;

	float lastHP;
	float accumulatedDamage;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		lastHP = hp;
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		if(Library.action){
		// A change in hp jolts the eyeball by random angles instead of tracking that frame.
		if(lastHP!=hp){
			eyeBall.transform.Rotate(Random.Range(0,20),Random.Range(0,20),Random.Range(0,20));
			accumulatedDamage+=lastHP-hp;
			lastHP = hp;
		}else{
			eyeBall.transform.LookAt(player.transform.position);
		}
		if(fire1){
			eyeBall.transform.localEulerAngles = new Vector3(0,0,0);
			fire1Timer -= Time.deltaTime;
			if(fire1Timer<=0){
				GameObject pres = (GameObject)Instantiate(Resources.Load("AmmoFireworks"), transform.position , transform.rotation);
				pres.GetComponent<Fireworks>().id = id;
				// Fireworks aim 10 units ahead of the player along its facing.
				pres.GetComponent<Fireworks>().target = player.transform.position + player.transform.forward*10;
				pres.GetComponent<Fireworks>().alive = true;
				pres.GetComponent<Fireworks>().original = true;
				fire1Timer = fire1Rate;
			}
		}else if(fire2){
			fire2Timer -= Time.deltaTime;
			eyeBall.transform.LookAt(player.transform.position);
			if(fire2Timer<=0){
				GameObject pres = (GameObject)Instantiate(Resources.Load("AmmoVulcan"), transform.position + transform.forward * 10 , eyeBall.transform.rotation);
				pres.GetComponent<Proyectile>().damage = 0.5f;
				pres.GetComponent<Proyectile>().SetID(id);
				fire2Timer = fire2Rate;
			}
		}
		if(open){
			cc.enabled = true;
			if(angle<75){
				angle+=Time.deltaTime*100;
			}else{
				angle = 75;	
			}
		}else{
			cc.enabled = false;
			if(angle>0){
				angle-=Time.deltaTime*100;
			}else{
				angle = 0;	
			}
		}
		if(accumulatedDamage>750){
			accumulatedDamage = 0;
			timer = 10;
			open = false;
		}
		// timer starts at 0, so the eye opens on its first action frame; after a shutdown it
		// counts 10 seconds down, then reopens.
		if(!open && timer > 0){
			timer -= Time.deltaTime;
		}else if(timer<=0){
			open = true;
			timer = 0;
		}
		}


		eyeLid1.transform.localRotation = Quaternion.Euler(-angle,0,0);
		eyeLid2.transform.localRotation = Quaternion.Euler(180+angle,0,0);
	}

	public void SetFire1(){
		if(!fire1){
			fire1 = true;
			// The first shot waits fire1Rate times fireDelay; the flag check keeps the boss's
			// calls each frame from resetting this countdown.
			fire1Timer = fire1Rate*fireDelay;
		}
	}

	public void SetFire2(){
		if(!fire2){
			fire2 = true;
			fire2Timer = fire2Rate*fireDelay;
		}
	}
	
	void OnGUI(){
	}
}
