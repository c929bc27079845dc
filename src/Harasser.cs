/*
 * Chaser that homes on the nearest tagged player within 150 units, speeding up toward maxSpeed. It
 * turns firing on once its lagging heading point is within 5 units of that player. Without a
 * target it slows and searches again each frame. It runs only while original and action are set.
 */
using UnityEngine;

public class Harasser : Bot {
	public Vector3 heading;
	public GameObject target;
	public bool engaging;
	public float maxSpeed;
	public float speed;
	public float acceleration;
	
	public GameObject[] targets;
	
	// Use this for initialization
	void Start () {
		targets = GameObject.FindGameObjectsWithTag("Player");
	}
	
	// Update is called once per frame
	protected void Update () {
		if(original && Library.action){
			base.Update();
			if(target != null){
				engaging = true;
				if(speed < maxSpeed){
					speed += acceleration*Time.deltaTime;
				}
				// The heading moves 5% of the way to the target each frame, which smooths the
				// turn.
				heading = Vector3.Lerp(heading,target.transform.position,0.05f);
				transform.LookAt(heading);
				if(Mathf.Abs((target.transform.position-heading).magnitude)<5){
					if(Library.network){
						photonView.RPC("SetFire", PhotonTargets.AllBuffered, true);
					}else{
						SetFire(true);
					}
				}
			}else{
				engaging = false;
				heading = transform.position+transform.forward*100;
				if(speed > 0){
					speed -= acceleration*Time.deltaTime;
				}
				GetClosestPlayer();
			}
			cc.Move(transform.forward*speed*Time.deltaTime);
		}
	}
	
	protected void GetClosestPlayer(){
		if(targets.Length>0){
			target = targets[0];
			float closest = Mathf.Abs((target.transform.position-transform.position).magnitude);
			for(int i = 0; i<targets.Length; i++){
				float distance = Mathf.Abs((targets[i].transform.position-transform.position).magnitude);
				if(distance<closest){
					closest = distance;
					target = targets[i];
				}
			}
			// A nearest player beyond 150 units is dropped, so the bot keeps searching.
			if(closest>150){
				target = null;
			}
		}
	}
}
