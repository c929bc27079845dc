/*
 * An enemy bot that stays linked to its AxiomPrismGroup while group.CheckGroup() is true and draws
 * a flickering five-point line to the group's position. When that check fails and Library.action
 * is true, it detaches from its parent and takes the group's target. It then steers toward that
 * target one axis per frame and moves forward through cc.
 */
using System;
using UnityEngine;

public class AxiomPrism : Bot {

    public AxiomPrismGroup group;
    public LineRenderer line;
    public float speed;
    public GameObject target;
    public float handling;

    Vector3 targetPosition;

	// Use this for initialization
	void Start ()
    {

		
	}
	
	// Update is called once per frame
	void Update ()
    {
        base.Update();
        if (group.CheckGroup())
        {
            // Points 0 and 4 are the ends of the line. Points 1 to 3 sit 20, 40 and 60 percent of
            // the way along and are shifted by up to .5 units each frame. Writing to index 4
            // requires the LineRenderer to hold at least five positions.
            line.enabled = true;
            line.SetPosition(0, transform.position);
            
            line.SetPosition(4, group.transform.position);
            for (int i = 1; i < 4; i ++)
            {
                Vector3 mid = Vector3.Lerp(transform.position, group.transform.position, i * .2f);
                mid += UnityEngine.Random.onUnitSphere *.5f;
                line.SetPosition(i, mid);
            }
            
        }
        else
        {
            if(Library.action)
            {
                if(transform.parent != null)
                {
                    // Detaching makes the prism's movement independent of the group's transform
                    // once it breaks away.
                    transform.SetParent(null);
                }

                target = group.target;
                line.enabled = false;

                if (target != null)
                {
                    // The steering matches the local-space scheme: pitch when the target is
                    // behind, then roll for sideways error, then pitch for height error, with a .5
                    // dead zone.
                    targetPosition = transform.InverseTransformPoint(target.transform.position);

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
    }
}
