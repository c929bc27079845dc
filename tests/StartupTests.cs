/*
 * Checks the first run from the splash through the control screen to the main menu, and that
 * options saved by one harness are loaded when a later one starts at the splash.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartupTests
    {
        [Fact]
        public void FreshStartPlaysSplashThenControlScreenThenMainMenu()
        {
            using (Harness h = new Harness())
            {
                // After 100 frames the splash shows its first image with the logo still off, and
                // the player name has been taken from the Steamworks persona name.
                string shown = h.Run("frames 100\nshow");
                Assert.Contains("renderer Main Iso: on white", shown);
                Assert.Contains("renderer Game Logo: off", shown);
                Assert.Equal(Steamworks.SteamFriends.GetPersonaName(), Library.playerName);
                Assert.NotEmpty(Library.playerName);

                // With no input, 1800 more frames lead to the control screen.
                h.Run("frames 1800");
                Assert.Contains("text Mouse & Keyboard: \"Mouse & Keyboard\" white", h.Show());
                Assert.Equal("00_SelectControlScreen", Application.loadedLevelName);

                h.Run("click \"Mouse & Keyboard\"\nframes 2");
                shown = h.Show();
                Assert.Contains("scene 00_MainMenu", shown);
                Assert.Contains("text Single Player: \"Single Player\" yellow", shown);
                Assert.Contains("text Exit: \"Exit\" white", shown);
            }
        }

        [Fact]
        public void SavedOptionsAreLoadedAndSkippedSplashGoesToMainMenu()
        {
            string folder;
            using (Harness h = new Harness("00_MainMenu"))
            {
                // One sensitivity click, Invert Y and Spanish are saved here.
                h.Run("frames 1\nclick Sensitivity\nclick \"Invert Y Axis\"\nclick Language\nclick \"Back 98\"\nframes 2\nclick \"Save Options\"");
                folder = h.SaveFolder;
            }
            using (Harness h = new Harness("00_Splash", folder))
            {
                // With saved options, skipping the splash goes to the main menu in Spanish, with
                // sensitivity 1.5, invertY at -1 and the Mouse & Keyboard layout.
                h.Run("key Space 1\nframes 2\nkey Space 0\nframes 2");
                Assert.Contains("text Single Player: \"Un Jugador\" yellow", h.Show());
                Assert.Equal(1.5f, Library.sentitivity);
                Assert.Equal(-1, Library.invertY);
                Assert.Equal("Mouse & Keyboard", ControlLayout.layout.name);
            }
        }
    }
}
