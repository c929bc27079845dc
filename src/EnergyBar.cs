using UnityEngine;

/// <summary>
/// HUD bar for the weapon that registered itself: energy 0..scale fills it, like SpeedBar.
/// </summary>
public class EnergyBar : MonoBehaviour {

    public Weapon weapon;
    public float scale;

    public Material cutout;

    private void Start () {
        if (cutout == null && GetComponent<Renderer>() != null)
            cutout = GetComponent<Renderer>().material;
    }

    private void Update () {
        if (cutout == null)
            return;

        // With no weapon, or a weapon destroyed on this client, the bar is empty.
        float filled = weapon != null && scale > 0 ? Mathf.Clamp01(weapon.energy / scale) : 0;
        cutout.SetFloat("_Cutoff", 1 - filled);
    }
}
