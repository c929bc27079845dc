/*
 * Keeps a set of marker objects that face the camera, can be lit again in their starting colors,
 * and can fade out as a growing green sphere. Start records each marker's _Color and _Emission and
 * hides the beacon. Activate shows the beacon, restores those colors, sets the scale to 8 and
 * points the heading marker at it. While disipate is set, Update calls Disipate each frame until
 * fade reaches zero and the object deactivates itself.
 */
using UnityEngine;

public class Beacon : MonoBehaviour {

	public GameObject[] markers;

	public HeadingMarker heading;
	public bool disipate;
	public bool progress;

	public Beacon next;
	public Color[] originalColor;
	public Color[] originalEmissive;
	public float fade = 1.0F;
	public void Start () {
		gameObject.SetActive(false);
		// Activate reads these arrays by marker index, so they have to be filled here before it is
		// called.
		originalColor = new Color[markers.Length];	
		originalEmissive = new Color[markers.Length];
		for(int i = 0; i < markers.Length; i++) {
			originalColor[i] = markers[i].GetComponent<Renderer>().material.GetColor("_Color");
			originalEmissive[i] = markers[i].GetComponent<Renderer>().material.GetColor("_Emission");
		}
	}
	public void Update () {
		transform.LookAt(Camera.main.transform.position);
		if(disipate)
			Disipate();
	}
	public void Disipate() {
		// Fade drops 2 per second, so from 1.0 it ends in about half a second; at fade 0.5 the
		// scale is 12 and the alpha 0.25, heading toward scale 16 and alpha 0.
		fade -= Time.deltaTime * 2.0F;
		for(int i = 0; i < markers.Length; i++) {
			markers[i].GetComponent<Renderer>().material.SetColor("_Emission", new Color(0.0f, 1.0f, 0.0f));
			markers[i].GetComponent<Renderer>().material.SetColor("_Color", new Color(0.0f, 1.0f, 0.0f, fade/2.0F));
			if(fade > 0.0f)
				markers[i].transform.localScale = new Vector3(16-fade*8.0F, 16-fade*8.0F, 16-fade*8.0F);
		}
		if(fade <= 0.0F) {
			disipate = false;
			this.gameObject.SetActive(false);	
		}
		gameObject.GetComponent<ParticleSystem>().enableEmission = false;
	}
	public void Activate() {
		gameObject.SetActive(true);
		if(heading) {
			heading.target = gameObject;
		}
		gameObject.GetComponent<SphereCollider>().enabled = true;
		for(int i = 0; i < markers.Length; i++) {
			markers[i].GetComponent<Renderer>().enabled = true;
			markers[i].GetComponent<Renderer>().material.SetColor("_Color", originalColor[i]);
			markers[i].GetComponent<Renderer>().material.SetColor("_Emission", originalEmissive[i]);
			markers[i].transform.localScale = Vector3.one*8;
		}
		gameObject.GetComponent<ParticleSystem>().enableEmission = true;
	}
}
