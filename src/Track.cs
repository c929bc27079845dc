/*
 * While turnOff is set, keeps source active and aimed at target when within distance, and
 * deactivates it beyond that. With turnOff cleared, source is left as is.
 */
using UnityEngine;

public class Track : MonoBehaviour
{
    public GameObject target;
    public GameObject source;
    public float distance;
    public bool turnOff;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (turnOff && distance > Vector3.Distance(target.transform.position, source.transform.position))
        {
            source.SetActive(true);
            source.transform.LookAt(target.transform.position);
        }
        else if (turnOff)
        {
            source.SetActive(false);
        }
    }
}
