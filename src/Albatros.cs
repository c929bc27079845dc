/*
 * Flies an enemy bot toward the object tagged Player, aiming at a point offset from it in a random
 * direction scaled by targetDistance. Update runs the base Bot update and then, only while
 * Library.active and Library.action are both true, picks a new offset every five seconds and calls
 * Chase. Chase turns the body on one axis per frame and moves it forward through cc.
 */
using System;
using UnityEngine;

public class Albatros : Bot
{
	public GameObject target;
	public bool engaging;
	public float maxSpeed;
	public float speed;
	public float acceleration;
	public float handling;
	public float targetDistance;

	private Vector3 targetPosition;
    private Vector3 candidateTarget;
    private float retargetReset;

    float fireTimer = 5f;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
	}

    void Update()
    {
        base.Update();
        if(Library.active && Library.action)
        {
            if(target != null && retargetReset <= 0)
            {
                // onUnitSphere has length 1, so the aim point sits exactly targetDistance from the
                // player. For example, a targetDistance of 20 puts it 20 units away in a random
                // direction. retargetReset starts at 0, so the first offset is picked on the first
                // active frame.
                candidateTarget = UnityEngine.Random.onUnitSphere * targetDistance;
                retargetReset = 5f;
            }
            retargetReset -= Time.deltaTime;
            Chase();
        }
    }

    // Steers body towards target and moves forward.
	void Chase()
	{
		if (target != null)
		{
			// In local space, the signs of x, y and z tell whether the aim point is to the right
			// of, above or ahead of the body.
			targetPosition = transform.InverseTransformPoint(target.transform.position + candidateTarget);

			// Only one correction applies per frame. The order is: pitch when the point is behind,
			// then roll for sideways error, then pitch for height error. The .5 dead zone leaves
			// the heading alone once it is nearly aligned.
			if(targetPosition.z < 0)
			{
				transform.Rotate(-handling * Time.deltaTime, 0, 0);
			}
			else if(targetPosition.x > .5f)
			{
				transform.Rotate(0, 0, -handling * Time.deltaTime);
			}
			else if(targetPosition.x < -.5f)
			{
				transform.Rotate(0, 0, handling * Time.deltaTime);
			}
			else if(targetPosition.y > .5f)
			{
				transform.Rotate(-handling * Time.deltaTime, 0, 0);
			}
			else if(targetPosition.y < -.5f)
			{
				transform.Rotate(handling * Time.deltaTime, 0, 0);
			}

            cc.Move(transform.forward * speed * Time.deltaTime);
        }
		
	}
}
