/*
 * Enables the attached Image only while Library.ship and Library.locale both match this
 * component's ship and locale.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponInfoDisplay : MonoBehaviour {

    public int ship;
    public Library.Locale locale;

    private Image image;

	private void Start () {
        image = GetComponent<Image> ();
    }
	
	private void Update () {
        image.enabled = Library.ship == ship && Library.locale == locale;
	}

}
