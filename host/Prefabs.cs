// Every prefab the gameplay scripts load by name (Resources.Load, PhotonNetwork.Instantiate, wave
// bot names): ammo, effects and HUD markers, the boss banner and the bots, each with the values
// that make it play. A Renderer stands in for the art.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
    /// <summary>
    /// Builds every prefab the gameplay scripts load by name and hands each one to Build.Prefab
    /// under that name. Register runs Ammo, Effects, Bots and Bosses in turn, and each section
    /// assembles its objects from a few shared builders. Shape makes an optionally tagged renderer,
    /// Shot makes a tagged, networked bullet, Mine makes a trigger with a PolenMine, and Enemy
    /// makes a bot tagged "Bot" with its CharacterController. Tune sets public fields by reflection
    /// from "name value" lists, so most numbers live in strings, and a field named in a list must
    /// exist on the script and parse to its type.
    /// </summary>
    public static class Prefabs
    {
        /// <summary>
        /// References between prefabs, such as ammo chosen by a bot, are plain name strings set
        /// through Tune.
        /// </summary>
        public static void Register()
        {
            Ammo();
            Effects();
            Bots();
            Bosses();
        }

        /// <summary>Straight shots, tagged "Bullet" for BeaconTarget: name, trigger radius, values.</summary>
        private static readonly string[][] shots =
        {
            new[] { "AmmoVulcan", "1", "damage 5, speed 150, life 2" },
            new[] { "AmmoMinigun", "1", "damage 4, speed 200, life 2" },
            new[] { "AmmoRailGun", "2", "damage 150, speed 400, life 2, dieOnContact false" }
        };

        private static void Ammo()
        {
            foreach (string[] row in shots)
            {
                // Each row is read as name, trigger radius and values. The radius is parsed with
                // the invariant culture, so "1" and "2" read the same on any locale. For
                // AmmoRailGun this gives radius 2 and damage 150, and Convert.ChangeType turns
                // "false" into the bool dieOnContact.
                Tune(Shot(row[0], float.Parse(row[1], CultureInfo.InvariantCulture)).AddComponent<Proyectile>(), row[2]);
            }

            GameObject mirv = Shot("AmmoMIRV", 1.5f);
            Missile missile = Tune(mirv.AddComponent<Missile>(), "lifeTime 6, damage 40, speed 90");
            // Shot has already added a PhotonView to this object, and the Missile is pointed at
            // that same view.
            missile.pView = mirv.GetComponent<PhotonView>();
            missile.blastColor = new Color(1, 0.5f, 0);

            GameObject torpedo = Shot("AmmoTorpedo", 4);
            torpedo.AddComponent<ParticleSystem>();
            // The torpedo is the widest shot, with radius 4, and carries its own particle system.
            Tune(torpedo.AddComponent<Torpedo>(), "damage 60, speed 40, handling 120");

            // Mine returns the tuned PolenMine, so the colour can be set in the same statement.
            Mine("AmmoPolenMine", 1.5f, "damage 5, lifeTime 12").explotionColor = Color.yellow;

            // The hive's net: a slowing bubble drifting outwards that hurts on contact and bursts
            // just before it would fade.
            PolenMine node = Mine("AmmoNetNode", 3, "damage 5, lifeTime 9.5");
            // Mine leaves its objects untagged, so this node is tagged separately.
            node.gameObject.tag = "DamageNetNode";
            node.explotionColor = Color.red;
            // The node's bubble drifts at speed 8, slower than the standalone bubble's 30.
            Tune(node.gameObject.AddComponent<SpeedDampBubble>(), "speed 8, lifeTime 10");

            GameObject bubble = Shape("AmmoSpeedDampBubble");
            Build.Trigger(bubble, 6);
            // Tune runs before registering, so the prefab is handed over with its values already
            // set.
            Tune(bubble.AddComponent<SpeedDampBubble>(), "speed 30, lifeTime 5");
            Build.Prefab("AmmoSpeedDampBubble", bubble);

            GameObject bouncing = Shape("AmmoBouncingBullet");
            HellWormProyectile bullet = Tune(bouncing.AddComponent<HellWormProyectile>(), "damage 10, speed 40, lifeTime 8");
            // This bullet moves with a CharacterController of radius 1.5 instead of a trigger.
            bullet.cc = bouncing.AddComponent<CharacterController>();
            bullet.cc.radius = 1.5f;
            Build.Prefab("AmmoBouncingBullet", bouncing);

            // Fireworks goes through Enemy, which its constraint requires to be a Bot. It is
            // therefore tagged "Bot", has 5 hp and can be shot down. "EffectBlast" is stored as
            // the blast prefab's name.
            Build.Prefab("AmmoFireworks", Enemy<Fireworks>("AmmoFireworks", 1, "hp 5, score 10, blast EffectBlast, shots 12").gameObject);
        }

        private static void Effects()
        {
            foreach (string blast in new[] { "EffectBlast 0.5", "EffectBigBlast 1.5", "EffectExplotion 1.5" })
            {
                // Each entry is a name and a lifetime split on the space. "EffectBigBlast 1.5"
                // becomes the prefab EffectBigBlast with a TemporalObject lifeTime of 1.5.
                string[] words = blast.Split(' ');
                GameObject effect = Shape(words[0]);
                effect.AddComponent<ParticleSystem>();
                Tune(effect.AddComponent<TemporalObject>(), "lifeTime " + words[1]);
                Build.Prefab(words[0], effect);
            }
            foreach (string marker in new[] { "EffectCrosshairCircle", "EffectCrosshairOrionOuter", "EffectCrosshairTorpedo", "EffectRailGunTarget", "EffectTarget" })
            {
                // The crosshair and target markers are bare shapes with no scripts.
                Build.Prefab(marker, Shape(marker));
            }

            // This crosshair is built with Build.Obj, so it has no shape, only a GUITexture that
            // starts disabled.
            GameObject crosshair = Build.Obj("EffectRailGunCrossHair");
            crosshair.AddComponent<GUITexture>().enabled = false;
            Build.Prefab("EffectRailGunCrossHair", crosshair);

            GameObject warning = Shape("EffectWarning");
            // sign gets the GUITexture added in this same expression, and GetComponent on the next
            // line fetches that one to tint it.
            warning.AddComponent<Warning>().sign = warning.AddComponent<GUITexture>();
            warning.GetComponent<GUITexture>().color = Color.red;
            Build.Prefab("EffectWarning", warning);

            GameObject banner = Build.Obj("GUIBossName");
            // This follows the same pattern as the warning: the GUIText is added, assigned to
            // BossName, then fetched again to colour it.
            banner.AddComponent<BossName>().text = banner.AddComponent<GUIText>();
            banner.GetComponent<GUIText>().color = Color.red;
            Build.Prefab("GUIBossName", banner);
        }

        private static void Bots()
        {
            Albatros albatros = Enemy<Albatros>("BotAlbatros", 5, "hp 300, score 300, maxSpeed 40, speed 30, acceleration 5, handling 30, targetDistance 40");
            // There are two cannons, at x -4 and x 4, and both report to the Albatros. The prefab
            // is registered only after both are attached.
            foreach (float side in new[] { -4f, 4f })
            {
                AlbatrosCannon cannon = Shape("Cannon", albatros.gameObject, new Vector3(side, 0, 0)).AddComponent<AlbatrosCannon>();
                cannon.controller = albatros;
                Tune(cannon, "fireRate 1.5, damage 2, offsetDistance 6");
            }
            Build.Prefab("BotAlbatros", albatros.gameObject);

            AxiomPrismGroup group = Build.Obj("BotAxiomPrism").AddComponent<AxiomPrismGroup>();
            group.speed = 20;
            AxiomPrism[] prisms = new AxiomPrism[3];
            for (int i = 0; i < prisms.Length; i++)
            {
                // With shape false, the prisms get no renderer, only the tagged object. Around(i,
                // 3, 4) spaces them 120 degrees apart: (4, 0, 0), about (-2, 3.46, 0) and about
                // (-2, -3.46, 0).
                prisms[i] = Enemy<AxiomPrism>("Prism " + (i + 1), 2, "speed 40, handling 45", group.gameObject, Around(i, 3, 4), false);
                prisms[i].group = group;
                prisms[i].line = prisms[i].gameObject.AddComponent<LineRenderer>();
                // Each prism carries a "Prism Body" child that hurts on contact for 20 damage a
                // second.
                Contact(prisms[i].gameObject, "Prism Body", 3, 20);
            }
            // The group sees its prisms only through these three fields, filled in array order.
            group.prism1 = prisms[0];
            group.prism2 = prisms[1];
            group.prism3 = prisms[2];
            Build.Prefab("BotAxiomPrism", group.gameObject);

            Build.Prefab("BotBlueLotus", Enemy<BlueLotus>("BotBlueLotus", 3, "hp 150, score 150, maxSpeed 30, speed 20, acceleration 5, handling 45, targetDistance 30").gameObject);

            BotAxiomCube cube = Enemy<BotAxiomCube>("BotAxiomCube", 4, "hp 400, score 400, distance 40, shiftTime 8");
            for (int i = 0; i < 8; i++)
            {
                // Bits 0, 1 and 2 of i choose the sign of x, y and z. For example, i = 5 (binary
                // 101) gives (2, -2, 2). The eight values of i cover every corner once.
                Vector3 corner = new Vector3((i & 1) == 0 ? -2 : 2, (i & 2) == 0 ? -2 : 2, (i & 4) == 0 ? -2 : 2);
                Shape("Section " + i, cube.gameObject, corner).AddComponent<AxiomCubeSection>().controller = cube;
            }
            foreach (float end in new[] { -3f, 3f })
            {
                // The two cannons sit at either end of the z axis, at -3 and 3.
                AxiomCubeCannon cannon = Shape("Cannon", cube.gameObject, new Vector3(0, 0, end)).AddComponent<AxiomCubeCannon>();
                cannon.controller = cube;
                Tune(cannon, "rotationSpeed 30, damage 2, fireRate 0.3");
            }
            Build.Prefab("BotAxiomCube", cube.gameObject);

            // The two chasers share one layout and differ only in their values and in the ammo
            // name their launcher fires.
            Chaser("BotHarasser", "hp 100, maxSpeed 50, acceleration 10", "AmmoSpeedDampBubble");
            Chaser("BotRorschach", "hp 50, maxSpeed 60, acceleration 10", "AmmoPolenMine");
            // ammo goes in as a name. Convert.ChangeType can only turn the string into a
            // string-typed field, so the script holds the prefab name, not an object.
            Build.Prefab("BotLotus", Enemy<Lotus>("BotLotus", 3, "maxSpeed 30, speed 30, handling 60, targetDistance 60, noiseDistance 20, ammo AmmoPolenMine").gameObject);

            // The carrier is a plain Bot with only its score set, and everything else keeps the
            // Bot defaults.
            Bot dodeca = Enemy<Bot>("BotDodecaMine", 2, "score 150");
            DodecaMine mine = Build.Obj("Mine", dodeca.gameObject).AddComponent<DodecaMine>();
            Build.Trigger(mine.gameObject, 15);
            // Tune returns the script, so controller is set on the tuned mine in the same
            // statement.
            Tune(mine, "damage 30, defaultDelay 2, defaultExplotionDelay 3").controller = dodeca;
            mine.wave = Shape("Wave", dodeca.gameObject).AddComponent<DodecaMineWave>();
            // The wave's maxScale of 15 equals the mine's trigger radius set above.
            mine.wave.maxScale = 15;
            GameObject contact = Build.Obj("Contact", dodeca.gameObject);
            Build.Trigger(contact, 6);
            // The smaller contact trigger, radius 6, points back to the mine.
            contact.AddComponent<DodecaMineContact>().mine = mine;
            Build.Prefab("BotDodecaMine", dodeca.gameObject);

            GameObject tower = Build.Obj("BotSpeedTower");
            // The prefab root is a plain object. The Bot, with its hp, sits one level down as
            // "Tower", and the damp field is under that.
            Bot towerBot = Enemy<Bot>("Tower", 5, "hp 500, score 200", tower);
            GameObject field = Build.Obj("Damp Field", towerBot.gameObject);
            Build.Trigger(field, 60);
            field.AddComponent<SpeedDamp>().damp = 2;
            Build.Prefab("BotSpeedTower", tower);
        }

        private static void Bosses()
        {
            // The snake has 9 segments at 40 hp each, and the hell worm has 17 segments at 150 hp
            // each.
            Worm("BotSnake", 9, 40);
            Worm("BotHellWorm", 17, 150);

            Build.Prefab("BotHive", Enemy<Hive>("BotHive", 10, "hp 3000, score 5000, boss true, fireRate 4, fireBurst 6, normalSpeed 10").gameObject);

            DeathMill mill = Shape("BotDeathMill").AddComponent<DeathMill>();
            mill.timer = 5;
            mill.hinge = Build.Obj("Hinge", mill.gameObject);
            // The body hangs under the hinge, and the blade and the eyes hang under the body.
            mill.body = Shape("Body", mill.hinge);
            Contact(mill.body, "Blade", 12, 30);
            DeathMillEye[] eyes = new DeathMillEye[6];
            for (int i = 0; i < eyes.Length; i++)
            {
                // Around(i, 6, 15) puts the eyes 60 degrees apart on a radius of 15. fireDelay is
                // built as "fireDelay " + (i + 1), so i = 2 gives a delay of 3 and the eyes run 1
                // through 6.
                eyes[i] = Enemy<DeathMillEye>("Eye " + (i + 1), 4, "hp 2000, score 1000, fire1Rate 2, fire2Rate 0.5, fireDelay " + (i + 1), mill.body, Around(i, 6, 15));
                eyes[i].eyeLid1 = Shape("Lid 1", eyes[i].gameObject);
                eyes[i].eyeLid2 = Shape("Lid 2", eyes[i].gameObject);
                eyes[i].eyeBall = Shape("Eye Ball", eyes[i].gameObject);
            }
            // The mill reaches its eyes only through these six fields, filled in array order.
            mill.eye1 = eyes[0];
            mill.eye2 = eyes[1];
            mill.eye3 = eyes[2];
            mill.eye4 = eyes[3];
            mill.eye5 = eyes[4];
            mill.eye6 = eyes[5];
            Build.Prefab("BotDeathMill", mill.gameObject);
        }

        /// <summary>A chaser that fires its ammo ahead while it has the player in its sights.</summary>
        private static void Chaser(string name, string values, string ammo)
        {
            Harasser harasser = Enemy<Harasser>(name, 2, values);
            // The launcher sits 4 units ahead of the chaser and reports to it. The ammo name is
            // appended to the tuning string.
            DefaultDropBomb launcher = Build.Obj("Launcher", harasser.gameObject, new Vector3(0, 0, 4)).AddComponent<DefaultDropBomb>();
            launcher.controller = harasser;
            Tune(launcher, "checkFire true, fireRate 3, fireRateNoise 1, ammo " + ammo);
            Build.Prefab(name, harasser.gameObject);
        }

        /// <summary>Segments in a row, each linked to the one ahead (link) and behind (next).</summary>
        private static void Worm(string name, int segments, float hp)
        {
            GameObject worm = Build.Obj(name);
            HellWorm ahead = null;
            for (int i = 0; i < segments; i++)
            {
                // Segment i sits at z = -6i, so with 9 segments the last one is at -48. Every
                // segment gets the same hp.
                HellWorm segment = Enemy<HellWorm>("Segment " + i, 3, "score 200, speed 90, handling 60, hp " + hp, worm, new Vector3(0, 0, -6 * i));
                // The first segment's link stays null, because ahead starts as null. Each later
                // segment is linked to the one built before it.
                segment.link = ahead;
                if (ahead != null)
                {
                    ahead.next = segment;
                }
                ahead = segment;
            }
            Build.Prefab(name, worm);
        }

        /// <summary>
        /// A bot's object: tagged "Bot" with its CharacterController and its values. It is alive and
        /// not the player's id (0), so a bot spawned outside a wave (a snake minion) links up and
        /// can be hit; a wave gives it its own id.
        /// </summary>
        private static T Enemy<T>(string name, float radius, string values, GameObject parent = null, Vector3 position = default(Vector3), bool shape = true) where T : Bot
        {
            // Both branches tag the object "Bot". Shape also gives it a renderer, while Build.Obj
            // does not.
            GameObject go = shape ? Shape(name, parent, position, "Bot") : Build.Obj(name, parent, position, "Bot");
            // Tune runs before the CharacterController is added and before alive and id are set,
            // so a values list cannot override cc, alive or id.
            T bot = Tune(go.AddComponent<T>(), values);
            bot.cc = go.AddComponent<CharacterController>();
            bot.cc.radius = radius;
            bot.alive = true;
            bot.id = -1;
            return bot;
        }

        /// <summary>Sets the script's public fields named in values ("speed 30, handling 60"), as a prefab holds them.</summary>
        private static T Tune<T>(T script, string values) where T : Component
        {
            // "speed 30, handling 60" splits on commas into "speed 30" and " handling 60". Each
            // part is trimmed and split on the space into a field name and a value. This means
            // every value must be a single word.
            foreach (string pair in values.Split(','))
            {
                string[] words = pair.Trim().Split(' ');
                // The lookup uses the runtime type rather than T, so fields declared on subclasses
                // are found too. GetField(string) only sees public fields.
                FieldInfo field = script.GetType().GetField(words[0]);
                // The invariant culture makes "0.5" parse with a dot on any locale.
                field.SetValue(script, Convert.ChangeType(words[1], field.FieldType, CultureInfo.InvariantCulture));
            }
            return script;
        }

        /// <summary>The i-th of count points round a circle of the radius in the xy plane.</summary>
        private static Vector3 Around(int i, int count, float radius)
        {
            // For i = 1, count 6 and radius 15, the angle is PI / 3, giving about (7.5, 12.99, 0).
            float angle = i * 2 * Mathf.PI / count;
            return new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * radius;
        }

        /// <summary>A body part that hurts the player for as long as it touches it (damage a second).</summary>
        private static void Contact(GameObject parent, string name, float radius, float damage)
        {
            GameObject part = Shape(name, parent);
            Build.Trigger(part, radius);
            // Prism bodies and the mill's blade both reuse AxiomPrismBody for contact damage.
            part.AddComponent<AxiomPrismBody>().damage = damage;
        }

        private static GameObject Shot(string name, float radius)
        {
            GameObject shot = Shape(name, null, Vector3.zero, "Bullet");
            Build.Trigger(shot, radius);
            // PhotonNetwork.Instantiate needs a PhotonView on the prefab, so every shot carries
            // one.
            shot.AddComponent<PhotonView>();
            Build.Prefab(name, shot);
            return shot;
        }

        private static PolenMine Mine(string name, float radius, string values)
        {
            // Mines are left untagged, unlike shots, which are tagged "Bullet".
            GameObject go = Shape(name);
            Build.Trigger(go, radius);
            Build.Prefab(name, go);
            return Tune(go.AddComponent<PolenMine>(), values);
        }

        private static GameObject Shape(string name, GameObject parent = null, Vector3 position = default(Vector3), string tag = null)
        {
            GameObject go = Build.Shape(name, parent, position).gameObject;
            // Callers that pass no tag keep whatever tag Build.Shape gave the object.
            if (tag != null)
            {
                go.tag = tag;
            }
            return go;
        }
    }
}
