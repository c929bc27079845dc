/*
 * Boss controller that cycles between guard and three attacks and drives six eye parts. Guard
 * lasts 15 seconds, then a new attack, never the same as the last, runs 15 seconds before guard
 * returns. Attacks charge with a swinging hinge and spinning body, or order the eyes to fire.
 * Guard winds these down and clears the eyes' fire flags. When all six eyes are gone it destroys
 * the warning and itself.
 */
using UnityEngine;

public class DeathMill : MonoBehaviour {

	public DeathMillEye eye1;
	public DeathMillEye eye2;
	public DeathMillEye eye3;
	public DeathMillEye eye4;
	public DeathMillEye eye5;
	public DeathMillEye eye6;
	/// <summary>
	/// Starts at -1 so the first draw may be any attack.
	/// </summary>
	int lastAction = -1;
	
	public GameObject hinge;
	public GameObject body;
	public int attack;
	public float timer;
	
	private float hingeAngle;
	private float speed;
	private float rotationSpeed;
	private float localTimer;
	
	private Vector3 target;
	
	private GameObject warning;
	
	public GameObject player;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		target = player.transform.position;
		GameObject pres = (GameObject)Instantiate(Resources.Load("GUIBossName"), new Vector3(0.5f,0,0), Quaternion.identity);
		pres.GetComponent<BossName>().SetName("DEATHMILL");

		warning = (GameObject)Instantiate(Resources.Load("EffectWarning"));
		
		warning.SetActive(false);
		
		warning.GetComponent<Warning>().controller = gameObject;
	}
		
	void Update () {
		if(Library.action){
			transform.LookAt(target);
			// The look point closes 0.5 times the frame time of the remaining gap each frame, so
			// it lags behind a moving player.
			target = Vector3.Lerp(target, player.transform.position, 0.5f * Time.deltaTime);
			
			timer -= Time.deltaTime;
			if(eye1==null && eye2==null && eye3==null && eye4==null && eye5==null && eye6==null){
				Destroy(warning);
				Destroy(gameObject);
			}
			if(attack == 0){ //Guardia
				warning.SetActive(false);
				
				if(timer <= 0){
					timer = 15;
					do{
					// Range(1,4) yields 1, 2 or 3; the loop redraws until it differs from the
					// previous attack, leaving two choices.
					attack = Random.Range(1,4);
					} while(attack==lastAction);
					lastAction = attack;
				}
				
				if(rotationSpeed > 0){
					rotationSpeed -= (Time.deltaTime * 25);
				}else{
					rotationSpeed = 0;
				}
				
				if(hingeAngle > 0){
					hingeAngle -= (Time.deltaTime * 25);
				}else{
					hingeAngle = 0;
				}
				
				hinge.transform.localRotation = Quaternion.Euler(hingeAngle,0,0);
				
				speed = 0;
				// Clearing the flags here lets SetFire1 and SetFire2 arm the eyes again, since
				// they act only when their flag is off.
				eye1.fire1 = false;
				eye2.fire1 = false;
				eye3.fire1 = false;
				eye4.fire1 = false;
				eye5.fire1 = false;
				eye6.fire1 = false;
				eye1.fire2 = false;
				eye2.fire2 = false;
				eye3.fire2 = false;
				eye4.fire2 = false;
				eye5.fire2 = false;
				eye6.fire2 = false;
			}else if(attack == 1){ // Corte
				warning.SetActive(true);
				// The charge ramps spin by 25 degrees per second to 180, hinge by 10 per second to
				// 90 (9 seconds) and speed by 10 per second to 85 (8.5 seconds).
				if(rotationSpeed < 180){
					rotationSpeed += (Time.deltaTime * 25);
				}else{
					rotationSpeed = 180;	
				}
				
				if(hingeAngle < 90){
					hingeAngle += (Time.deltaTime * 10);
				}else{
					hingeAngle = 90;	
				}
				
				if(speed < 85){
					speed += (Time.deltaTime * 10);
				}else{
					speed = 85;	
				}
				
				
				// Aims straight at the player, overriding the eased look point during the charge.
				transform.LookAt(player.transform.position);
				
				hinge.transform.localRotation = Quaternion.Euler(hingeAngle,0,0);
				
				body.transform.Rotate(0,0,rotationSpeed*Time.deltaTime);
				transform.position += transform.forward * speed * Time.deltaTime;
				if(timer<0){
					timer = 15;
					attack = 0;
				}
			}else if(attack == 2){ //Fuego
				eye1.SetFire1();
				eye2.SetFire1();
				eye3.SetFire1();
				eye4.SetFire1();
				eye5.SetFire1();
				eye6.SetFire1();
				if(timer<0){
					timer = 15;
					attack = 0;
				}
			}else if(attack == 3){ //Fuego 2
				if(rotationSpeed < 180){
					rotationSpeed += (Time.deltaTime * 25);
				}else{
					rotationSpeed = 180;	
				}
				body.transform.Rotate(0,0,rotationSpeed*Time.deltaTime);
				
				
				
				eye1.SetFire2();
				eye2.SetFire2();
				eye3.SetFire2();
				eye4.SetFire2();
				eye5.SetFire2();
				eye6.SetFire2();
				if(timer<0){
					timer = 15;
					attack = 0;
				}
				
			}
		}
	}

}
