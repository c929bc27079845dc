using UnityEngine;

public class Warning : MonoBehaviour {

    public GameObject controller;

    public GUITexture sign;
    float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // timer cycles from -0.5 to 0.5 every second. Alpha = timer² + 0.1 therefore pulses
        // between 0.1 and 0.35.
        timer += Time.deltaTime;
        if (timer > 0.5f)
            timer = -0.5f;

        Color fadeColor = new Color(sign.color.r, sign.color.g, sign.color.b, timer * timer + 0.1f);
        sign.color = fadeColor;

        // The sign removes itself once the controller object is gone.
        if (!controller)
            Destroy(gameObject);
	}
}
