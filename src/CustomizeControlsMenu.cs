using UnityEngine;
using UnityEngine.UI;

public class CustomizeControlsMenu : MonoBehaviour {
	
	public static CustomizeControlsMenu controlMenu;
	public GameObject canvas;
	
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Loads the prefab on first use and again once the instance went with its scene; a live
	/// instance is reused.
	/// </summary>
	public static void ShowControlMenu(){
		if (controlMenu == null) {
			GameObject instance = (GameObject) Instantiate(Resources.Load ("UICustomizeControlsMenu"));
			controlMenu = instance.GetComponent<CustomizeControlsMenu>();
		}
		controlMenu.canvas.SetActive (true);
	}
	
	/// <summary>
	/// Options are saved before the canvas is hidden.
	/// </summary>
	public void HideControlMenu(){
		Options.SaveOptions ();
		canvas.SetActive (false);
	}
}
