/*
 * Fills a cutout-material bar from player.speed. Any change in speed flashes the tint white, and
 * it then fades back toward green.
 */
using UnityEngine;

public class SpeedBar : MonoBehaviour {
    public Controller player;

    public Material cutout;

    float speed;

    private void Start () {
        speed = player.speed;
    }
	
    private void Update () {
        if (speed != player.speed) {
            speed = player.speed;
            cutout.color = Color.white;
        }

        cutout.color = Color.Lerp(cutout.color, Color.green, 2 * Time.deltaTime);
        // Speed 0 gives a cutoff of 1 - 10/111, about 0.91, and speed 101 gives 0, which shows the
        // whole bar.
        float normalized = 1 - (player.speed + 10) / 111f;
        cutout.SetFloat("_Cutoff", normalized);

    }

}
