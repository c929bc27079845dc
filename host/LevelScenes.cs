// The levels: one builder for the intro, arcade, rail and boss scenes, driven by a table of rows.
// A level holds what Arcade or Rail reads: the player, its beacons with their gauntlets of waves and
// times, the force field, the HUD, the score and game-over panels, the pause and confirm menus, the
// message board, the heading marker, the music and the space dust.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
    public static class LevelScenes
    {
        /// <summary>
        /// Intro rows go to BuildIntro. Arcade and Rail rows both go to BuildLevel, which adds the
        /// message board and space dust only for Arcade and attaches the script named by the kind.
        /// </summary>
        private enum Kind
        {
            Intro,
            Arcade,
            Rail
        }

        /// <summary>
        /// A beacon on the way along +z. With waves it is a gauntlet beacon (progress), reached in
        /// time seconds; waves are split by '|', a wave's sections by ',' ("BotLotus 3, BotHarasser 2").
        /// Without waves it is a waypoint. With factory it is a BeaconFactory spawning those bots; a
        /// target is a BeaconTarget that the player's shots activate.
        /// </summary>
        private class Stop
        {
            /// <summary>
            /// Distance along +z at which the beacon object is placed.
            /// </summary>
            public float z;
            /// <summary>
            /// Seconds allowed for this stop's gauntlet; it is copied into the level's times array
            /// only when the stop has waves.
            /// </summary>
            public float time;
            public string waves;
            /// <summary>
            /// Bot names for a BeaconFactory; this is null, never an empty array, when the stop has
            /// none.
            /// </summary>
            public string[] factory;
            public bool target;
        }

        private class Row
        {
            /// <summary>
            /// The name the scene is registered under, also passed to the level script as
            /// thisLevel.
            /// </summary>
            public string scene;
            public Kind kind;
            /// <summary>
            /// campaign and level index the level tables described above Rows; the intro row uses
            /// only campaign.
            /// </summary>
            public int campaign;
            public int level;
            /// <summary>
            /// first, last and boss reach the level script as isFirstLevel, isLastLevel and
            /// bossMode.
            /// </summary>
            public bool first;
            public bool last;
            public bool boss;
            /// <summary>
            /// Passed to the level script as boardName.
            /// </summary>
            public string board;
            /// <summary>
            /// The scene name passed on as nextLevel, for levels and the intro alike.
            /// </summary>
            public string next;
            /// <summary>
            /// Stops in travel order; this order decides both the beacon chain and each progress
            /// beacon's index.
            /// </summary>
            public Stop[] stops;
            /// <summary>A BotDestroyer zone's centre and radius; none when the radius is 0.</summary>
            public Vector3 destroyer;
            /// <summary>
            /// Rows that leave this at 0 get no Bot Destroyer zone.
            /// </summary>
            public float destroyerRadius;
        }

        /// <summary>
        /// Folds an empty factory list to null so MakeBeacon can test factory != null. At(300, 60,
        /// "BotAxiomCube 2", "BotHarasser") gives factory ["BotHarasser"], while a call with no bot
        /// names gives null.
        /// </summary>
        private static Stop At(float z, float time, string waves, params string[] factory)
        {
            Stop stop = new Stop();
            stop.z = z;
            stop.time = time;
            stop.waves = waves;
            stop.factory = factory.Length > 0 ? factory : null;
            return stop;
        }

        private static Stop Waypoint(float z)
        {
            // Null waves make the beacon non-progress, so it is chained but left out of the
            // beacons, gauntlets and times arrays.
            return At(z, 0, null);
        }

        private static Stop Target(float z)
        {
            Stop stop = Waypoint(z);
            // A target has no factory, so MakeBeacon gives it a BeaconTarget.
            stop.target = true;
            return stop;
        }

        // Levels are Briefings' [campaign][level] with at least gauntlets + 1 stages and Arcade's
        // levelAchievements[campaign][level]; boss levels have at most bossAchievements' bosses.
        private static readonly Row[] Rows =
        {
            new Row { scene = "01_Arcade_01_00", kind = Kind.Intro, campaign = 0, next = "01_Arcade_01_01" },
            new Row
            {
                scene = "01_Arcade_01_01", kind = Kind.Arcade, campaign = 0, level = 0, first = true, board = "ARCADE_1", next = "01_Arcade_01_02",
                stops = new[] { At(300, 120, "BotLotus 3, BotHarasser 2 | BotAlbatros 2"), At(700, 60, "BotAxiomPrism 1 | BotBlueLotus 2") }
            },
            new Row
            {
                scene = "01_Arcade_01_02", kind = Kind.Rail, campaign = 0, level = 1, board = "ARCADE_1", next = "01_Arcade_01_03",
                stops = new[] { At(1500, 20, "BotSnake 1"), At(4500, 40, "BotAxiomCube 1, BotHarasser 2") },
                destroyer = new Vector3(0, 0, -1000), destroyerRadius = 300
            },
            new Row
            {
                scene = "01_Arcade_01_03", kind = Kind.Arcade, campaign = 0, level = 2, board = "ARCADE_1", next = "01_Arcade_01_04",
                stops = new[] { At(300, 60, "BotDodecaMine 3, BotSpeedTower 1 | BotLotus 2"), Waypoint(600), At(900, 90, "BotHellWorm 1") }
            },
            new Row
            {
                scene = "01_Arcade_01_04", kind = Kind.Arcade, campaign = 0, level = 3, last = true, board = "ARCADE_1", next = "01_Arcade_02_01",
                stops = new[] { At(300, 60, "BotRorschach 2, BotBlueLotus 1 | BotAxiomCube 1"), Waypoint(600), At(900, 90, "BotAlbatros 2, BotHarasser 2") }
            },
            new Row
            {
                scene = "01_Arcade_02_01", kind = Kind.Arcade, campaign = 1, level = 0, first = true, board = "ARCADE_2", next = "01_Arcade_02_02",
                stops = new[] { At(300, 60, "BotAxiomCube 2", "BotHarasser"), At(700, 60, "BotHive 1") }
            },
            new Row
            {
                scene = "01_Arcade_02_02", kind = Kind.Rail, campaign = 1, level = 1, board = "ARCADE_2", next = "01_Arcade_02_03",
                stops = new[] { At(1500, 20, "BotRorschach 2"), At(4500, 40, "BotAlbatros 1, BotHarasser 2") },
                destroyer = new Vector3(0, 0, -1000), destroyerRadius = 300
            },
            new Row
            {
                scene = "01_Arcade_02_03", kind = Kind.Arcade, campaign = 1, level = 2, board = "ARCADE_2", next = "01_Arcade_02_04",
                stops = new[] { At(300, 60, "BotLotus 2, BotRorschach 2 | BotDodecaMine 3"), Target(500), At(800, 90, "BotAxiomPrism 1, BotSpeedTower 1") }
            },
            new Row
            {
                scene = "01_Arcade_02_04", kind = Kind.Rail, campaign = 1, level = 3, board = "ARCADE_2", next = "01_Arcade_02_05",
                stops = new[] { At(1500, 20, "BotBlueLotus 2"), At(4500, 40, "BotSnake 1, BotHarasser 2") },
                destroyer = new Vector3(0, 0, -1000), destroyerRadius = 300
            },
            new Row
            {
                scene = "01_Arcade_02_05", kind = Kind.Arcade, campaign = 1, level = 4, last = true, board = "ARCADE_2", next = "00_MainMenu",
                stops = new[] { At(300, 60, "BotAlbatros 2 | BotAxiomCube 1, BotLotus 2"), Waypoint(600), At(900, 90, "BotHellWorm 1") }
            },
            new Row
            {
                scene = "01_Arcade_01_BOSS", kind = Kind.Arcade, campaign = 0, level = 4, boss = true, last = true, board = "BOSS_1", next = "00_MainMenu",
                stops = new[] { At(300, 60, "BotHellWorm 1"), At(700, 60, "BotHive 1"), At(1100, 60, "BotDeathMill 1") }
            },
            new Row
            {
                scene = "01_Arcade_02_BOSS", kind = Kind.Arcade, campaign = 1, level = 5, boss = true, last = true, board = "BOSS_2", next = "00_MainMenu",
                stops = new[] { At(300, 60, "BotDeathMill 1"), At(700, 60, "BotHellWorm 1"), At(1100, 60, "BotHive 1") }
            }
        };

        /// <summary>
        /// Adds one scene builder per row, under the row's scene name.
        /// </summary>
        public static void Register()
        {
            foreach (Row row in Rows)
            {
                // The lambda captures this per-row local, so each scene builds from its own row.
                Row level = row;
                Engine.AddScene(level.scene, () =>
                {
                    if (level.kind == Kind.Intro)
                    {
                        BuildIntro(level);
                    }
                    else
                    {
                        BuildLevel(level);
                    }
                });
            }
        }

        private static void BuildIntro(Row row)
        {
            // The intro receives the row's campaign and next scene, plus an empty label to hold
            // its text.
            Intro intro = Build.Obj("Intro").AddComponent<Intro>();
            intro.campaign = row.campaign;
            intro.nextLevel = row.next;
            intro.text = Build.Label("Intro Text", string.Empty);
        }

        /// <summary>
        /// The beacons come first so their Start hides them before Arcade's Start shows the first;
        /// the level script comes last.
        /// </summary>
        private static void BuildLevel(Row row)
        {
            // Made before the beacons because each beacon is handed this marker.
            HeadingMarker heading = Build.Shape("Heading Marker").gameObject.AddComponent<HeadingMarker>();
            List<Beacon> beacons = new List<Beacon>();
            List<Gauntlet> gauntlets = new List<Gauntlet>();
            List<float> times = new List<float>();
            Beacon previous = null;
            // Each beacon's next is the beacon of the following stop, waypoints and targets
            // included; the last beacon is given no next.
            for (int i = 0; i < row.stops.Length; i++)
            {
                Beacon beacon = MakeBeacon(row.stops[i], "Beacon " + (i + 1), heading);
                if (previous != null)
                {
                    previous.next = beacon;
                }
                previous = beacon;
                // Only progress beacons fill the three lists, so beacons[i], gauntlets[i] and
                // times[i] stay aligned. In 01_Arcade_01_03 the stops at 300, 600 and 900 chain
                // three beacons, but beacons holds only Beacon 1 and Beacon 3, with times 60 and
                // 90.
                if (beacon.progress)
                {
                    beacons.Add(beacon);
                    gauntlets.Add(ParseGauntlet(row.stops[i].waves));
                    times.Add(row.stops[i].time);
                }
            }
            // The marker starts on the first progress beacon. This needs at least one stop with
            // waves, which each level row's first stop has.
            heading.target = beacons[0].gameObject;
            // Only rows with a radius, the rail levels here, get a trigger zone, at z = -1000 with
            // radius 300.
            if (row.destroyerRadius > 0)
            {
                GameObject zone = Build.Obj("Bot Destroyer", null, row.destroyer);
                Build.Trigger(zone, row.destroyerRadius);
                zone.AddComponent<BotDestroyer>();
            }

            IcoForceField forceField = Build.Shape("Force Field").gameObject.AddComponent<IcoForceField>();
            // A uniform scale of 200 on all three axes.
            forceField.transform.localScale = Vector3.one * 200;

            GameObject hud = Build.Obj("Level HUD");
            GameObject score = Build.Obj("Score Panel");
            GameObject gameOver = Build.Obj("Game Over");
            // The number before each label is that button's option code, parsed by Buttons.
            Buttons(score, "220 Score", "221 Retry Level", "222 Next Level", "223 Back To Main Menu");
            Buttons(gameOver, "224 Retry", "225 Go Back");
            // Keys are public field names of Arcade or Rail. Fill copies a value only into a field
            // of that name that the script itself declares, so a key the script lacks is ignored.
            Dictionary<string, object> values = new Dictionary<string, object>
            {
                { "beacons", beacons.ToArray() },
                { "gauntlets", gauntlets.ToArray() },
                { "times", times.ToArray() },
                { "forceField", forceField },
                { "timerText", Build.Label("Timer", string.Empty, hud) },
                { "scoreText", Build.Label("Score Text", string.Empty, hud) },
                { "lifeIndicator1", Build.Shape("Life 1", hud).gameObject },
                { "lifeIndicator2", Build.Shape("Life 2", hud).gameObject },
                { "lifeIndicator3", Build.Shape("Life 3", hud).gameObject },
                { "hud", hud },
                { "score", score },
                { "globalScore", Build.Label("Global Score", string.Empty, score) },
                { "levelScore", Build.Label("Level Score", string.Empty, score) },
                { "timeScore", Build.Label("Time Score", string.Empty, score) },
                { "damageScore", Build.Label("Damage Score", string.Empty, score) },
                { "deathsScore", Build.Label("Deaths Score", string.Empty, score) },
                { "gameOver", gameOver },
                { "headingMarker", heading.gameObject },
                { "standardMusic", Music("Standard Music", true) },
                { "bossMusic", Music("Boss Music", false) },
                { "contextMenuController", PauseMenus(hud) },
                { "player", PlayerRig.Make(Vector3.zero) },
                { "isFirstLevel", row.first },
                { "isLastLevel", row.last },
                { "bossMode", row.boss },
                { "campaign", row.campaign },
                { "level", row.level },
                { "thisLevel", row.scene },
                { "nextLevel", row.next },
                { "boardName", row.board }
            };
            // Only Arcade levels get the message board and space dust; for Rail these keys are
            // absent, so Fill sets no such fields.
            if (row.kind == Kind.Arcade)
            {
                MessageBoard board = Build.Obj("Message Board").AddComponent<MessageBoard>();
                // The GUIText lives on a child object named "Message".
                board.messageBoard = Build.Obj("Message", board.gameObject).AddComponent<GUIText>();
                values["messageBoard"] = board;
                values["spaceDust"] = Build.Obj("Space Dust").AddComponent<ParticleSystem>();
            }
            // The object is named "Arcade" or "Rail" after the kind.
            GameObject game = Build.Obj(row.kind.ToString());
            // The two AddComponent results have different types, so the cast gives the conditional
            // one common type. Fill runs after every other object of the level exists, so each
            // value it sets refers to an object that is already built.
            Fill(row.kind == Kind.Arcade ? (MonoBehaviour)game.AddComponent<Arcade>() : game.AddComponent<Rail>(), values);
        }

        /// <summary>
        /// A beacon with a marker, its trigger and particles. A BeaconFactory does not hide itself, so
        /// it waits inactive, and keeps no marker colours, so the scene holds those Activate restores.
        /// </summary>
        private static Beacon MakeBeacon(Stop stop, string name, HeadingMarker heading)
        {
            // The beacon sits on the z axis at the stop's distance.
            GameObject go = Build.Obj(name, null, new Vector3(0, 0, stop.z));
            // A trigger sphere of radius 10 around the beacon.
            Build.Trigger(go, 10);
            go.AddComponent<ParticleSystem>();
            // A child shape whose object becomes the beacon's only marker.
            Renderer marker = Build.Shape(name + " Marker", go);
            Beacon beacon;
            if (stop.factory != null)
            {
                BeaconFactory factory = go.AddComponent<BeaconFactory>();
                factory.botNames = stop.factory;
                factory.botInstances = 2;
                factory.distance = 100;
                // The marker material's colour and emission are read now, at build time, into
                // one-element arrays that match the single marker.
                factory.originalColor = new Color[] { marker.material.GetColor("_Color") };
                factory.originalEmissive = new Color[] { marker.material.GetColor("_Emission") };
                go.SetActive(false);
                beacon = factory;
            }
            else if (stop.target)
            {
                beacon = go.AddComponent<BeaconTarget>();
            }
            else
            {
                beacon = go.AddComponent<BeaconNavigation>();
            }
            // These are set for every kind. progress depends only on whether the stop has waves,
            // so a factory stop with waves, as in 01_Arcade_02_01, is also a progress beacon.
            beacon.markers = new GameObject[] { marker.gameObject };
            beacon.heading = heading;
            beacon.progress = stop.waves != null;
            return beacon;
        }

        /// <summary>
        /// Splits on '|' into waves, each wave on ',' into sections, and each trimmed section on
        /// single spaces into a name and a count. "BotLotus 3, BotHarasser 2 | BotAlbatros 2" gives
        /// two waves: BotLotus×3 with BotHarasser×2, then BotAlbatros×2.
        /// </summary>
        private static Gauntlet ParseGauntlet(string text)
        {
            Gauntlet gauntlet = new Gauntlet();
            string[] waves = text.Split('|');
            gauntlet.waves = new Gauntlet.Wave[waves.Length];
            for (int i = 0; i < waves.Length; i++)
            {
                string[] sections = waves[i].Split(',');
                gauntlet.waves[i] = new Gauntlet.Wave();
                gauntlet.waves[i].sections = new Gauntlet.WaveSection[sections.Length];
                for (int j = 0; j < sections.Length; j++)
                {
                    // A section needs exactly one space between name and count: a single word
                    // throws at words[1], and a doubled space leaves words[1] empty so int.Parse
                    // throws.
                    string[] words = sections[j].Trim().Split(' ');
                    Gauntlet.WaveSection section = new Gauntlet.WaveSection();
                    section.botName = words[0];
                    // The invariant culture makes the count parse the same under any machine
                    // locale.
                    section.botCount = int.Parse(words[1], CultureInfo.InvariantCulture);
                    gauntlet.waves[i].sections[j] = section;
                }
            }
            return gauntlet;
        }

        private static GameObject Music(string name, bool playing)
        {
            AudioSource source = Build.Obj(name).AddComponent<AudioSource>();
            // Standard music is set playing and boss music stopped.
            source.isPlaying = playing;
            return source.gameObject;
        }

        /// <summary>The pause and confirm menus under their ContextMenuController; paused, the HUD hides.</summary>
        private static GameObject PauseMenus(GameObject hud)
        {
            ContextMenuController controller = Build.Obj("Context Menu").AddComponent<ContextMenuController>();
            controller.contextMenu = Build.Obj("Pause Menu", controller.gameObject);
            controller.confirmMenu = Build.Obj("Confirm Menu", controller.gameObject);
            // The HUD is the element hidden while paused.
            controller.hiddenElements = new GameObject[] { hud };
            // The pause menu holds options 101 to 103 and 20; the confirm menu holds 109 and 110.
            Buttons(controller.contextMenu, "101 Resume Game", "102 Return To Main Menu", "103 Exit To Desktop", "20 Customize Controls");
            Buttons(controller.confirmMenu, "109 Confirm", "110 Cancel");
            return controller.gameObject;
        }

        /// <summary>Menu entries "OPTION Label", each named and labelled by its English key, linked in order.</summary>
        private static void Buttons(GameObject panel, params string[] entries)
        {
            MainMenuButton previous = null;
            foreach (string entry in entries)
            {
                // The option code is the text before the first space and the label is the rest, so
                // "221 Retry Level" gives option 221 and an object named and labelled "Retry
                // Level". An entry with no space makes Substring(0, -1) throw.
                int space = entry.IndexOf(' ');
                string label = entry.Substring(space + 1);
                MainMenuButton button = Build.Label(label, label, panel).gameObject.AddComponent<MainMenuButton>();
                button.option = int.Parse(entry.Substring(0, space), CultureInfo.InvariantCulture);
                // This is the TextMesh that Build.Label put on this same object.
                button.text = button.GetComponent<TextMesh>();
                // Builds a doubly linked list in entry order; the first button has no prev and the
                // last has no next.
                button.prev = previous;
                if (previous != null)
                {
                    previous.next = button;
                }
                previous = button;
            }
        }

        /// <summary>Sets the script's public fields that the values name, as the scene file would.</summary>
        private static void Fill(MonoBehaviour script, Dictionary<string, object> values)
        {
            // DeclaredOnly limits this to fields declared by the script's own class, so inherited
            // public fields are never filled. Fields with no matching key keep their values.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object value;
                if (values.TryGetValue(field.Name, out value))
                {
                    // SetValue throws if the stored value's type does not fit the field.
                    field.SetValue(script, value);
                }
            }
        }
    }
}
