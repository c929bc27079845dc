/*
 * Drives speed-line particles from the player's speed: start speed is half of it, and lifetime is
 * 0 below speed 20, which hides the lines.
 */
using UnityEngine;

public class SpeedPerception : MonoBehaviour {
    public ParticleSystem system;
    public Controller player;

    void Start() {
        // Without an assigned player, this uses the object tagged Player.
        if (player == null) {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<Controller>();
        }
    }

    void Update() {
        system.startSpeed = player.speed / 2;
        system.startLifetime = player.speed < 20 ? 0 : 2;
    }
}
