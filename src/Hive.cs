/*
 * Boss that drifts around its start point. While hp is above 1000 it fires bursts of net nodes,
 * spawns up to 20 minion bots when hit, and shakes at double speed after each hit. Once hp is 1000
 * or less it kills its live minions and destroys the nodes it spawned.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hive : Bot {
	Vector3 originalPos;
	Vector3 target;
	float lastHP;
	float shakeforce;
	float fireTimer;
	float driftTimer;
	float speed;
	
	List<GameObject> nodes;
	List<Bot> bots;
	
	public float fireRate;
	public int fireBurst;
	public float normalSpeed;
	// Use this for initialization
	void Start () {
		originalPos = transform.position;
		lastHP = hp;
		fireTimer = fireRate;
		GameObject pres = (GameObject)Instantiate(Resources.Load("GUIBossName"), new Vector3(0.5f,0,0), Quaternion.identity);
		pres.GetComponent<BossName>().SetName("HIVE");
		nodes = new List<GameObject>();
		bots = new List<Bot>();
	}
	
	// Update is called once per frame
	void Update () {
        base.Update();
        if(Library.action){
        int index = 0;
        // The index advances only when nothing is removed, so consecutive destroyed entries are
        // all pruned.
        while(index<bots.Count){
            if(bots[index] == null){
                bots.RemoveAt(index);
            }else{
                index++;
            }
        }
        if(driftTimer<=0){
            // Every 30 seconds it heads for a new point 200 units from where it started.
            target = originalPos + Random.onUnitSphere*200;
            driftTimer = 30;
        }
        driftTimer -= Time.deltaTime;
		Drift();
        
        if(hp>1000){
            fireTimer -= Time.deltaTime;
            if(fireTimer<0){
                fireTimer = fireRate;
                for(int i = 0; i < fireBurst; i++){
                    nodes.Add((GameObject)Instantiate(Resources.Load("AmmoNetNode"),transform.position,Random.rotation));
                }
            }
            if(shakeforce>0){
                Shake();
                speed = normalSpeed*2;
            }else{
                speed = normalSpeed;
            }
            // lastHP moves only when a hit registers, so small hits add up: 2000 to 1990 to 1970
            // is a drop of 30 and triggers.
            if(hp<lastHP-25){
				print("HIT");
                shakeforce = 5;
                if(bots.Count < 20){
                    Bot bot = ((GameObject)Instantiate(Resources.Load("BotRorschach"),transform.position+Random.onUnitSphere*50,Random.rotation)).GetComponent<Bot>();
                    bot.id = 50000;
                    bot.alive = true;
                    bot.original = true;
                    bots.Add(bot);
                }
                lastHP = hp;
            }
        }else{
            for(int i = 0; i < bots.Count; i++){
                if(bots[i]!=null){
                    bots[i].Die(true);
                }
            }
            for(int i = 0; i < nodes.Count; i++){
                Destroy(nodes[i]);
            }
        }
        }
	}
    void Shake(){
		shakeforce -= Time.deltaTime;
        // Each frame it moves shakeforce units in a random direction, not scaled by frame time;
        // shakeforce falls by 1 per second from 5.
        cc.Move(Random.onUnitSphere*shakeforce);
    }
	void Drift(){
		transform.LookAt(target);
		
		cc.Move(transform.forward*speed*Time.deltaTime);
    }

}
