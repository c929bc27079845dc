/*
 * Drives the arcade levels through the Harness, with one fresh game in each test, and checks both
 * what the host prints and the static state kept in Library. Each test boots a scene and moves
 * time forward with "frames" commands. Between those commands it changes the game by hand: Reach
 * teleports the player onto a beacon, KillBots kills every bot, and Damage with the player's own
 * hp kills the player. Asserts read either the printed show block, matched as text through On and
 * Briefing, or live objects found by name, tag or type. The helpers query the loaded scene on
 * every call, so they only work inside a Harness's using block.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// The Controller is looked up again on each read, because a reload or a respawn can
        /// replace it. Tests read and write its transform and hp through this property.
        /// </summary>
        private static Controller Player
        {
            get { return Object.FindObjectOfType<Controller>(); }
        }

        /// <summary>Flies the player onto the active beacon of that name.</summary>
        private static void Reach(Harness h, string beacon)
        {
            // Setting the position skips the flight entirely. The two frames that follow let the
            // beacon notice the player and start its gauntlet before the caller checks anything.
            Player.transform.position = GameObject.Find(beacon).transform.position;
            h.Run("frames 2");
        }

        /// <summary>Every bot standing takes a hit worth its hp, as the player's shots would give.</summary>
        private static void KillBots(Harness h, int frames = 2)
        {
            foreach (Bot bot in Object.FindObjectsOfType<Bot>())
            {
                // Damage equal to the current hp brings each bot to zero in one call. The frames
                // that follow let the level remove the dead bots and send the next wave. The tally
                // tests pass 0 so they can count the frames after the last kill themselves.
                bot.Damage(bot.hp);
            }
            h.Run("frames " + frames);
        }

        /// <summary>Runs the commands, then returns one `show` block.</summary>
        private static string Show(Harness h, string commands)
        {
            h.Run(commands);
            // Harness.Show prints a new block after the commands, so the text reflects the state
            // only once every command has run.
            return h.Show();
        }

        private static int Bots
        {
            // Bots are counted by their "Bot" tag here, whereas KillBots finds them by their Bot
            // component.
            get { return GameObject.FindGameObjectsWithTag("Bot").Length; }
        }

        private static bool On(string shown, string renderer)
        {
            // This only matches a renderer whose line says it is on. A renderer that is off and
            // one that is absent both give false, so tests that need absence check the renderer
            // name with DoesNotContain instead.
            return shown.Contains("renderer " + renderer + ": on");
        }

        private static string Briefing(int campaign, int level, int stage)
        {
            // Takes the first line of the stage's English briefing and turns each '@' into a line
            // break. It then writes every break as backslash and n, because the show block prints
            // quoted text with escapes. For example, "A@B" becomes A\nB inside the quotes. The
            // indexes count campaign, level and stage from zero, so Briefing(0, 0, 1) is the
            // second stage of the first level.
            return "text Message: \"" + Briefings.BRIEFINGS_EN[campaign][level][stage][0].Replace("@", "\n").Replace("\n", "\\n") + "\"";
        }

        /// <summary>Flies through the level's gauntlets, the beacons named in turn, clearing every wave.</summary>
        private static void Clear(Harness h, params string[] beacons)
        {
            foreach (string beacon in beacons)
            {
                // Comparing progress before and after the Reach tells whether this beacon started
                // a gauntlet. If progress does not rise, no wave is fought here.
                int progress = Library.progress;
                Reach(h, beacon);
                // Bots keep being killed while the gauntlet runs and any bot remains. The cap of
                // five passes stops the loop if waves never end, so the test still reaches its own
                // asserts.
                for (int wave = 0; wave < 5 && Library.progress > progress && Bots > 0; wave++)
                {
                    KillBots(h);
                }
            }
        }

        private static bool Playing(string music)
        {
            GameObject go = GameObject.Find(music);
            // A missing object counts as not playing instead of throwing.
            return go != null && go.GetComponent<AudioSource>().isPlaying;
        }

        [Fact]
        public void BeaconsRaiseProgressSpawnWavesInTurnAndClearedGauntletIsTheCheckpoint()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                // Forty frames in, the timer reads 01:59 in the mm:ss form, the score line shows 0
                // of 2 gauntlets, the stage-zero briefing is up and no force field is shown.
                string shown = Show(h, "frames 40");
                Assert.Contains("text Timer: \"01:59\" white", shown);
                Assert.Contains("text Score Text: \"00000000\\n0/2\"", shown);
                Assert.Contains(Briefing(0, 0, 0), shown);
                Assert.False(On(shown, "Force Field"));

                Reach(h, "Beacon 1");
                shown = h.Show();
                Assert.Equal(1, Library.progress);
                Assert.True(On(shown, "Force Field"));
                // While a gauntlet runs, both the timer and the heading marker are hidden. They
                // return once it is cleared.
                Assert.DoesNotContain("text Timer:", shown);
                Assert.DoesNotContain("renderer Heading Marker", shown);
                // The first wave has five bots and leaves the second wave's two bots, so the
                // gauntlet has seven in all. A late arrival gets all seven at once.
                Assert.Equal(5, Bots);
                Assert.Contains("BotLotus(Clone)", shown);

                KillBots(h);
                Assert.Equal(2, Bots);
                Assert.Contains("BotAlbatros(Clone)", h.Show());
                KillBots(h);
                shown = h.Show();
                Assert.Equal(0, Bots);
                Assert.False(On(shown, "Force Field"));
                // After a cleared gauntlet the timer restarts in the ss:hh form, so "59:9" is a
                // new count just under sixty seconds.
                Assert.Contains("text Timer: \"59:9", shown);
                // The score is padded to eight digits with D8, so 1250 prints as 00001250. It is
                // followed by an escaped line break and the cleared gauntlets out of two.
                Assert.Contains("text Score Text: \"" + Library.localScore.ToString("D8") + "\\n1/2\"", shown);
                Assert.True(Library.localScore > 0);
                Assert.True(On(shown, "Beacon 2 Marker"));
                Assert.True(On(shown, "Heading Marker"));

                // The board shows the next stage's briefing once the line before has run out.
                Assert.Contains(Briefing(0, 0, 1), Show(h, "frames 480"));
            }
        }

        [Fact]
        public void TimerFormatsAndColoursAndLateArrivalSpawnsTheWholeGauntletAtOnce()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                // 120 s: mm:ss in white over 99 s, then ss:hh green, yellow under 10 s, red under 5 s.
                Assert.Contains("text Timer: \"01:59\" white", Show(h, "frames 40"));
                // The frame counts fit 60 frames a second. After 40 + 1260 = 1300 frames about
                // 21.7 s have passed, leaving 98.3 s, which prints as "98:" plus hundredths. Later
                // totals are 6634 frames (9.4 s left, yellow), 7000 (3.3 s, red) and 7302, which
                // is past zero, so the timer holds at 00:00.
                Assert.Matches("text Timer: \"98:\\d\\d\" green", Show(h, "frames 1260"));
                Assert.Matches("text Timer: \"09:\\d\\d\" yellow", Show(h, "frames 5334"));
                Assert.Matches("text Timer: \"03:\\d\\d\" red", Show(h, "frames 366"));
                Assert.Contains("text Timer: \"00:00\" red", Show(h, "frames 302"));

                // Too late: both waves come together, and clearing them clears the gauntlet.
                Reach(h, "Beacon 1");
                // Seven bots arrive together: the five of the first wave and the two of the
                // second.
                Assert.Equal(7, Bots);
                KillBots(h);
                string shown = h.Show();
                Assert.Equal(0, Bots);
                Assert.False(On(shown, "Force Field"));
                Assert.True(On(shown, "Beacon 2 Marker"));
                Assert.Contains("text Timer: \"59:9", shown);
            }
        }

        [Fact]
        public void DeathParksThePlayerReplaysTheHalfDoneGauntletAndThirdDeathIsGameOver()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2");
                Reach(h, "Beacon 1");
                KillBots(h);
                // Only the first wave has fallen, so the death comes in a half-done gauntlet.
                Assert.Equal(2, Bots);
                Player.Damage(Player.hp);
                string shown = Show(h, "frames 2");
                // One life is lost: the Life 3 icon goes off, the player is inactive, and the
                // gauntlet's force field stays up.
                Assert.Contains("state: lives 2 deaths 1", shown);
                Assert.Contains("active False", shown);
                Assert.False(On(shown, "Life 3"));
                Assert.True(On(shown, "Life 2"));
                Assert.True(On(shown, "Force Field"));
                // The body is moved away while the player is down. After 190 frames the field has
                // dropped and the respawn has put the player back at the origin.
                Player.transform.position = new Vector3(50, 0, 0);
                shown = Show(h, "frames 190");
                Assert.False(On(shown, "Force Field"));
                Assert.Equal(Vector3.zero, Player.transform.position);
                h.Run("frames 120");
                // Progress falls back to zero only later, which lets Beacon 1 start its gauntlet
                // again.
                Assert.Equal(0, Library.progress);
                Assert.Contains("active True", Show(h, "frames 300"));

                // Back at the beacon the wave left standing must fall before the gauntlet starts over.
                Reach(h, "Beacon 1");
                // The two second-wave bots outlive the death. Killing them restarts the gauntlet
                // from its first wave of five.
                Assert.Equal(2, Bots);
                KillBots(h);
                Assert.Equal(5, Bots);
                Assert.Contains("BotLotus(Clone)", h.Show());

                // Two more deaths, 600 frames apart, use up the remaining lives.
                for (int death = 2; death <= 3; death++)
                {
                    Player.Damage(Player.hp);
                    h.Run("frames 600");
                }
                shown = h.Show();
                Assert.Contains("state: lives 0 deaths 3", shown);
                Assert.False(On(shown, "Life 1"));
                // Yellow marks the highlighted button and white marks the others.
                Assert.Contains("text Retry: \"Retry\" yellow", shown);
                Assert.Contains("text Go Back: \"Go Back\" white", shown);
                shown = Show(h, "click Retry\nframes 2");
                // Only the text from the last "scene " line onward is checked, so the match is
                // against the scene loaded now.
                Assert.Contains("scene 01_Arcade_01_01", shown.Substring(shown.LastIndexOf("scene ")));
                // Retry reloads the level with three lives and clears every bot from the old run.
                Assert.Equal(3, Library.lifes);
                Assert.Equal(0, Bots);

                // With one life set by hand, the next death ends the game at once, so Go Back can
                // be clicked two frames later.
                Library.lifes = 1;
                Player.Damage(Player.hp);
                h.Run("frames 2\nclick \"Go Back\"\nframes 1");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
            }
        }

        [Fact]
        public void ClosedForceFieldHoldsThePlayerInTheGauntlet()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2");
                Vector3 beacon = GameObject.Find("Beacon 1").transform.position;
                Reach(h, "Beacon 1");
                // W is held for ten seconds to fly out. The player stays within 102 units of the
                // beacon and progress stays at 1.
                h.Run("key W 1\nframes 600");
                Assert.Equal(1, Library.progress);
                Assert.InRange(Vector3.Distance(Player.transform.position, beacon), 0f, 102f);
            }
        }

        [Fact]
        public void AfterTheLastLifeThePlayerStaysDown()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2");
                Library.lifes = 1;
                Player.Damage(Player.hp);
                h.Run("frames 700");
                // A second hit on a player who is already down counts no new death: deaths stays
                // at 1 and the player stays inactive.
                Player.Damage(Player.hp);
                string shown = Show(h, "frames 1");
                Assert.Contains("state: lives 0 deaths 1", shown);
                Assert.Contains("active False", shown);
            }
        }

        [Fact]
        public void DeathAfterACheckpointRollsBackToItAndReopensTheNextBeacon()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2");
                Reach(h, "Beacon 1");
                KillBots(h);
                KillBots(h);
                // The cleared first gauntlet is the checkpoint a later death returns to.
                Vector3 checkpoint = GameObject.Find("Beacon 1").transform.position;
                Reach(h, "Beacon 2");
                Assert.Equal(2, Library.progress);
                KillBots(h);
                Assert.Contains("BotBlueLotus(Clone)", h.Show());
                Player.Damage(Player.hp);
                h.Run("frames 2");
                // The player is placed on the checkpoint at once. Progress, however, drops from 2
                // to 1 only within the next 320 frames, which reopens Beacon 2; its marker shows
                // again once the player is active.
                Assert.Equal(checkpoint, Player.transform.position);
                Assert.Equal(2, Library.progress);
                h.Run("frames 320");
                Assert.Equal(1, Library.progress);
                Assert.Equal(checkpoint, Player.transform.position);
                string shown = Show(h, "frames 300");
                Assert.Contains("active True", shown);
                Assert.True(On(shown, "Beacon 2 Marker"));
                Assert.Contains("text Timer: \"59:", shown);
            }
        }

        [Fact]
        public void LastGauntletTallyCountsFrameByFramePostsTheTotalAndSavesTheCampaign()
        {
            using (Harness h = new Harness("01_Arcade_01_04"))
            {
                h.Run("frames 2");
                Clear(h, "Beacon 1");
                // A death before the last gauntlet costs one death in the tally. The 600 frames
                // let the respawn finish before Beacon 2.
                Player.Damage(Player.hp);
                h.Run("frames 600");
                Clear(h, "Beacon 2");
                Reach(h, "Beacon 3");
                KillBots(h, 0);
                int points = Library.localScore;
                // The expected total subtracts 100 damage units at 5 each and one death at 1000,
                // which matches the tally lines below. For example, 2000 points give 2000 - 500 -
                // 1000 = 500.
                int total = points - 100 * 5 - 1000;
                Assert.True(points > 0);

                string shown = Show(h, "frames 2");
                Assert.Contains("text Level Score: \"Points: " + points + "\"", shown);
                Assert.Contains("text Global Score: \"Score: " + total + "\"", shown);
                // No time is left to add, so the time line shows 0 units.
                Assert.Contains("text Time Score: \"Time: 0x10\"", shown);
                Assert.Contains("text Damage Score: \"Damage: -100x5\"", shown);
                Assert.Contains("text Deaths Score: \"Deaths: -1x1000\"", shown);
                Assert.DoesNotContain("text Score Text", shown);
                shown = Show(h, "frames 1");
                Assert.Contains("text Next Level: \"Next Level\" yellow", shown);
                // Each frame moves one damage unit: the damage count drops to 99 and the points
                // drop by 5.
                Assert.Contains("text Level Score: \"Points: " + (points - 5) + "\"", shown);
                Assert.Contains("text Damage Score: \"Damage: -99x5\"", shown);
                shown = Show(h, "frames 200");
                // After 200 more frames every line has counted down, and the level score equals
                // the total.
                Assert.Contains("text Level Score: \"Points: " + total + "\"", shown);
                Assert.Contains("text Deaths Score: \"Deaths: -0x1000\"", shown);

                // An empty command runs nothing and returns all output since boot, so messages
                // printed earlier in the tally are included.
                string output = h.Run(string.Empty);
                Assert.Contains("leaderboard ARCADE_1 score " + total + " kept", output);
                // With a death in this run, neither the level nor the campaign achievement is set,
                // yet the leaderboard still gets the total.
                Assert.DoesNotContain("achievement ARCADE_1_4 set", output);
                Assert.DoesNotContain("achievement ARCADE_1 set", output);
                Assert.True(File.Exists(Path.Combine(h.SaveFolder, "Progress.vbo")));

                h.Run("click \"Next Level\"");
                // The loading screen shows for one frame before the next campaign's first level
                // loads.
                Assert.Contains("text GUILoadingScreen(Clone): \"Loading...\"", h.Show());
                h.Run("frames 1");
                Assert.Equal("01_Arcade_02_01", Application.loadedLevelName);
            }
        }

        [Fact]
        public void TallyPassingThroughZeroAddsTheLevelTotalOnce()
        {
            using (Harness h = new Harness("01_Arcade_01_02"))
            {
                h.Run("frames 2");
                Player.Damage(Player.hp);
                h.Run("frames 600");
                Clear(h, "Beacon 1");
                Reach(h, "Beacon 2");
                KillBots(h, 0);
                int points = Library.localScore;
                int total = points - 500 * 5 - 1000;
                // Points below 3500 cannot cover 2500 for damage plus 1000 for the death, so the
                // tally crosses zero on its way. For example, 3000 points give -500. The global
                // score must equal that total, which shows the level total was added only once.
                Assert.InRange(points, 1, 3499);
                string shown = Show(h, "frames 600");
                Assert.Contains("text Level Score: \"Points: " + total + "\"", shown);
                Assert.Contains("text Global Score: \"Score: " + total + "\"", shown);
            }
        }

        [Fact]
        public void ALevelWithANegativeIndexTalliesWithoutALevelAchievement()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                // The level index is set before the first frame runs, so the level's own logic
                // reads -1.
                Object.FindObjectOfType<Arcade>().level = -1;
                h.Run("frames 2");
                Clear(h, "Beacon 1", "Beacon 2");
                string output = h.Run("frames 2");
                Assert.Contains("text Global Score: \"Score: ", h.Show());
                Assert.DoesNotContain("achievement ARCADE_1_1 set", output);
            }
        }

        [Theory]
        [InlineData("01_Arcade_01_04", "ARCADE_1_4", "ARCADE_1", "Symmetry 501", "01_Arcade_01_BOSS")]
        [InlineData("01_Arcade_02_05", "ARCADE_2_5", "ARCADE_2", "Entropy 502", "01_Arcade_02_BOSS")]
        public void ThreeLivesOnTheLastLevelGiveItsAchievementNoDeathTheCampaignsAndTheBoardIsTheCampaigns(string level, string levelAchievement, string campaign, string bossEntry, string bossLevel)
        {
            string folder;
            using (Harness h = new Harness(level))
            {
                // The save folder is kept so a second game can boot from the progress this clear
                // writes.
                folder = h.SaveFolder;
                h.Run("frames 2");
                Clear(h, "Beacon 1", "Beacon 2", "Beacon 3");
                string output = h.Run("frames 2");
                Assert.Contains("achievement " + levelAchievement + " set", output);
                Assert.Contains("achievement " + campaign + " set", output);
                // The campaign leaderboard receives Library.globalScore as it stands after the
                // clear.
                Assert.Contains("leaderboard " + campaign + " score " + Library.globalScore + " kept", output);
            }
            using (Harness h = new Harness("00_Splash", folder))
            {
                h.Run("frames 1");
                Application.LoadLevel("00_MainMenu");
                // The boss entry button exists in the menu only if the saved progress from the
                // first game was loaded.
                h.Run("frames 2\nclick \"" + bossEntry + "\"\nframes 1");
                Assert.Equal(bossLevel, Library.levelName);
            }
        }

        [Fact]
        public void PauseStopsTimeAndEnemiesAndItsMenusResumeConfirmAndCustomize()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2");
                Reach(h, "Beacon 1");
                h.Run("frames 10");
                Bot bot = Object.FindObjectOfType<Bot>();
                Vector3 position = bot.transform.position;
                TextMesh timer = Object.FindObjectOfType<Arcade>().timerText;
                string time = timer.text;
                // Escape is pressed for one frame and then released. Sixty paused frames later the
                // bot has not moved, the timer text has not changed, and the HUD score is hidden.
                string shown = Show(h, "key Escape 1\nframes 1\nkey Escape 0\nframes 60");
                Assert.Contains("action False", shown);
                Assert.Contains("text Resume Game: \"Resume Game\" yellow", shown);
                Assert.Contains("text Exit To Desktop: \"Exit To Desktop\" white", shown);
                Assert.DoesNotContain("Score Text", shown);
                Assert.Equal(position, bot.transform.position);
                Assert.Equal(time, timer.text);

                h.Run("click \"Customize Controls\"\nframes 1");
                Assert.True(CustomizeControlsMenu.controlMenu.canvas.activeSelf);
                // Return To Main Menu asks for confirmation and hides the pause buttons.
                shown = Show(h, "click \"Return To Main Menu\"\nframes 2");
                Assert.Contains("text Confirm: \"Confirm\" yellow", shown);
                Assert.DoesNotContain("Resume Game", shown);
                // Cancel goes back to the pause menu, and Resume then closes it together with the
                // controls canvas.
                shown = Show(h, "click Cancel\nframes 1\nclick \"Resume Game\"\nframes 2");
                Assert.Contains("action True", shown);
                Assert.DoesNotContain("Resume Game", shown);
                Assert.False(CustomizeControlsMenu.controlMenu.canvas.activeSelf);
                Assert.Contains("Score Text", shown);
                h.Run("frames 30");
                // After thirty unpaused frames the bot has moved, which shows the earlier match
                // came from the pause.
                Assert.NotEqual(position, bot.transform.position);

                h.Run("key Escape 1\nframes 1\nkey Escape 0\nframes 1\nclick \"Exit To Desktop\"\nframes 1\nclick Confirm");
                Assert.True(Application.quitRequested);
            }
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                // A second game checks that confirming Return To Main Menu does load the menu.
                h.Run("frames 2\nkey Escape 1\nframes 1\nkey Escape 0\nframes 1\nclick \"Return To Main Menu\"\nframes 1\nclick Confirm\nframes 1");
                Assert.Equal("00_MainMenu", Application.loadedLevelName);
            }
        }

        [Fact]
        public void CancelInThePauseConfirmHighlightsResumeAgain()
        {
            using (Harness h = new Harness("01_Arcade_01_01"))
            {
                h.Run("frames 2\nkey Escape 1\nframes 1\nkey Escape 0\nframes 1\nclick \"Exit To Desktop\"\nframes 1\nclick Cancel\nframes 2");
                Assert.Contains("text Resume Game: \"Resume Game\" yellow", h.Show());
            }
        }

        [Fact]
        public void RailHoldsSpeedSpawnsRoundThePlayerAndItsDestroyerZoneKillsBots()
        {
            using (Harness h = new Harness("01_Arcade_01_02"))
            {
                string shown = Show(h, "frames 60");
                Assert.Contains("player: hp 500/500 speed 100", shown);
                // On the rail, speed holds at 100, so after 60 frames the z position lies between
                // 95 and 100.
                Assert.InRange(Player.transform.position.z, 95f, 100f);
                Clear(h, "Beacon 1");
                Reach(h, "Beacon 2");
                Bot[] bots = Object.FindObjectsOfType<Bot>();
                Assert.Equal(3, bots.Length);
                foreach (Bot bot in bots)
                {
                    // The second gauntlet spawns its three bots within 30 units of the player.
                    Assert.InRange(Vector3.Distance(bot.transform.position, Player.transform.position), 0f, 30f);
                }
                int score = Library.localScore;
                // A bot far behind the player is in the destroyer zone. It is gone within two
                // frames and adds no score.
                bots[0].transform.position = new Vector3(0, 0, -1000);
                h.Run("frames 2");
                Assert.Equal(2, Bots);
                Assert.Equal(score, Library.localScore);
                KillBots(h);
                string output = h.Run("frames 2");
                Assert.Contains("achievement ARCADE_1_2 set", output);
                Assert.Contains("text Level Score: \"Points: ", h.Show());
                h.Run("click \"Next Level\"\nframes 1");
                Assert.Equal("01_Arcade_01_03", Application.loadedLevelName);
            }
        }

        [Fact]
        public void BossLevelsPlayBossMusicAndGiveEachBossItsAchievementWithoutADeath()
        {
            using (Harness h = new Harness("01_Arcade_01_BOSS"))
            {
                h.Run("frames 2");
                Assert.True(Playing("Standard Music"));
                Reach(h, "Beacon 1");
                // Reaching the first beacon swaps the standard music for the boss music.
                Assert.True(Playing("Boss Music"));
                Assert.False(Playing("Standard Music"));
                KillBots(h);
                Assert.Contains("achievement BOSS_1_1 set", h.Run("frames 1"));
                Reach(h, "Beacon 2");
                // Dying at Beacon 2 loses BOSS_1_2 and the campaign's BOSS_1, but BOSS_1_3,
                // cleared after the death, is still set.
                Player.Damage(Player.hp);
                h.Run("frames 600");
                Clear(h, "Beacon 2", "Beacon 3");
                string output = h.Run("frames 2");
                Assert.DoesNotContain("BOSS_1_2", output);
                Assert.Contains("achievement BOSS_1_3 set", output);
                Assert.DoesNotContain("achievement BOSS_1 set", output);
                Assert.Contains("leaderboard BOSS_1 score " + Library.globalScore + " kept", output);
            }
            using (Harness h = new Harness("01_Arcade_02_BOSS"))
            {
                h.Run("frames 2");
                Clear(h, "Beacon 1", "Beacon 2", "Beacon 3");
                string output = h.Run("frames 2");
                foreach (string achievement in new[] { "BOSS_2_1", "BOSS_2_2", "BOSS_2_3", "BOSS_2" })
                {
                    Assert.Contains("achievement " + achievement + " set", output);
                }
                Assert.DoesNotContain("achievement ARCADE_2 set", output);
                Assert.Contains("leaderboard BOSS_2 score " + Library.globalScore + " kept", output);
                // Clearing the second boss sets the campaign's arcadeProgress flag at index 1.
                Assert.True(Library.arcadeProgress[1]);
            }
        }

        [Fact]
        public void IntroSkipsOnAccept()
        {
            using (Harness h = new Harness("00_MainMenu"))
            {
                // The main menu makes the control layout that Accept is read from.
                h.Run("frames 1");
                Application.LoadLevel("01_Arcade_01_00");
                h.Run("frames 6");
                Assert.Equal("01_Arcade_01_00", Application.loadedLevelName);
                // Return held for one frame skips the intro straight to the first level.
                h.Run("key Return 1\nframes 1\nkey Return 0");
                Assert.Equal("01_Arcade_01_01", Application.loadedLevelName);
            }
        }

        [Fact]
        public void IntroAndBriefingsOfALocaleWithoutTextsOfItsOwnAreTheEnglishOnes()
        {
            using (Harness h = new Harness("01_Arcade_01_00"))
            {
                // The locale is set before the first frame so the intro reads it. RU has no texts
                // of its own, so the English ones are shown.
                Library.locale = Library.Locale.RU;
                h.Run("frames 1");
                Assert.Equal(Briefings.INTRO_EN[0][0].Substring(0, 1), GameObject.Find("Intro Text").GetComponent<TextMesh>().text);
                Application.LoadLevel("01_Arcade_01_01");
                Assert.Contains(Briefing(0, 0, 0), Show(h, "frames 40"));
            }
        }

        [Fact]
        public void IntroTypesACharacterEach007SecondsHoldsPagesTwoSecondsAndTheEndFive()
        {
            using (Harness h = new Harness("01_Arcade_01_00"))
            {
                string[] pages = Briefings.INTRO_EN[0];
                TextMesh text = GameObject.Find("Intro Text").GetComponent<TextMesh>();
                h.Run("frames 1");
                Assert.Equal(pages[0].Substring(0, 1), text.text);
                h.Run("frames 5");
                Assert.Equal(pages[0].Substring(0, 2), text.text);
                // The first character shows at frame 1 and each next one 5 frames later, so a page
                // of n characters is fully typed at frame 1 + 5(n - 1). A 40-character page
                // finishes at frame 196. For 115 frames after that the page is shown whole, and
                // within 12 more the next page has started.
                int end = 1 + 5 * (pages[0].Length - 1);
                // Subtracting Time.frameCount turns the target frame into a number of frames from
                // now.
                h.Run("frames " + (end + 115 - Time.frameCount));
                Assert.Equal(pages[0], text.text);
                h.Run("frames 12");
                Assert.StartsWith(pages[1].Substring(0, 2), text.text);

                int chars = 0;
                foreach (string page in pages)
                {
                    chars += page.Length;
                }
                // The gap from one page's last character to the next page's first is 5 + 115 = 120
                // frames, two seconds, so each page turn adds 115 to the typing schedule. After
                // the last character the intro stays for 290 frames and moves on within 20 more,
                // the five-second hold.
                end = 1 + 5 * (chars - 1) + 115 * (pages.Length - 1);
                h.Run("frames " + (end + 290 - Time.frameCount));
                Assert.Equal(pages[pages.Length - 1], text.text);
                Assert.Equal("01_Arcade_01_00", Application.loadedLevelName);
                h.Run("frames 20");
                Assert.Equal("01_Arcade_01_01", Application.loadedLevelName);
            }
        }
    }
}
