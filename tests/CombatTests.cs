/*
 * Runs combat scenes frame by frame through a Harness and checks the results by scanning the
 * screen text it returns and by reading game objects directly. Each test makes a fresh Harness
 * inside a using block, so it is disposed when the test ends. Fight picks the ship and seeds
 * Random with 7, so the random choices repeat from run to run. Spawn drops prefabs into the
 * running scene, and Play runs a command script and returns the screen. Count tallies the shown
 * clones, and the asserts check either those tallies or the objects' fields.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's flight and weapons, the enemies and the bosses, in the first arcade level with
    /// the enemies spawned round the player, who waits at the origin facing +z.
    /// </summary>
    public class CombatTests
    {
        private const string Level = "01_Arcade_01_01";

        /// <summary>
        /// Ship 0 keeps the level as the Harness loaded it. Any other ship sets Library.ship and
        /// then loads the level again, so the scene is built with that ship. The seed is set after
        /// any reload, so every ship starts from the same random sequence.
        /// </summary>
        private static Harness Fight(int ship = 0, string level = Level)
        {
            Harness h = new Harness(level);
            if (ship != 0)
            {
                Library.ship = ship;
                Engine.LoadScene(level);
            }
            Random.InitState(7);
            return h;
        }

        /// <summary>A prefab spawned as a wave spawns it: its bots original, each with its own id.</summary>
        private static GameObject Spawn(string name, float x, float z, bool original = true)
        {
            // In the stub, Resources.Load gives null for a name that was never registered, and
            // Instantiate then throws ArgumentException, so a misspelt prefab fails the test at
            // once. The cast holds because cloning a GameObject returns the clone GameObject.
            GameObject go = (GameObject)Object.Instantiate(Resources.Load(name), new Vector3(x, 0, z), Quaternion.identity);
            foreach (Bot bot in Bots(go))
            {
                bot.original = original;
                // The shared counter is incremented before use, so each bot gets a new id 10 above
                // it: with Bot.ID at 0, the first bot gets 11 and the next 12.
                bot.SetID(++Bot.ID + 10);
            }
            return go;
        }

        private static Bot[] Bots(GameObject go)
        {
            // Takes the object's own Bot components first, then recurses into each child in the
            // Transform's child order (depth first). Index 0 is therefore the root's own bot when
            // it has one, and later tests rely on this, for example to treat a worm's head as
            // worm[0].
            return go.GetComponents<Bot>().Concat(go.transform.Cast<Transform>().SelectMany(t => Bots(t.gameObject))).ToArray();
        }

        /// <summary>Runs the commands and returns the screen after them.</summary>
        private static string Play(Harness h, string commands)
        {
            h.Run(commands);
            return h.Show();
        }

        private static Controller Player
        {
            // Looked up on every use through FindObjectsOfType, which skips inactive objects and
            // returns the first match in scene order. It therefore follows a reloaded scene, and
            // it is null when no active Controller exists.
            get { return Object.FindObjectOfType<Controller>(); }
        }

        private static int Count(string shown, string name)
        {
            // Only lines that start with the clone's renderer and read on are counted. A disabled
            // clone, or the prefab itself (which lacks "(Clone)"), adds nothing. For example, each
            // "renderer AmmoVulcan(Clone): on" line counts once.
            return shown.Split('\n').Count(line => line.StartsWith("renderer " + name + "(Clone): on"));
        }

        [Fact]
        public void FlightFollowsTheAxesAndThrottleAndTheVulcanShakesTheCamera()
        {
            using (Harness h = Fight())
            {
                Library.invertY = -1;
                Library.sentitivity = 2;
                string shown = Play(h, "axis Mouse Y 0.25\nkey W 1\nkey Mouse0 1\nframes 60");

                // The expected -0.5 equals the axis value 0.25 times the sensitivity 2 times
                // invertY -1. It is compared to three decimal places.
                Assert.Equal(-0.5f, Player.normalizedPitch, 3);
                Assert.True(Player.transform.position.y > 0, "the nose came up");
                Assert.Contains("player: hp 100/100 speed 25 ", shown);
                Assert.Contains("_Cutoff=0.685", shown.Split('\n').First(l => l.StartsWith("renderer SpeedBar")));
                Assert.Contains("renderer Taurus: on", shown);
                // With ship 0 (Taurus) flown, no line may name an Orion renderer at all, whether
                // on or off.
                Assert.DoesNotContain("renderer Orion", shown);
                Assert.True(Count(shown, "AmmoVulcan") >= 9);
                Assert.Equal(2, Object.FindObjectOfType<SpeedPerception>().system.startLifetime);
                Assert.Equal(-28, Object.FindObjectsOfType<SteerMarker>().First(m => m.vertical).texture.pixelInset.y, 3);
                // The shake is checked only as the camera's local position differing from (0, 2,
                // -10) after 60 frames with the Vulcan held.
                Assert.NotEqual(new Vector3(0, 2, -10), Player.camera.transform.localPosition);
            }
        }

        [Theory]
        [InlineData(PlayerShip.Taurus, "key Mouse0 1\nframes 150")]
        [InlineData(PlayerShip.Pegasus, "key Mouse0 1\nframes 200")]
        public void EachGunKillsABotThatScores(PlayerShip ship, string commands)
        {
            using (Harness h = Fight((int)ship))
            {
                // The harasser sits 40 units straight ahead on +z. Spawning it with original false
                // is the only difference from the enemy tests below.
                Spawn("BotHarasser", 0, 40, false);
                string shown = Play(h, commands);

                Assert.Contains("renderer " + ship + ": on", shown);
                Assert.Contains("bots alive: 0", shown);
                // The spaces on both sides keep the check from matching a longer score such as
                // 1000.
                Assert.Contains(" score 100 ", shown);
            }
        }

        /// <summary>Each enemy hurts the player (hp), slows it (speed) or drops its ammo.</summary>
        [Theory]
        [InlineData("BotAlbatros", 80, 120, "hp")]
        [InlineData("BotAxiomPrism", 30, 120, "hp")]
        [InlineData("BotBlueLotus", 40, 600, "hp")]
        [InlineData("BotAxiomCube", 60, 120, "hp")]
        [InlineData("BotDodecaMine", 6, 240, "hp")]
        [InlineData("BotHarasser", 40, 300, "speed")]
        [InlineData("BotSpeedTower", 80, 120, "speed")]
        [InlineData("BotLotus", 60, 360, "AmmoPolenMine")]
        public void EachEnemyGoesForThePlayer(string bot, float z, int frames, string proof)
        {
            using (Harness h = Fight())
            {
                Spawn(bot, 0, z);
                // Only the speed proof starts at speed 20, so a slowdown shows as dropping below
                // 19. In the other cases the player stands still at 0.
                Player.speed = proof == "speed" ? 20 : 0;
                string shown = Play(h, "frames " + frames);
                // The whole screen is passed as the failure message, so a failing case prints what
                // was shown.
                Assert.True(proof == "hp" ? Player.hp < 100 : proof == "speed" ? Player.speed < 19 : Count(shown, proof) > 0, shown);
            }
        }

        [Fact]
        public void AlbatrosTakesANewPointRoundThePlayerEveryFiveSeconds()
        {
            using (Harness h = Fight())
            {
                Albatros albatros = Spawn("BotAlbatros", 0, 600).GetComponent<Albatros>();
                // The point is a private field read by reflection. Assert.Equal compares the boxed
                // values it returns with Equals.
                FieldInfo point = typeof(Albatros).GetField("candidateTarget", BindingFlags.Instance | BindingFlags.NonPublic);
                h.Run("frames 2");
                object first = point.GetValue(albatros);
                // The point must be unchanged 282 frames in and changed 312 frames in. Five
                // seconds falls between these two counts at 60 frames a second, which is 300
                // frames.
                h.Run("frames 280");
                Assert.Equal(first, point.GetValue(albatros));
                h.Run("frames 30");
                Assert.NotEqual(first, point.GetValue(albatros));
            }
        }

        /// <summary>Another player's ship as this client holds it: its weapons go, without an error.</summary>
        [Theory]
        [InlineData(PlayerShip.Aries)]
        [InlineData(PlayerShip.Gemini)]
        public void WeaponsOfAShipNotFlownHereGoQuietly(PlayerShip ship)
        {
            using (Harness h = Fight((int)ship))
            {
                // Player.ships is indexed by the enum value, so PlayerShip must follow the same
                // order as that array.
                GameObject other = (GameObject)Object.Instantiate(Player.ships[(int)ship]);
                other.GetComponent<ShipController>().controller = null;
                h.Run("frames 2");
                Assert.Null(other.GetComponentInChildren<Weapon>());
            }
        }

        [Fact]
        public void RailGunLocksTheTargetsInItsTriggerStepsThroughThemAndFiresOneShotOnRelease()
        {
            using (Harness h = Fight((int)PlayerShip.Aries))
            {
                Bot left = Bots(Spawn("BotHarasser", -30, 60, false))[0];
                Bot right = Bots(Spawn("BotHarasser", 30, 60, false))[0];
                // The player first holds the right button to lock both harassers. ChangeTarget is
                // then held at 1 for three frames and released to step the selection once.
                string locked = Play(h, "frames 2\nkey Mouse1 1\nframes 2\naxis ChangeTarget 1\nframes 3\naxis ChangeTarget 0\nframes 2");
                Assert.Equal(2, Count(locked, "EffectRailGunTarget"));
                // After the step, the one EffectTarget clone must be parented to the harasser at x
                // 30. GameObject.Find returns the first object with that name.
                Assert.Same(right.transform, GameObject.Find("EffectTarget(Clone)").transform.parent);

                string fired = Play(h, "key Mouse1 0\nframes 1");
                Assert.Equal(1, Count(fired, "AmmoRailGun"));
                Assert.Contains("weapon RailGun: energy 2", fired);
                Assert.Contains("renderer HUD Energy: on white _Cutoff=0.333", fired);
                h.Run("frames 40");
                // Only the target selected at release is hit. The right one reads as null through
                // Object's == once destroyed, and the left still has all 100 hp.
                Assert.True(right == null && left.hp == 100);

                // The first spent shot comes back at once, later ones after the cool-down.
                string again = Play(h, "key Mouse1 1\nframes 3\nkey Mouse1 0\nframes 60");
                Assert.Contains("bots alive: 0", again);
                Assert.Contains("weapon RailGun: energy 2", again);
                Assert.Contains("weapon RailGun: energy 3", Play(h, "frames 70"));
            }
        }

        [Fact]
        public void MirvFragmentsGoRoundTheTargetsFromTheSecondAndTheLockIsTakenAgainEachSalvo()
        {
            using (Harness h = Fight((int)PlayerShip.Gemini))
            {
                GameObject[] bots = { Spawn("BotHarasser", -30, 60, false), Spawn("BotHarasser", 0, 60, false), Spawn("BotHarasser", 30, 60, false) };
                Object.FindObjectOfType<MIRVBay>().fragments = 4;
                h.Run("frames 2\nkey Mouse1 1\nframes 1");
                Missile[] missiles = Object.FindObjectsOfType<Missile>();
                // Four fragments dealt round three targets starting at the second go middle,
                // right, left, middle. That gives the counts 1, 2, 1 for the bots in their spawn
                // order.
                Assert.Equal(new[] { 1, 2, 1 }, bots.Select(bot => missiles.Count(m => m.target == bot)));

                string salvo = Play(h, "frames 31");
                // Eight missiles on screen are twice the four fragments set above.
                Assert.Equal(8, Count(salvo, "AmmoMIRV"));
                Assert.Contains("weapon MIRVBay: energy 3", salvo);
            }
        }

        [Fact]
        public void TorpedoMarksOneTargetPerWholeChargeChasesEachAndSpendsItsLifeOnTheLast()
        {
            using (Harness h = Fight((int)PlayerShip.Orion))
            {
                Bot small = Bots(Spawn("BotHarasser", -20, 50, false))[0];
                Bot tower = Bots(Spawn("BotSpeedTower", 20, 70))[0];
                small.hp = 50;
                // One torpedo crosshair is shown after 100 frames held, a second after 200, and
                // the bay's energy has then reached 3.
                Assert.Equal(1, Count(Play(h, "key Mouse1 1\nframes 100"), "EffectCrosshairTorpedo"));
                Assert.Equal(2, Count(Play(h, "frames 100"), "EffectCrosshairTorpedo"));
                Assert.Equal(3, (int)Object.FindObjectOfType<TorpedoBay>().energy);

                string shown = Play(h, "key Mouse1 0\nframes 600");
                Assert.True(small == null);
                // The tower, spawned with original true, must end at 380 hp once the torpedoes are
                // spent, while the harasser set to 50 hp must be gone.
                Assert.Equal(500 - 60 * 2, tower.hp);
                Assert.Equal(0, Count(shown, "AmmoTorpedo"));
                Assert.Contains("weapon TorpedoBay: energy 0", shown);
            }
        }

        [Fact]
        public void PrismsDrawTheirLinesWhileWholeAndChaseAloneOnceOneFalls()
        {
            using (Harness h = Fight())
            {
                AxiomPrismGroup group = Spawn("BotAxiomPrism", 0, 200).GetComponent<AxiomPrismGroup>();
                Assert.Contains("renderer Prism 3: on", Play(h, "frames 2"));
                group.prism1.Damage(1000);
                string broken = Play(h, "frames 2");
                Assert.Contains("renderer Prism 3: off", broken);
                // Both remaining prisms must have no parent. The == here uses Object's overload,
                // so a destroyed parent also counts as null.
                Assert.True(group.prism2.transform.parent == null && group.prism3.transform.parent == null);
                Assert.Contains(" score 100 ", broken);
            }
        }

        [Fact]
        public void BeaconsSpawnOrFadeAndTheDestroyerKillsWithoutScore()
        {
            // Each level runs in its own Harness, so scores, progress and spawned objects do not
            // carry over between the three cases.
            using (Harness h = Fight(0, "01_Arcade_02_03"))
            {
                // Moving the player to z 300 before the first frames is what the beacon checks on
                // this level and the next depend on.
                Player.transform.position = new Vector3(0, 0, 300);
                h.Run("frames 2");
                Assert.Null(GameObject.Find("Beacon 3"));
                h.Run("key Mouse0 1\nframes 30\nkey Mouse0 0\nframes 120");
                Assert.Null(GameObject.Find("Beacon 2"));
                Assert.NotNull(GameObject.Find("Beacon 3"));
            }
            using (Harness h = Fight(0, "01_Arcade_02_01"))
            {
                Player.transform.position = new Vector3(0, 0, 300);
                h.Run("frames 2");
                Assert.Equal(2, Object.FindObjectsOfType<Harasser>().Length);
                Assert.Equal(1, Library.progress);
            }
            using (Harness h = Fight(0, "01_Arcade_01_02"))
            {
                GameObject bot = Spawn("BotHarasser", 0, -1000);
                string shown = Play(h, "frames 2");
                // A harasser spawned 1000 units behind the start must be gone after two frames,
                // with the score still 0.
                Assert.True(bot == null);
                Assert.Contains(" score 0 ", shown);
            }
        }

        [Fact]
        public void BossesShowTheirNamesForFiveSecondsAndTheHudMarksTheWay()
        {
            using (Harness h = Fight())
            {
                Spawn("BotHellWorm", -300, 400);
                Spawn("BotHive", 0, 500);
                Spawn("BotDeathMill", 300, 400);
                GameObject heading = GameObject.Find("Heading Marker");
                heading.transform.position = new Vector3(300, 0, 0);
                string shown = Play(h, "frames 2");
                foreach (string name in new[] { "HELL WORM", "HIVE", "DEATHMILL" })
                {
                    Assert.Contains("text GUIBossName(Clone): \"" + name + "\"", shown);
                }
                Assert.Contains("renderer Start Marker: on", shown);
                // From (300, 0, 0), a forward along (-300, 0, 300) points at (0, 0, 300). A dot
                // product above 0.9999 allows an error of under about 0.8 degrees.
                Assert.True(Vector3.Dot(new Vector3(-300, 0, 300).normalized, heading.transform.forward) > 0.9999f);

                Player.transform.position = new Vector3(0, 200, 0);
                string later = Play(h, "frames 300");
                Assert.DoesNotContain("GUIBossName", later);
                Assert.DoesNotContain("Start Marker", later);
            }
        }

        [Fact]
        public void HellWormSegmentsFollowTheHeadTheNextTakesOverAndTheHeadFiresSidewaysAndCallsASnake()
        {
            using (Harness h = Fight())
            {
                // The Cast throws if any bot in the spawned tree is not a HellWorm. Since Bots
                // collects depth first, worm[0] is the head.
                HellWorm[] worm = Bots(Spawn("BotHellWorm", 0, 300)).Cast<HellWorm>().ToArray();
                h.Run("frames 60");
                for (int i = 1; i < worm.Length; i++)
                {
                    Vector3 ahead = (worm[i - 1].transform.position - worm[i].transform.position).normalized;
                    // Each segment's forward must point at the segment before it within about 8
                    // degrees, since the arccosine of 0.99 is about 8.1 degrees. No segment but
                    // the head may be a boss.
                    Assert.True(Vector3.Dot(worm[i].transform.forward, ahead) > 0.99f && !worm[i].boss);
                }

                worm[0].Damage(1000);
                h.Run("frames 2");
                Assert.True(worm[1].boss && worm[1].speed == 100 && worm[2].speed == 95);
                foreach (HellWorm tail in worm.Skip(3))
                {
                    // Killing every segment after the third leaves two. Of the eleven HellWorms
                    // counted at the end, the other nine must therefore come from the snake the
                    // head calls.
                    tail.Die(true);
                }
                string shown = Play(h, "frames 1800");
                Assert.Equal(4, Count(shown, "AmmoBouncingBullet"));
                Assert.Equal(2 + 9, Object.FindObjectsOfType<HellWorm>().Length);
            }
        }

        [Fact]
        public void HiveCallsAMinionPerHeavyHitAndClearsMinionsAndNetAt1000Hp()
        {
            using (Harness h = Fight())
            {
                Bot hive = Bots(Spawn("BotHive", 0, 300))[0];
                h.Run("frames 1");
                // A hit of 20 alone calls no minion. After another hit of 10, which makes 30 in
                // all, one Rorschach is shown 240 frames later.
                hive.Damage(20);
                Assert.Equal(0, Count(Play(h, "frames 2"), "BotRorschach"));
                hive.Damage(10);
                string fighting = Play(h, "frames 240");
                Assert.Equal(1, Count(fighting, "BotRorschach"));
                Assert.Equal(6, Count(fighting, "AmmoNetNode"));

                // Damaging by hp minus 1000 leaves the hive at exactly 1000 hp, the threshold that
                // must clear the minions and the net nodes.
                hive.Damage(hive.hp - 1000);
                string cleared = Play(h, "frames 2");
                Assert.Equal(0, Count(cleared, "BotRorschach") + Count(cleared, "AmmoNetNode"));
                // The hive itself stays alive, so one bot remains and no score is given.
                Assert.Contains("bots alive: 1", cleared);
                Assert.Contains(" score 0 ", cleared);
            }
        }

        [Fact]
        public void DeathMillGuardsBetweenAttacksNeverRepeatsOneAndDiesWithItsLastEye()
        {
            using (Harness h = Fight())
            {
                DeathMill mill = Spawn("BotDeathMill", 0, 300).GetComponent<DeathMill>();
                int[] attacks = new int[30];
                for (int i = 0; i < attacks.Length; i++)
                {
                    // Zeroing the timer before each frame forces the next phase. One frame picks
                    // an attack, and the following frame must return to 0, the guard phase between
                    // attacks.
                    mill.timer = 0;
                    h.Run("frames 1");
                    attacks[i] = mill.attack;
                    mill.timer = 0;
                    h.Run("frames 1");
                    Assert.Equal(0, mill.attack);
                }
                // Over 30 draws with the fixed seed, all three attacks must appear and no two
                // draws in a row may match.
                Assert.Equal(new[] { 1, 2, 3 }, attacks.Distinct().OrderBy(a => a));
                Assert.True(attacks.Zip(attacks.Skip(1), (a, b) => a != b).All(x => x));

                mill.attack = 1;
                mill.timer = 15;
                // With attack 1 and the timer at 15, a single frame must show exactly one warning
                // effect.
                Assert.Equal(1, Count(Play(h, "frames 1"), "EffectWarning"));
                mill.attack = 2;
                Assert.True(Count(Play(h, "frames 125"), "AmmoFireworks") > 0);

                foreach (DeathMillEye eye in new[] { mill.eye1, mill.eye2, mill.eye3, mill.eye4, mill.eye5, mill.eye6 })
                {
                    eye.Damage(5000);
                }
                string dead = Play(h, "frames 2");
                // After all six eyes take 5000 damage each, the mill must be destroyed, its
                // warnings gone, and the score 6000.
                Assert.True(mill == null);
                Assert.DoesNotContain("EffectWarning", dead);
                Assert.Contains(" score 6000 ", dead);
            }
        }

        [Fact]
        public void AnEyeShutsForTenSecondsOnceItsDamageAddsUpPast750()
        {
            using (Harness h = Fight())
            {
                DeathMillEye eye = Spawn("BotDeathMill", 0, 300).GetComponent<DeathMill>().eye1;
                h.Run("frames 1");
                // 700 stays below the 750 limit, so the eye remains open.
                eye.Damage(700);
                h.Run("frames 2");
                Assert.True(eye.open && eye.cc.enabled);
                // The hits add up to 800, which passes 750, so two frames later the eye must be
                // shut.
                eye.Damage(100);
                h.Run("frames 2");
                Assert.False(eye.open || eye.cc.enabled);
                // 600 frames is ten seconds at 60 frames a second, after which the eye must be
                // open again.
                h.Run("frames 600");
                Assert.True(eye.open && eye.cc.enabled);
            }
        }

        /// <summary>
        /// The values index Player.ships and Library.ship, so this order must match the ship array.
        /// Taurus, at 0, is the ship Fight leaves as loaded.
        /// </summary>
        public enum PlayerShip
        {
            Taurus,
            Orion,
            Aries,
            Gemini,
            Pegasus
        }
    }
}
