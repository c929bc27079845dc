/*
 * Lock-on rail gun that is kept only on the locally flown ship, since Start destroys it otherwise.
 * Trigger callbacks gather Bots and other active ships inside the collider into targets. Each
 * frame Update drops gone or inactive entries, shows up to ten viewport markers, and steps
 * targetIndex on the ChangeTarget axis. Holding fire2 arms the gun, then keeps aiming at the
 * selected target. Releasing it fires one AmmoRailGun round if a lock was made, spends one energy
 * and clears targets. Energy refills by one every coolDown seconds up to missiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class RailGun : Weapon {

    private int targetID = -1;
    private float targetRadius = 30;

    #region settings
    public ShipController controller;

    public float coolDown;
    /// <summary>
    /// Ammo capacity: energy starts here, the HUD bar scales to it, and refilling stops at it.
    /// </summary>
    public int missiles;
    #endregion settings

    #region gameobjects
    public GameObject cannon;
    #endregion gameobjects

    private bool fire;

    GameObject target;
    GameObject crosshair;

    int targetIndex;

    private List<GameObject> targets = new List<GameObject>();

    /// <summary>
    /// This makes ChangeTarget edge-triggered. Holding the axis above 0 steps only once, and the
    /// latch resets only when the axis returns to exactly 0.
    /// </summary>
    bool changeAxisInUse;

    float timeOut;

    GameObject[] targetMarkers;

	// Use this for initialization
	void Start () {
        if (controller.controller != null) 
        {
            targetIndex = 0;
            GameObject hudBar = GameObject.Find("HUD Energy");
            if (hudBar != null)
            {
                hudBar.GetComponent<EnergyBar>().weapon = this;
                hudBar.GetComponent<EnergyBar>().scale = missiles;
            }
            energy = missiles;

            // Ten markers are pooled once and reused every frame.
            targetMarkers = new GameObject[10];
            for (int i = 0; i < 10; i++)
                targetMarkers[i] = Instantiate(Resources.Load("EffectRailGunTarget"), Vector3.zero, Quaternion.identity) as GameObject;   
        }
        else
            Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        // Start has destroyed this weapon on a ship not flown here, but Update still runs this frame.
        if (controller.controller == null)
            return;
        cannon.transform.localRotation = Quaternion.Lerp(cannon.transform.localRotation, Quaternion.identity, 0.1f);
        if (target == null)
            target = Instantiate(Resources.Load("EffectTarget")) as GameObject;

        if (crosshair == null)
            crosshair = Instantiate(Resources.Load("EffectRailGunCrossHair")) as GameObject;
            

        int i = 0;
        // The index advances only when nothing is removed, so the element that shifts into slot i
        // is still checked.
        while (i < targets.Count) {
            if (targets[i] == null)
                targets.RemoveAt(i);
            else if (targets[i].tag == "Avatar" && !targets[i].GetComponent<ShipController>().active)
                targets.RemoveAt(i);
            else
                i++;
        }

        for (int j = 0; j < targetMarkers.Length; j++)
            targetMarkers[j].SetActive(false);

        // Only the first ten targets get markers; with 12 targets, targets 10 and 11 go unmarked.
        for (int j = 0; j < targets.Count && j < targetMarkers.Length; j++)
        {
            targetMarkers[j].SetActive(true);
            targetMarkers[j].transform.position = Camera.main.WorldToViewportPoint(targets[j].transform.position);
        }
        


        if (Input.GetAxis("ChangeTarget") > 0 && !changeAxisInUse)
        {
            changeAxisInUse = true;
            targetIndex++;
        }
        else if (Input.GetAxis("ChangeTarget") == 0)
            changeAxisInUse = false;

        // The first frame of fire2 only arms the gun; aiming starts on the next frame.
        if (controller.fire2 && !fire && energy > 0)
        {
            fire = true;
            
        }
        else if (controller.fire2 && fire && targets.Count > 0 && energy > 0)
        {
            // The modulo keeps targetIndex in range. With 3 targets and targetIndex 4, targets[1]
            // is locked.
            if (targets[targetIndex % targets.Count] == null)
                targets.RemoveAt(targetIndex % targets.Count);
            else
            {
                target.transform.position = targets[targetIndex % targets.Count].transform.position;
                // Parenting makes the marker follow the locked object, and the parent also marks
                // that a lock exists for the release step.
                target.transform.parent = targets[targetIndex % targets.Count].transform;
                cannon.transform.LookAt(target.transform.position);

                crosshair.transform.position = Camera.main.WorldToViewportPoint(target.transform.position);
                crosshair.GetComponent<GUITexture>().enabled = true; 
            }
            
        }
        else if (!controller.fire2 && fire && energy > 0 && Library.action)
        {
            fire = false;
            crosshair.transform.position = new Vector3(0.5f, 0.5f, 0);
            crosshair.GetComponent<GUITexture>().enabled = false;
            
            // A release without a lock fires nothing and only resets.
            if (target.transform.parent != null)
            {
                transform.LookAt(target.transform.position);

                GameObject obj;
                if (Library.network)
                {
                    obj = PhotonNetwork.Instantiate("AmmoRailGun", transform.position, transform.rotation, 0);
                    obj.GetComponent<PhotonView>().RPC("SetID", PhotonTargets.AllBuffered, controller.id);
                }
                else
                {

                    obj = Instantiate(Resources.Load("AmmoRailGun"), transform.position, transform.rotation) as GameObject;
                    // The id keeps the round from damaging the firing ship.
                    obj.GetComponent<Proyectile>().SetID(controller.id);
                }
                energy--;

                // This undoes the LookAt that set the spawn rotation.
                transform.localRotation = Quaternion.identity;
            }

            target.transform.parent = null;
            // Cleared targets refill from OnTriggerStay while objects remain in range.
            targets.Clear();
           
        }

        // When timeOut is below zero, one energy is added and timeOut restarts at coolDown. With
        // coolDown 2 and two shots spent, full ammo returns about 4 s later, or sooner if timeOut
        // had already gone negative.
        if (energy < missiles)
        {
            if (timeOut < 0)
            {
                timeOut = coolDown;
                energy++;
            }
            timeOut -= Time.deltaTime;
        }

        
        
	}

    void OnTriggerStay(Collider collider) {
        // Stay runs on every physics step, so a target is added back as long as it is inside and
        // not listed.
        if (!targets.Contains(collider.gameObject))
        {
            if (collider.tag == "Bot")
            {
                int id = collider.GetComponent<Bot>().id;
                targets.Add(collider.gameObject);
            }
            else if (collider.tag == "Avatar" && collider.GetComponent<ShipController>().active)
            {
                int id = collider.GetComponent<ShipController>().id;
                // The gun's own ship is never targeted.
                if (id != controller.id)
                    targets.Add(collider.gameObject);
            }
        }
        else if (collider.tag == "Avatar" && !collider.GetComponent<ShipController>().active)
            targets.Remove(collider.gameObject);
            
    }
    
    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Bot")
            targets.Remove(collider.gameObject);
        else if (collider.tag == "Avatar")
            targets.Remove(collider.gameObject);
    }

    void OnGUI()
    {
    }
}
