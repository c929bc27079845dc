/*
 * Moves a GUITexture marker away from its starting inset by the player's pitch or negated roll,
 * multiplied by scale. The player is found by the object name Player.
 */
using UnityEngine;

public class SteerMarker : MonoBehaviour {
    private Controller player;
    private Rect inset;

    public bool vertical;
    public float scale;

    public GUITexture texture;

    private void Start () {
        player = GameObject.Find("Player").GetComponent<Controller>();
        // Each frame offsets from this cached inset instead of building on the last frame's
        // position.
        inset = texture.pixelInset;
    }
	
    private void Update () {

        if (vertical) {
            texture.pixelInset = new Rect(inset.x, player.normalizedPitch * scale + inset.y, inset.width, inset.height);
        }
        else {
            texture.pixelInset = new Rect(-player.normalizedRoll * scale + inset.x, inset.y, inset.width, inset.height);
        }

    }
	
}
