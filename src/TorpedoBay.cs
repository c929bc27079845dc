/*
 * Charging torpedo launcher kept only on the locally flown ship. Trigger enter and exit keep
 * targets to Bots and ships other than the bay's own. While fire2 is held, the first frame starts
 * charging. After that, energy grows by growthRatio per second until it reaches maxCharge, and
 * markers show up to floor(energy) targets, at most six. Releasing with at least 1 energy replaces
 * any earlier torpedo with a new one. The new torpedo gets a copy of targets and life equal to the
 * whole part of energy. Releasing fire2 always zeroes energy.
 */
using UnityEngine;
using System.Collections.Generic;

public class TorpedoBay : Weapon {

    public float maxCharge;
    public float scaleRatio;
    public float growthRatio;
    public float damageModifier;

    public ShipController controller;

    public GameObject reticule;
    
    List<GameObject> targets;
    GameObject[] targetMarkers;

    bool charging;
    Torpedo torpedo;

	// Use this for initialization
	void Start () {
        if (controller.controller == null)
            Destroy(gameObject);
        else
        {
            targets = new List<GameObject>();
            GameObject hudBar = GameObject.Find("HUD Energy");
            hudBar.GetComponent<EnergyBar>().weapon = this;
            hudBar.GetComponent<EnergyBar>().scale = maxCharge;
            reticule = Instantiate(Resources.Load("EffectCrosshairOrionOuter"), Vector3.zero, Quaternion.identity) as GameObject;

            targetMarkers = new GameObject[6];
            for (int i = 0; i < 6; i++)
                targetMarkers[i] = Instantiate(Resources.Load("EffectCrosshairTorpedo"), Vector3.zero, Quaternion.identity) as GameObject;  
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (controller.controller != null && Library.action)
        {
            
            int index = 0;
            // Destroyed targets are dropped; the index advances only on kept entries.
            while (index < targets.Count)
            {
                if (targets[index] == null)
                    targets.RemoveAt(index);
                else
                    index++;
            }
                    

            for(int i = 0; i < targetMarkers.Length; i++)
                targetMarkers[i].SetActive(false);

            reticule.SetActive(charging);
            if (controller.fire2 && charging && Library.action)
            {
                if (energy < maxCharge)
                    energy += growthRatio * Time.deltaTime;

                // The i + 1 <= energy test ties markers to charge: 2.7 energy marks two targets.
                for (int i = 0; i < targets.Count && i < targetMarkers.Length && i + 1 <= energy; i++)
                {
                    targetMarkers[i].SetActive(true);
                    targetMarkers[i].transform.position = Camera.main.WorldToViewportPoint(targets[i].transform.position);
                }
            }
            else if (controller.fire2 && !charging)
                charging = true;
            else if (!controller.fire2 && charging && energy >= 1.0f)
            {
                // Only one torpedo per bay stays alive; the previous one is removed before
                // launching.
                if (torpedo != null)
                {
                    if (Library.network)
                        PhotonNetwork.Destroy(torpedo.gameObject);
                    else
                        Destroy(torpedo.gameObject);
                }

                charging = false;

                if (Library.network)
                {
                    GameObject obj = PhotonNetwork.Instantiate("AmmoTorpedo", transform.position, transform.rotation, 0);
                    torpedo = obj.GetComponent<Torpedo>();
                    torpedo.photonView.RPC("SetID", PhotonTargets.AllBuffered, controller.id);
                }
                else
                {
                    GameObject obj = Instantiate(Resources.Load("AmmoTorpedo"), transform.position, transform.rotation) as GameObject;
                    torpedo = obj.GetComponent<Torpedo>();
                    torpedo.SetID(controller.id);
                }

                torpedo.transform.rotation = transform.rotation;
                // A copy, so the torpedo's pruning and later bay trigger changes do not affect
                // each other.
                torpedo.targets = new List<GameObject>(targets);

                // Truncation drops the fraction: 2.9 energy gives a life of 2.
                torpedo.life = (int)energy;

                // Only the launching side sets original, which lets that copy steer, expire and
                // stream its pose.
                torpedo.original = true;
                energy = 0;
            }

            // Runs every frame without fire2, so a charge below 1 is lost on release.
            if (!controller.fire2)
            {
                charging = false;
                energy = 0;
            }


        }
	}

    void OnTriggerEnter(Collider c) {
        // Bots always count; the bay's own ship is skipped.
        if (c.tag == "Bot" || (c.tag == "Avatar" && c.GetComponent<ShipController>().id != controller.id))
            targets.Add(c.gameObject);
    }


    void OnTriggerExit(Collider c) {
        if (c.tag == "Bot" || c.tag == "Avatar")
            targets.Remove(c.gameObject);
    }

    void OnGUI() {
    }
}
