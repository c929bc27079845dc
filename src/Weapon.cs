using UnityEngine;

/// <summary>
/// Base for weapons shown on the HUD energy bar. RailGun and TorpedoBay register themselves with
/// it.
/// </summary>
public class Weapon : MonoBehaviour {

    /// <summary>
    /// For RailGun this is shots left. For TorpedoBay it is the current charge.
    /// </summary>
    public float energy;

	// Use this for initialization
	void Start () {
	
	}
}
