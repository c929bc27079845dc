/*
 * An enemy cube that holds station distance units from its target, in a random direction that is
 * re-picked every shiftTime seconds. While more than 5 units from that point, it lerps toward it
 * with a factor that ramps up over 3 seconds and reports engaging as false. Within 5 units, it
 * snaps to the point, faces the target and sets engaging, which its cannons and sections read.
 * Candidates are Player-tagged objects, or Bot-tagged ones for a drone, and the nearest one
 * becomes the target.
 */
using System;
using UnityEngine;

public class BotAxiomCube : Bot
{
	public GameObject target;
	public bool engaging;
	public float speed;
	public GameObject[] targets;
	public Vector3 targetOffset;
	public float countDown;
	public float distance;
	public float shiftTime;
	public float adjustTime;
    public bool drone;

	// Use this for initialization
	void Start ()
    {
        transform.rotation = Quaternion.identity;
		GetClosestPlayer();
		targetOffset = UnityEngine.Random.onUnitSphere;
		countDown = shiftTime;
        if(!drone)
        {
            targets = GameObject.FindGameObjectsWithTag("Player");
        }
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Library.action)
        {
            base.Update();
            if (target != null)
            {
                if (Vector3.Distance(transform.position, target.transform.position + targetOffset * distance) < 5)
                {
                    transform.position = target.transform.position + targetOffset * distance;
                    transform.LookAt(target.transform.position);
                    engaging = true;
                }

                else
                {
                    // adjustTime grows to just past 3 and resets with each new offset, so the lerp
                    // factor climbs from near 0 to 1. For example, 1.5 s after a reset, each frame
                    // closes half the remaining gap.
                    if (adjustTime < 3)
                    {
                        adjustTime += Time.deltaTime;
                    }
                    engaging = false;
                    transform.position = Vector3.Lerp(transform.position, target.transform.position + targetOffset * distance, adjustTime / 3f);

                }

                // The decrement sits inside the test, so countDown only runs while a target
                // exists.
                if ((countDown -= Time.deltaTime) <= 0)
                {
                    targetOffset = UnityEngine.Random.onUnitSphere;
                    countDown = shiftTime;
                    adjustTime = 0;
                }
            }
			else
			{
				GetClosestPlayer();
			}
        }
	}

    void GetClosestPlayer()
    {
        if (drone)
        {
            // Drones rescan Bot-tagged objects on every call, while non-drones reuse the list
            // filled in Start.
            targets = GameObject.FindGameObjectsWithTag("Bot");
        }
        if (targets.Length > 0)
        {
            target = targets[0];
            float dist = Mathf.Abs((target.transform.position - transform.position).magnitude);
            for (int i = 1; i < targets.Length; i++)
            {
                float newDist = Mathf.Abs((targets[i].transform.position - transform.position).magnitude);
                if (newDist < dist)
                {
                    dist = newDist;
                    target = targets[i];
                }
            }
        }
    }
}
