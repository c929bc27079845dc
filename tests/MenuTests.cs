/*
 * Drives the menu scenes through a Harness with newline-separated command scripts (frames, axis,
 * key, click, value, call) and asserts on the text that Show and Run return. It also checks static
 * game state in Library, MainMenuButton and ControlLayout, and the Options.vbo file in the
 * harness's save folder. Tap builds the press-and-release scripts that most navigation uses, and
 * Saved checks which files a run wrote. Each test opens its own Harness in a using block, so the
 * harness is disposed when the test ends. Static fields set in one step are read by later steps of
 * the same test.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        /// <summary>Holds an axis or key for one frame, then waits out the menu's input cooldown.</summary>
        private static string Tap(string hold, int wait = 20)
        {
            // The release command is the held one with its last word replaced by 0, so hold must
            // contain a space; without one, LastIndexOf returns -1 and Substring throws. Tap("axis
            // Vertical -1") gives "axis Vertical -1\nframes 1\naxis Vertical 0\nframes 20".
            return hold + "\nframes 1\n" + hold.Substring(0, hold.LastIndexOf(' ')) + " 0\nframes " + wait;
        }

        /// <summary>
        /// True when the run wrote file into this harness's save folder; tests use it to confirm
        /// that an action persisted options and did not only change memory.
        /// </summary>
        private static bool Saved(Harness h, string file)
        {
            return File.Exists(Path.Combine(h.SaveFolder, file));
        }

        [Fact]
        public void AxesKeysAndClicksMoveHighlightOpenSubmenusAndExit()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // The first frame lets the menu start before input arrives; one tap down moves the
                // highlight from Single Player to Play Online.
                h.Run("frames 1\n" + Tap("axis Vertical -1"));
                Assert.Contains("text Play Online: \"Play Online\" yellow", h.Show());
                // Up goes back to Single Player and Accept opens its submenu. The longer 60-frame
                // wait comes before the camera position is checked between 70 and 80, while the
                // main entry drops back to white.
                h.Run(Tap("key UpArrow 1") + "\n" + Tap("axis Accept 1", 60));
                string shown = h.Show();
                Assert.Contains("text Challenge Mode: \"Challenge Mode\" yellow", shown);
                Assert.Contains("text Single Player: \"Single Player\" white", shown);
                Assert.InRange(Camera.main.transform.position.x, 70f, 80f);

                // Right, Return and one step down land the highlight on Entropy 402, which is
                // locked and so drawn gray instead of yellow.
                h.Run(Tap("axis Horizontal 1") + "\n" + Tap("key Return 1", 60) + "\n" + Tap("key DownArrow 1"));
                Assert.Contains("text Entropy 402: \"Entropy\" gray", h.Show());
                // Accepting a locked entry returns a not-cleared message from Run instead of
                // loading, and the selection stays 402.
                shown = h.Run(Tap("axis Accept 1", 60));
                Assert.Contains("Arcade 1 not cleared", shown);
                Assert.Equal(402, MainMenuButton.SELECTED);

                // The Exit click is observed through h.Player.Quit; five frames are allowed before
                // it is checked.
                h.Run("click Exit\nframes 5");
                Assert.True(h.Player.Quit);
            }
        }

        /// <summary>
        /// Each case names a locked entry, the progress list and index that unlock it, and the
        /// level name the click must store. For example, Level7 is unlocked by challengeProgress[5]
        /// and then sets Library.levelName to 02_Challenge_07.
        /// </summary>
        [Theory]
        [InlineData("Entropy 402", true, 0, "01_Arcade_02_01")]
        [InlineData("Level7", false, 5, "02_Challenge_07")]
        public void LockedEntriesShowGrayAndWaitForProgress(string entry, bool arcade, int index, string level)
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                h.Run("frames 1");
                // The entry is made the selected option before it is clicked, so the click acts on
                // an entry that is already highlighted.
                MainMenuButton.SELECTED = GameObject.Find(entry).GetComponent<MainMenuButton>().option;
                h.Run("frames 1\nclick \"" + entry + "\"\nframes 1");
                // While the progress flag is false the entry stays gray and the scene does not
                // change.
                Assert.Matches("text " + entry + ": \"[^\"]+\" gray", h.Show());
                Assert.Equal("00_MainMenu", Application.loadedLevelName);

                (arcade ? Library.arcadeProgress : Library.challengeProgress)[index] = true;
                // With the flag set directly in Library, the same click stores the level and moves
                // to ship selection, without reopening the menu.
                h.Run("click \"" + entry + "\"\nframes 1");
                Assert.Equal(level, Library.levelName);
                Assert.Equal("00_ShipSelection", Application.loadedLevelName);
            }
        }

        [Fact]
        public void OptionsChangeSettingsOverlayLanguageAndSave()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Opening the options highlights CONTROL LAYOUT first.
                h.Run("frames 1\nclick \"Options Menu\"\nframes 1");
                Assert.Contains("text CONTROL LAYOUT: \"CONTROL LAYOUT\" yellow", h.Show());
                // One script toggles Invert Y, steps the language, sets both sliders and calls the
                // handlers that read them, then opens the resolution overlay.
                h.Run("click \"Invert Y Axis\"\nclick Language\nvalue Music 0.25\ncall Volume ChangeMusicVolume\nvalue Sfx 0.5\ncall Volume ChangeSfxVolume\nclick Resolution\nframes 1");
                string shown = h.Show();
                Assert.Contains("text Invert Y Axis: \"Invert Y Axis: No\"", shown);
                Assert.Contains("text Language: \"Language:Español\"", shown);
                Assert.Contains("text Resolution Back: \"Back\"", shown);
                // While the overlay is up no entry is highlighted; its Back label is shown
                // instead.
                Assert.DoesNotContain("yellow", shown);
                // The volumes are applied at once from the slider values.
                Assert.Equal(new[] { 0.25f, 0.5f }, new[] { Library.musicVolume, Library.sfxVolume });
                // The language label already reads Español, but Library.locale stays EN; the
                // choice takes effect only when the options are left through Back 98 below.
                Assert.Equal(Library.Locale.EN, Library.locale);

                // HideOverlay removes the overlay's Back label and returns the highlight to
                // Resolution.
                h.Run("call Resolution HideOverlay\nframes 1");
                shown = h.Show();
                Assert.Contains("text Resolution: \"Resolution\" yellow", shown);
                Assert.DoesNotContain("Resolution Back", shown);

                // Save Options writes Options.vbo and Back 98 leaves the options; only then does
                // the main menu show Spanish labels.
                h.Run("click \"Save Options\"\nclick \"Back 98\"\nframes 2");
                Assert.True(Saved(h, "Options.vbo"));
                Assert.Contains("text Single Player: \"Un Jugador\" yellow", h.Show());
                Assert.Equal(Library.Locale.ES, Library.locale);
            }
        }

        [Fact]
        public void SensitivityStepsByHalfAndWrapsToHalf()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Six clicks from the starting value pass the top of the range; the expected
                // result shows the wrap lands on 0.5, printed with an x prefix.
                h.Run("frames 1" + string.Concat(Enumerable.Repeat("\nclick Sensitivity", 6)) + "\nframes 1");
                Assert.Equal(0.5f, Library.sentitivity);
                Assert.Contains("text Sensitivity: \"Sensitivity: x0.5\"", h.Show());
            }
        }

        [Fact]
        public void ControlScreenGamepadChoiceOpensMainMenu()
        {
            using (Harness h = new Harness("00_SelectControlScreen"))
            {
                // Picking the X-input entry stores Library.GAMEPAD as the control scheme, and the
                // main menu loads.
                h.Run("frames 1\nclick \"X-input Gamepad\"\nframes 2");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
                Assert.Equal(Library.GAMEPAD, Library.control);
            }
        }

        [Fact]
        public void CustomizeControlsOpensAndHideSavesOptions()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // The customize menu is spawned as a clone whose Canvas renderer is on.
                h.Run("frames 1\nclick \"Customize Controls\"\nframes 1");
                Assert.Contains("renderer Canvas: on", h.Show());
                // Hiding it removes the Canvas from what Show reports and also writes Options.vbo,
                // without any Save Options click.
                h.Run("call \"UICustomizeControlsMenu(Clone)\" HideControlMenu\nframes 1");
                Assert.DoesNotContain("Canvas", h.Show());
                Assert.True(Saved(h, "Options.vbo"));
            }
        }

        [Fact]
        public void CustomizeControlsShowsAgainAfterItsSceneWasLeft()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // The menu is hidden, Credits is loaded and left with a short Pause tap, and the
                // customize menu is opened a second time; it must appear again in the reloaded
                // main menu.
                h.Run("frames 1\nclick \"Customize Controls\"\nframes 1\ncall \"UICustomizeControlsMenu(Clone)\" HideControlMenu\nclick Credits\nframes 2\n" + Tap("axis Pause 1", 2) + "\nclick \"Customize Controls\"\nframes 1");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
                Assert.Contains("renderer Canvas: on", h.Show());
            }
        }

        [Fact]
        public void LayoutScreenRebindingStaysActiveInTheMenu()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Entry 10 is rebound to K, after the 31-frame wait that precedes the key press;
                // the same request maps K to Accept in
                // ControlLayoutScreenRebindsSwitchesAndReturns. Back in the main menu, tapping K
                // must open the Single Player submenu just as Accept does.
                h.Run("frames 1\nclick \"CONTROL LAYOUT\"\nframes 2\ncall SetControlLayout RequestChange 10\nframes 31\n" + Tap("key K 1", 1) + "\ncall SetControlLayout BackToMainMenu\nframes 2\n" + Tap("key K 1", 60));
                Assert.Contains("text Challenge Mode: \"Challenge Mode\" yellow", h.Show());
            }
        }

        [Fact]
        public void FixedLabelsFollowTheChosenLanguage()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Language followed by Back 98 switches to Spanish; the Resolution and Ship
                // Gallery screens must then show the Spanish Back label too.
                h.Run("frames 1\nclick Language\nclick \"Back 98\"\nframes 1\nclick Resolution\nframes 2");
                Assert.Contains("text Resolution Back: \"Atrás\"", h.Show());
                h.Run("call Resolution HideOverlay\nclick \"Ship Gallery\"\nframes 2");
                Assert.Contains("text Back: \"Atrás\"", h.Show());
            }
        }

        [Fact]
        public void ControlLayoutScreenRebindsSwitchesAndReturns()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Entry 10 is requested, and K is held once 10 frames have passed.
                h.Run("frames 1\nclick \"CONTROL LAYOUT\"\nframes 2\ncall SetControlLayout RequestChange 10\nframes 10\nkey K 1\nframes 10");
                string shown = h.Show();
                // Twenty frames after the request the bindings are still Return and Space, so the
                // new key has not been taken yet.
                Assert.Contains("scene 00_SetControlLayout", shown);
                Assert.Contains("text Accept: \"Return\"", shown);
                Assert.Contains("text Accept 2: \"Space\"", shown);

                // Twenty more frames put K into the first Accept slot and rename the layout to its
                // custom form.
                h.Run("frames 20");
                Assert.Contains("text Accept: \"K\"", h.Show());
                Assert.Equal("Custom Mouse & KB", ControlLayout.layout.name);
                Assert.True(ControlLayout.Pressed("Accept"));
                // With K released, holding Return no longer counts as Accept, since K replaced it.
                h.Run("key K 0\nkey Return 1");
                Assert.False(ControlLayout.Pressed("Accept"));

                // Switching to the X-input layout shows its gamepad bindings, sets the control
                // scheme, and leaves every Button in the scene disabled.
                h.Run("key Return 0\ncall SetControlLayout SetLayout \"X-input Gamepad\" false false\nframes 1");
                Assert.Contains("text Fire1: \"JoystickButton5\"", h.Show());
                Assert.Equal(Library.GAMEPAD, Library.control);
                Assert.All(UnityEngine.Object.FindObjectsOfType<Button>(), b => Assert.False(b.enabled));

                // Entry 0 of Custom Gamepad is rebound to F, which becomes Fire1's first binding.
                h.Run("call SetControlLayout SetLayout \"Custom Gamepad\" false true\ncall SetControlLayout RequestChange 0\nframes 31\nkey F 1\nframes 1\nkey F 0");
                Assert.Equal("Custom Gamepad", ControlLayout.layout.name);
                Assert.Equal("F", ControlLayout.layout.Get("Fire1", 0));

                // Changing back to the keyboard layout resets the control scheme to MOUSE, and
                // leaving the screen saves Options.vbo.
                h.Run("call SetControlLayout ChangeLayout \"Custom Mouse & KB\"\ncall SetControlLayout BackToMainMenu\nframes 2");
                Assert.Equal(Library.MOUSE, Library.control);
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
                Assert.True(Saved(h, "Options.vbo"));
            }
        }

        [Fact]
        public void SavedCustomLayoutsAreLoadedOnTheNextVisit()
        {
            // The {0} placeholder is filled by string.Format, so Format(Rebind, "F") waits 31
            // frames, then presses and releases F one frame apart.
            const string Rebind = "call SetControlLayout RequestChange 0\nframes 31\nkey {0} 1\nframes 1\nkey {0} 0\n";
            using (Harness h = new Harness("00_SetControlLayout"))
            {
                // F goes into the starting layout, and G into Custom Gamepad after its UI is
                // reloaded; both are saved before leaving. Reopening the screen shows the layout
                // chosen last.
                h.Run("frames 1\n" + string.Format(Rebind, "F") + "call SetControlLayout ChangeLayout \"Custom Gamepad\"\ncall SetControlLayout ReloadLayoutUI false\n"
                    + string.Format(Rebind, "G") + "call SetControlLayout SaveLayouts\ncall SetControlLayout BackToMainMenu\nframes 2\nclick \"CONTROL LAYOUT\"\nframes 2");
                Assert.Contains("text Fire1: \"G\"", h.Show());
                // Switching layouts must show each one's saved binding.
                h.Run("call SetControlLayout SetLayout \"Custom Mouse & KB\" true true\nframes 1");
                Assert.Contains("text Fire1: \"F\"", h.Show());
                h.Run("call SetControlLayout SetLayout \"Custom Gamepad\" false true\nframes 1");
                Assert.Contains("text Fire1: \"G\"", h.Show());
            }
        }

        /// <summary>
        /// A serializable type unrelated to the options, used to fill Options.vbo with an object of
        /// the wrong type.
        /// </summary>
        [Serializable]
        public class Foreign
        {
            public string text = "not options";
        }

        [Fact]
        public void OptionsFileNamingForeignTypeIsRefusedByBinder()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                using (FileStream file = File.Create(Path.Combine(h.SaveFolder, "Options.vbo")))
                {
                    // BinaryFormatter writes the type name along with the data, so the file names
                    // Foreign and not the options type.
                    new BinaryFormatter().Serialize(file, new Foreign());
                }
                // LoadOptions must reject the file with SerializationException instead of
                // returning the foreign object.
                Assert.Throws<SerializationException>(() => Options.LoadOptions());
            }
        }
    }
}
