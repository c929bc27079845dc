/*
 * Localizes a TextMesh each frame when the locale is not English. Texts holding one of a fixed set
 * of label words get only that word translated, so the numbers around it stay. Any other text is
 * translated whole.
 */
using UnityEngine;

public class TextMeshTranslator : MonoBehaviour
{
    TextMesh text;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Library.locale != Library.Locale.EN)
        {
            // The first such frame only creates the shared translation. Translating starts the
            // next frame.
            if (Library.translation == null)
                Library.translation = new MenuTranslation();
            else if (text.text.Contains("Score"))
            {
                string pom = Library.translation.Translate("Score");
                text.text = text.text.Replace("Score", pom);
            }
            else if (text.text.Contains("Points"))
            {
                string pom = Library.translation.Translate("Points");
                text.text = text.text.Replace("Points", pom);
            }
            else if (text.text.Contains("Time"))
            {
                string pom = Library.translation.Translate("Time");
                text.text = text.text.Replace("Time", pom);
            }
            else if (text.text.Contains("Damage"))
            {
                string pom = Library.translation.Translate("Damage");
                text.text = text.text.Replace("Damage", pom);
            }
            else if (text.text.Contains("Deaths"))
            {
                string pom = Library.translation.Translate("Deaths");
                text.text = text.text.Replace("Deaths", pom);
            }
            else if (text.text.Contains("Level"))
            {
                string pom = Library.translation.Translate("Level");
                text.text = text.text.Replace("Level", pom);
            }
            else if (text.text.Contains("Hits"))
            {
                string pom = Library.translation.Translate("Hits");
                text.text = text.text.Replace("Hits", pom);
            }
            else if (text.text.Contains("Beacons Left"))
            {
                string pom = Library.translation.Translate("Beacons Left");
                text.text = text.text.Replace("Beacons Left", pom);
            }
            else if (text.text.Contains("Missed"))
            {
                string pom = Library.translation.Translate("Missed");
                text.text = text.text.Replace("Missed", pom);
            }
            else
            {
                // This runs every frame, so text already translated is passed to Translate again.
                text.text = Library.translation.Translate(text.text);
            }
        }
    }
}
