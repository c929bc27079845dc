/*
 * Locks onto bots and other players' ships that stay inside this object's trigger, and fires
 * volleys of homing missiles spread over them while secondary fire is held. Trigger callbacks fill
 * and empty the shared target list. Update prunes that list, shows the markers, fires, and refills
 * the inherited energy field, which counts the volleys left.
 */
using UnityEngine;
using System.Collections.Generic;

public class MIRVBay : Weapon
{
	public ShipController controller;
	public float coolDown;
	public int missiles;
	public int fragments;

	int targetID = -1;
	float targetRadius = 30;
	List<GameObject> targets = new List<GameObject>();

	bool fire;
	GameObject target;
	GameObject crosshair;

	/// <summary>
	/// Seconds until another volley while fire2 stays held; zeroed on release, so a fresh press
	/// fires at once.
	/// </summary>
	float timeOut;
	float recharge;

	GameObject[] targetMarkers;

	void Start()
	{
		if(controller.controller != null)
		{
			GameObject g = GameObject.Find("HUD Energy");
			if(g != null)
			{
				g.GetComponent<EnergyBar>().weapon = this;
				g.GetComponent<EnergyBar>().scale = missiles;
			}

			energy = missiles;

			// Only eight markers exist, so targets past the eighth get missiles but no marker.
			targetMarkers = new GameObject[8];

			for(int i = 0; i < 8; i++)
				targetMarkers[i] = (GameObject) Instantiate(Resources.Load("EffectCrosshairCircle"), Vector3.zero, Quaternion.identity);
		}
		else
			Destroy(gameObject);
	}

	void Update()
	{
		// Start has destroyed this bay on a ship not flown here, but Update still runs this frame.
		if(controller.controller == null)
			return;
		// Destroyed objects compare equal to null in Unity, so they are dropped before the list is
		// indexed.
		for(int i = 0; i < targets.Count; )
		{
			if(targets[i] == null)
				targets.RemoveAt(i);
			else
				i++;
		}
		
		for(int i = 0; i < targetMarkers.Length; i++)
			targetMarkers[i].SetActive(false);
		for(int i = 0; i < targets.Count && i < targetMarkers.Length; i++)
		{
			targetMarkers[i].SetActive(true);
			targetMarkers[i].transform.position = Camera.main.WorldToViewportPoint(targets[i].transform.position);
		}

		if(controller.fire2 && energy > 0 && Library.action)
		{
			if(timeOut <= 0)
			{
				if(targets.Count > 0)
				{
					timeOut = 0.5f;

					int j = 0;

					for(int i = 0; i < fragments; i++)
					{
						GameObject g;

						if(Library.network)
						{
							g = PhotonNetwork.Instantiate("AmmoMIRV", transform.position, Random.rotationUniform, 0);
							g.GetComponent<PhotonView>().RPC("SetID", PhotonTargets.AllBuffered, controller.id);
						}
						else
						{
							g = (GameObject) Instantiate(Resources.Load("AmmoMIRV"), transform.position, Random.rotationUniform);
							g.GetComponent<Missile>().SetID(controller.id);
						}

						// The pre-increment starts at index 1 and wraps: 3 targets and 4 fragments
						// give indices 1, 2, 0, 1.
						g.GetComponent<Missile>().target = targets[++j%targets.Count];
						g.GetComponent<Missile>().original = true;
					}

					energy--;
				}

				// Cleared even when nothing fired, so each volley needs a fresh lock.
				targets.Clear();
			}
		}

		if(!controller.fire2)
			timeOut = 0;
		else if(Library.action && timeOut > 0)
			timeOut -= Time.deltaTime;

		if(energy < missiles)
		{
			// If recharge has already run out, one unit returns at once, then one per coolDown
			// seconds.
			if(recharge <= 0)
			{
				recharge = coolDown;
				energy++;
			}
			
			recharge -= Time.deltaTime;
		}
	}

	void OnTriggerStay(Collider collider)
	{
		// The Contains check stops a target being listed twice while it stays inside the trigger.
		if(!targets.Contains(collider.gameObject))
		{
			if(collider.tag == "Bot")
			{
				int id = collider.GetComponent<Bot>().id;

				targets.Add(collider.gameObject);
			}
			else if(collider.tag == "Avatar")
			{
				int id = collider.GetComponent<ShipController>().id;

				// The player's own ship is never locked.
				if(id != controller.id)
				{
					targets.Add(collider.gameObject);
				}
			}
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if(collider.tag == "Bot")
		{
			targets.Remove(collider.gameObject);
		}
		else if(collider.tag == "Avatar")
		{
			targets.Remove(collider.gameObject);
		}
	}

	void OnGUI()
	{
	}
}
