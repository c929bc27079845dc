using UnityEngine;

/// <summary>
/// The boss banner. The game sets the name right after Instantiate; the banner removes itself
/// after lifeTime seconds of unpaused time.
/// </summary>
public class BossName : MonoBehaviour {

	public GUIText text;
	public float lifeTime = 5;

	// Update is called once per frame
	void Update () {
		if(Library.action) {
			lifeTime -= Time.deltaTime;
			if(lifeTime <= 0)
				Destroy(gameObject);
		}
	}

	public void SetName(string bossName) {
		// Called before Start, so the text is looked up here when the prefab did not assign it.
		if(text == null)
			text = GetComponent<GUIText>();
		text.text = bossName;
	}
}
