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
	/// Loads the prefab only on first use and reuses the instance afterward; ReferenceEquals
	/// ignores Unity's destroyed-object null check.
	/// </summary>
	public static void ShowControlMenu(){
		if (object.ReferenceEquals(controlMenu, null)) {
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
