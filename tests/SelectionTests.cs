/*
 * Drives ship selection, the loading screen, ship unlocking, the ship gallery and the credits
 * through the Harness. Checks cover Library state, the camera and ship transforms, and what Show
 * prints. SavedPoints runs a throwaway harness only so the game writes a progress file. Its folder
 * then goes to new harnesses that start at the splash, so values are read back from disk as on a
 * restart. Right and Left are single axis taps followed by 30 frames for the selection to settle.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SelectionTests
    {
        private const string Right = "axis Horizontal 1\nframes 1\naxis Horizontal 0\nframes 30";
        private const string Left = "axis Horizontal -1\nframes 1\naxis Horizontal 0\nframes 30";
        /// <summary>
        /// Space on the splash skips it; two frames pass before it is released.
        /// </summary>
        private const string SkipSplash = "key Space 1\nframes 2\nkey Space 0";

        /// <summary>A save folder whose progress file the game wrote, holding these purchase points.</summary>
        private static string SavedPoints(int points)
        {
            using (Harness h = new Harness("00_ShipSelection"))
            {
                // The points are set in memory and SaveProgress writes them into this harness's
                // folder. The path is returned after the using block ends, and later harnesses
                // read the file left there.
                Library.purchasePoints = points;
                Progress.SaveProgress();
                return h.SaveFolder;
            }
        }

        [Fact]
        public void SelectionWrapsGlidesShowsWeaponsAndBackReturnsToMenu()
        {
            using (Harness h = new Harness("00_ShipSelection"))
            {
                // From ship 0, Left wraps to the last ship, index 4, and Right wraps back to 0.
                h.Run("frames 1\n" + Left);
                Assert.Equal(4, Library.ship);
                h.Run(Right);
                Assert.Equal(0, Library.ship);
                // After 60 more frames the camera sits near x = 100 for ship 1, and only that
                // ship's weapons image is shown.
                h.Run(Right + "\nframes 60");
                Assert.Equal(1, Library.ship);
                Assert.InRange(Camera.main.transform.position.x, 99.5f, 100.5f);
                string shown = h.Show();
                Assert.Contains("image Weapons Orion EN: on", shown);
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "image "));

                // A locked ship without points: Unlock, its price, the points in red; Go is refused.
                h.Run("click Pegasus\nframes 1\nclick Go\nframes 1");
                shown = h.Show();
                Assert.Contains("text Go: \"Unlock\" yellow", shown);
                Assert.Contains("text Price: \"120000 PTS\"", shown);
                Assert.Contains("text Current: \"CURRENT 0 PTS\" red", shown);
                // The refused Go writes no progress file.
                Assert.False(File.Exists(Path.Combine(h.SaveFolder, "Progress.vbo")));

                // Moving up puts the highlight on Back, and Accept returns to the main menu.
                h.Run("axis Vertical 1\nframes 1\naxis Vertical 0\nframes 1");
                Assert.Contains("text Back: \"Back\" yellow", h.Show());
                h.Run("axis Accept 1\nframes 2");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
            }
        }

        [Fact]
        public void GoFromTheArcadeMenuShowsLoadingScreenThenLoadsTheLevel()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                h.Run("frames 2\nclick \"Single Player\"\nframes 40\nclick \"Arcade Mode\"\nframes 40\nclick \"Symmetry 401\"\nframes 2");
                // 299 frames after Go the loading screen is still up in ship selection; two frames
                // later the level for Symmetry 401 is loaded.
                h.Run("click Go\nframes 299");
                Assert.Contains("text GUILoadingScreen(Clone): \"Loading...\"", h.Show());
                Assert.Equal("00_ShipSelection", Application.loadedLevelName);
                h.Run("frames 2");
                Assert.Equal("01_Arcade_01_00", Application.loadedLevelName);
            }
        }

        [Fact]
        public void HeldAcceptActsOnceOnGoAndDoesNotLeaveTheGalleryItOpened()
        {
            // Accept is held for six frames, so it is down across several updates.
            const string Accept = "axis Accept 1\nframes 6\naxis Accept 0\nframes 1";
            using (Harness h = new Harness("00_MainMenu"))
            {
                h.Run("frames 2\nclick \"Single Player\"\nframes 40\nclick \"Arcade Mode\"\nframes 40\nclick \"Symmetry 401\"\nframes 2\n" + Accept);
                // Exactly one loading screen may appear, even though Accept stayed down.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(h.Show(), "text GUILoadingScreen"));
            }
            using (Harness h = new Harness("00_MainMenu"))
            {
                // Four taps down highlight the gallery entry; the held Accept opens it, and the
                // gallery must still be the loaded scene afterwards.
                string down = "key DownArrow 1\nframes 1\nkey DownArrow 0\nframes 20\n";
                h.Run("frames 2\n" + down + down + down + down + Accept);
                Assert.Equal("00_ShipGallery", Application.loadedLevelName);
            }
        }

        [Fact]
        public void UnlockSpendsPointsAndRestartKeepsThem()
        {
            string folder = SavedPoints(110000);
            using (Harness h = new Harness("00_Splash", folder))
            {
                h.Run(SkipSplash);
                h.Player.Boot("00_ShipSelection");
                // Gemini costs 100000: 110000 points show green, and after Go the balance is
                // 110000 - 100000 = 10000.
                h.Run("frames 1\nclick Gemini\nframes 1");
                Assert.Contains("text Current: \"CURRENT 110000 PTS\" green", h.Show());
                h.Run("click Go\nframes 1");
                string shown = h.Show();
                Assert.Contains("text Go: \"Go\"", shown);
                Assert.Contains("points 10000 ", shown);
            }
            // A second harness on the same folder reads the spent points and sees Gemini, index 3,
            // unlocked while Pegasus, index 4, stays locked.
            using (Harness h = new Harness("00_Splash", folder))
            {
                h.Run(SkipSplash);
                Assert.Equal(10000, Library.purchasePoints);
                Assert.True(Library.unlockedShips[3]);
                Assert.False(Library.unlockedShips[4]);
            }
        }

        [Fact]
        public void GalleryZoomsTurnsWithinBoundsTogglesInfoAndSells()
        {
            string folder = SavedPoints(130000);
            using (Harness h = new Harness("00_Splash", folder))
            {
                h.Run(SkipSplash);
                h.Player.Boot("00_ShipGallery");
                Transform taurus = GameObject.Find("Taurus").transform;
                // Zooming in for 150 frames stops near z = 0 and rotation reaches 225 degrees;
                // zooming out for 300 frames stops near z = 20, so both zoom directions are
                // clamped.
                h.Run("frames 1\ncall Unlock ZoomIn true\ncall Unlock RotateCW true\nframes 150");
                Assert.InRange(taurus.position.z, -0.2f, 0.01f);
                Assert.InRange(taurus.localEulerAngles.y, 224.9f, 225.1f);
                h.Run("call Unlock ZoomIn false\ncall Unlock RotateCW false\ncall Unlock ZoomOut true\nframes 300");
                Assert.InRange(taurus.position.z, 19.99f, 20.2f);
                // Moving to the next ship puts Taurus back at (0, 1, 10) with no rotation.
                h.Run("call Unlock ZoomOut false\n" + Right);
                Assert.Equal(new Vector3(0, 1, 10), taurus.position);
                Assert.Equal(Quaternion.identity, taurus.rotation);

                // ToggleInfo shows the info renderer and a second call hides it.
                h.Run("call Unlock ToggleInfo\nframes 1");
                Assert.Contains("renderer Info: on", h.Show());
                h.Run("call Unlock ToggleInfo\nframes 1");
                Assert.DoesNotContain("renderer Info", h.Show());

                // In Spanish, on Pegasus (120000): the mended "CURRENT" key, then the purchase.
                Library.locale = Library.Locale.ES;
                // Two steps left from Taurus reach Pegasus, priced 120000; 130000 points are
                // enough, so the Spanish label is green.
                h.Run(Left + "\n" + Left);
                Assert.Contains("text Current: \"ACTUAL 130000 PTS\" green", h.Show());
                // Buying clears the Unlock label and leaves 130000 - 120000 = 10000 points.
                h.Run("click Unlock\nframes 1");
                Assert.Contains("text Unlock: \"\"", h.Show());
                Assert.Equal(10000, Library.purchasePoints);
                Assert.True(Library.unlockedShips[4]);
            }
        }

        [Fact]
        public void CreditsScrambleThenReadEachEntryKeepTheLastAndPauseLeaves()
        {
            using (Harness h = new Harness("00_ShowCredits"))
            {
                // The first entry waits 10 s; the second is scrambled for its first 2 s of 5.
                h.Run("frames 690");
                // If frames run at 60 per second, 690 frames are 11.5 s: 1.5 s into the second
                // entry, while it is still scrambled to capitals.
                Assert.Matches("text Credits: \"[A-Z]+\" white", h.Show());
                h.Run("frames 60");
                // Sixty frames later, past the 2 s scramble, the entry reads in full.
                Assert.Contains("text Credits: \"programming & visual arts\\nLUCAS FERRETTI\"", h.Show());
                h.Run("frames 5400");
                // After 5400 more frames the last entry stays on screen.
                Assert.Contains("text Credits: \"THANKS FOR PLAYING\"", h.Show());
                // Pause leaves the credits for the main menu.
                h.Run("axis Pause 1\nframes 2");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
            }
        }
    }
}
