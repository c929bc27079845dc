/*
 * Keeps a section of a BotAxiomCube at an offset from the cube. The section pushes out to 1.5
 * times its starting offset while the cube engages and eases back otherwise.
 */
using UnityEngine;

public class AxiomCubeSection : MonoBehaviour
{

    public BotAxiomCube controller;
    Vector3 displacement;
    Vector3 originalDisplacement;
    int displacementCount;

	// Use this for initialization
	void Start ()
    {
        // The offset is stored without the parent's rotation. The position update re-applies the
        // current rotation, so the section turns with its parent.
        originalDisplacement = Quaternion.Inverse(transform.parent.rotation) * (transform.position - controller.transform.position);
        displacement = originalDisplacement;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (controller.engaging) {
            // displacementCount caps the easing at 20 half-steps each way. After 20 steps at .5,
            // about a millionth of the gap remains.
            if (displacementCount < 20)
            {
                displacement = Vector3.Lerp(displacement, originalDisplacement * 1.5f, .5f);
                displacementCount++;
            }
        } else {
            if(displacementCount > 0)
            {
                displacement = Vector3.Lerp(displacement, originalDisplacement, .5f);
                displacementCount--;
            }
        }
            transform.position = controller.transform.position + transform.parent.rotation * displacement;
	}
}
