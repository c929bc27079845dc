// The ship selection, the ship gallery and the credits: a camera carrying SelectionScreen, the two
// entries (purchase or Go, and Back), a clickable arrow and weapon images per ship, the gallery's
// ship models and info panel, and the credits board.
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    /// <summary>
    /// Registers the ship selection, the ship gallery and the credits with Engine as named scenes,
    /// each built by its own method or lambda. Both selection builders start from Screen, which
    /// makes the main camera with a SelectionScreen. They then add entries through Entry, which
    /// puts a label and a script on one child of that camera, and each entry keeps the screen in
    /// its camera field. Per-ship objects use PlayerRig.ShipNames' indices and sit 100 units apart
    /// along x, so ship i is always at x = i * 100.
    /// </summary>
    public static class SelectionScenes
    {
        public static void Register()
        {
            Engine.AddScene("00_ShipSelection", ShipSelection);
            Engine.AddScene("00_ShipGallery", ShipGallery);
            Engine.AddScene("00_ShowCredits", () =>
            {
                // The label starts with empty text, and CreditsText writes through the TextMesh
                // found on the same object.
                CreditsText credits = Build.Label("Credits", string.Empty).gameObject.AddComponent<CreditsText>();
                credits.messageBoard = credits.GetComponent<TextMesh>();
                credits.resetTime = 5;
            });
        }

        private static void ShipSelection()
        {
            SelectionScreen screen = Screen();
            SelectionGoToGame go = Entry<SelectionGoToGame>("Go", screen);
            // Only Go sets goToGame, and Back keeps the script's default. Back is also the only
            // entry that gets a TextMeshTranslator.
            go.goToGame = true;
            go.text = go.GetComponent<TextMesh>();
            // Price and Current are child labels of the Go entry and start empty.
            go.price = Build.Label("Price", string.Empty, go.gameObject);
            go.current = Build.Label("Current", string.Empty, go.gameObject);
            go.camera = screen;
            SelectionGoToGame back = Entry<SelectionGoToGame>("Back", screen);
            back.text = back.GetComponent<TextMesh>();
            back.camera = screen;
            back.gameObject.AddComponent<TextMeshTranslator>();
            for (int i = 0; i < PlayerRig.ShipNames.Length; i++)
            {
                // Each arrow sits at its ship's x, for example Gemini at index 3 is at x 300, and
                // it carries that ship's index.
                SelectionArrow arrow = Build.Obj(PlayerRig.ShipNames[i], null, new Vector3(i * 100, 0, 0)).AddComponent<SelectionArrow>();
                arrow.ship = i;
                arrow.camera = screen;
                // Each ship gets two weapon images, one per locale, both parented to the camera.
                foreach (Library.Locale locale in new[] { Library.Locale.EN, Library.Locale.ES })
                {
                    GameObject image = Build.Obj("Weapons " + PlayerRig.ShipNames[i] + " " + locale, screen.gameObject);
                    image.AddComponent<Image>();
                    WeaponInfoDisplay display = image.AddComponent<WeaponInfoDisplay>();
                    display.ship = i;
                    display.locale = locale;
                }
            }
        }

        private static void ShipGallery()
        {
            SelectionScreen screen = Screen();
            ShipGallery unlock = Entry<ShipGallery>("Unlock", screen);
            unlock.goToGame = true;
            unlock.text = unlock.GetComponent<TextMesh>();
            unlock.price = Build.Label("Price", string.Empty, unlock.gameObject);
            unlock.current = Build.Label("Current", string.Empty, unlock.gameObject);
            unlock.camera = screen;
            // The models sit at (i * 100, 1, 10), level with the camera's height and 20 units in
            // front of it.
            unlock.ships = new GameObject[PlayerRig.ShipNames.Length];
            for (int i = 0; i < unlock.ships.Length; i++)
            {
                unlock.ships[i] = Build.Shape(PlayerRig.ShipNames[i], null, new Vector3(i * 100, 1, 10)).gameObject;
            }
            unlock.infoPanel = Build.Shape("Info", screen.gameObject).gameObject;
            // The info panel starts hidden.
            unlock.infoPanel.SetActive(false);
            ShipGallery back = Entry<ShipGallery>("Back", screen);
            back.text = back.GetComponent<TextMesh>();
            back.camera = screen;
            back.gameObject.AddComponent<TextMeshTranslator>();
            // Only Unlock holds the ship models. Back gets an empty array.
            back.ships = new GameObject[0];
        }

        /// <summary>The main camera at ship 0's view, carrying the SelectionScreen that glides it.</summary>
        private static SelectionScreen Screen()
        {
            // At x 0 the camera starts in front of ship 0, because ship i sits at x = i * 100.
            Camera camera = Build.MainCamera(null, new Vector3(0, 1, -10));
            SelectionScreen screen = camera.gameObject.AddComponent<SelectionScreen>();
            screen.camera = camera;
            return screen;
        }

        /// <summary>An entry on the camera: its label and its script on one object.</summary>
        private static T Entry<T>(string name, SelectionScreen screen) where T : MonoBehaviour
        {
            // The entry's label text is the same as its name.
            return Build.Label(name, name, screen.gameObject).gameObject.AddComponent<T>();
        }
    }
}
