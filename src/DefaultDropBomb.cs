/*
 * Spawns the named ammo resource at its own pose on a jittered timer, counting down only while
 * checkFire is off or the controller is firing.
 */
using System;
using UnityEngine;

public class DefaultDropBomb : MonoBehaviour
{
	public Bot controller;
	
	public float fireRate;
	public float fireRateNoise;
	
	public bool checkFire;
	
	public string ammo;
	
	private float timer;
	// Use this for initialization
	void Start ()
	{
		// The period is fireRate plus or minus fireRateNoise, e.g. 3 and 1 give 2 to 4 seconds.
		timer = fireRate + UnityEngine.Random.Range(-fireRateNoise, fireRateNoise);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Library.action)
		{
			if (!checkFire || controller.fire)
			{
				timer -= Time.deltaTime;
				if (timer <= 0)
				{
					timer = fireRate + UnityEngine.Random.Range(-fireRateNoise, fireRateNoise);
					Instantiate(Resources.Load(ammo), transform.position, transform.rotation);
				}
			}
		}
	}
}
