using UnityEngine;

public class DodecaMineWave : MonoBehaviour {

	public float maxScale;
	public float scaleRate;
	private float scale;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Grows to maxScale and then restarts at 0.1, fading from opaque to clear as it grows.
		if(scale < maxScale){
			scale += scaleRate * Time.deltaTime;
		}else{
			scale = 0.1f;
		}
		float colorScale = 1-(scale/maxScale);
		GetComponent<Renderer>().material.color = new Color(1,0,0,colorScale);
		transform.localScale = Vector3.one * scale;
	}
}
