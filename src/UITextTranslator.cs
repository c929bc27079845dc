/*
 * Translates a UI Text whole each frame when the locale is not English. The first such frame only
 * creates the shared translation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextTranslator : MonoBehaviour
{
    Text text;
    // Use this for initialization
    void Start ()
    {
        text = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Library.locale != Library.Locale.EN)
        {
            if (Library.translation == null)
                Library.translation = new MenuTranslation();
            else
            {
                text.text = Library.translation.Translate(text.text);
            }
        }
    }
}
