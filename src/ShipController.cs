using UnityEngine;

/// <summary>
/// One of the player's ships (tag "Avatar"). Its weapons read fire1, fire2 and id from here. Only
/// the local player's ship has a controller, which sets them every frame.
/// </summary>
public class ShipController : Photon.MonoBehaviour {

    public Controller controller;
    public int id;
    public bool fire1;
    public bool fire2;
    public bool active = true;

    /// <summary>
    /// A hit from the shooter with the given id; only the local player's ship takes it.
    /// </summary>
    [RPC]
    public void Damage(float damage, int id) {
        if (controller != null)
            controller.Damage(damage);
    }
}
