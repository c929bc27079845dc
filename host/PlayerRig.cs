// The player as the levels and the arena hold it: the Controller on "Player" with its five ships,
// each armed with its weapon, its camera and the flight HUD (energy and speed bars, speed dust,
// steering markers, the start marker).
using System;
using UnityEngine;

namespace GameHost
{
    /// <summary>
    /// Builds the player object that the levels and the arena spawn: a root with a
    /// CharacterController and a Controller, one child per ShipNames entry, a camera and the HUD.
    /// Make walks the ship indices and, for each one, builds the ship, adds its collider,
    /// PhotonView and ShipController, and then calls the weapons entry at the same index. ShipNames
    /// and weapons must therefore keep the same length and order. The Controller receives its ships
    /// array in that index order, and Hud receives the spawn position so the start marker has a
    /// fixed point to track.
    /// </summary>
    public static class PlayerRig
    {
        /// <summary>
        /// The index into this array is the ship number shared across scenes, since SelectionScenes
        /// lays out its arrows, weapon images and gallery models by it. A new name needs a matching
        /// weapons entry, or weapons[i] in Make runs past the end.
        /// </summary>
        public static readonly string[] ShipNames = { "Taurus", "Orion", "Aries", "Gemini", "Pegasus" };

        /// <summary>Each ship's weapon, in ShipNames' order.</summary>
        private static readonly Action<GameObject, ShipController>[] weapons = { Vulcan, TorpedoBay, RailGun, MIRVBay, Minigun };

        /// <summary>
        /// With no argument the player starts at the origin. The same position seeds both the root
        /// and the start pad.
        /// </summary>
        public static Controller Make(Vector3 position = default(Vector3))
        {
            GameObject player = Build.Obj("Player", null, position, "Player");
            CharacterController cc = player.AddComponent<CharacterController>();
            // The radius of 2 matches the SphereCollider that each ship gets below.
            cc.radius = 2f;
            Controller controller = player.AddComponent<Controller>();
            controller.cc = cc;
            // Sizing by ShipNames keeps ships[i], ShipNames[i] and weapons[i] on the same ship.
            controller.ships = new GameObject[ShipNames.Length];
            for (int i = 0; i < ShipNames.Length; i++)
            {
                GameObject ship = Build.Shape(ShipNames[i], player, Vector3.zero).gameObject;
                // Enemy shots hit the ship ("Avatar"), which hands the damage to the Controller.
                ship.tag = "Avatar";
                ship.AddComponent<SphereCollider>().radius = 2f;
                ship.AddComponent<PhotonView>();
                // The ShipController is added inside the argument list, so it exists before the
                // weapon builder runs. Each weapon's scripts are then wired to that ship's own
                // controller.
                weapons[i](ship, ship.AddComponent<ShipController>());
                controller.ships[i] = ship;
            }
            // The camera is a child of the player, 2 up and 10 back, so it follows every ship.
            Camera camera = Build.MainCamera(player, new Vector3(0, 2, -10));
            controller.camera = camera.gameObject.AddComponent<PlayerCamera>();
            Hud(player, controller, position);
            return controller;
        }

        /// <summary>The HUD; its start marker shows the way back to where the player started while near it.</summary>
        private static void Hud(GameObject player, Controller controller, Vector3 start)
        {
            GameObject hud = Build.Obj("HUD", player);
            Track track = hud.AddComponent<Track>();
            // The pad has no parent, so it stays at the spawn point while the player and its HUD
            // move away.
            track.target = Build.Obj("Start Pad", null, start);
            track.source = Build.Shape("Start Marker", hud).gameObject;
            track.distance = 100;
            track.turnOff = true;
            Build.Shape("HUD Energy", hud).gameObject.AddComponent<EnergyBar>();

            // The bar's own material is handed to SpeedBar as its cutout.
            Renderer bar = Build.Shape("SpeedBar", hud);
            SpeedBar speedBar = bar.gameObject.AddComponent<SpeedBar>();
            speedBar.player = controller;
            speedBar.cutout = bar.material;

            GameObject dust = Build.Obj("SpeedPerception", hud);
            SpeedPerception perception = dust.AddComponent<SpeedPerception>();
            perception.system = dust.AddComponent<ParticleSystem>();
            perception.player = controller;

            // The loop runs twice, vertical first, giving one marker per axis.
            foreach (bool vertical in new[] { true, false })
            {
                SteerMarker marker = Build.Obj(vertical ? "SteerMarker Vertical" : "SteerMarker Horizontal", hud).AddComponent<SteerMarker>();
                marker.vertical = vertical;
                marker.scale = 40;
                marker.texture = marker.gameObject.AddComponent<GUITexture>();
                // The inset (-8, -8, 16, 16) centres a 16 by 16 pixel square on the marker's
                // screen point.
                marker.texture.pixelInset = new Rect(-8, -8, 16, 16);
            }
        }

        /// <summary>Three barrels firing in turn, shots straight ahead.</summary>
        private static void Vulcan(GameObject ship, ShipController controller)
        {
            // The barrels sit at x = i - 1, so at -1, 0 and 1, all 2 units ahead. Each barrel is
            // given its own index and the total count of 3.
            for (int i = 0; i < 3; i++)
            {
                VulcanCannon barrel = Build.Obj("Vulcan " + i, ship, new Vector3(i - 1, 0, 2)).AddComponent<VulcanCannon>();
                barrel.controller = controller;
                barrel.fireRate = 0.1f;
                barrel.cannonCount = 3;
                barrel.cannonNo = i;
                barrel.spread = 1;
                barrel.rotation = Vector3.zero;
            }
        }

        private static void Minigun(GameObject ship, ShipController controller)
        {
            // The gun is a single barrel placed slightly below centre, and its fireRate value is
            // half of the Vulcan barrels' 0.1.
            Minigun gun = Build.Obj("Minigun", ship, new Vector3(0, -0.5f, 2)).AddComponent<Minigun>();
            gun.controller = controller;
            gun.fireRate = 0.05f;
        }

        /// <summary>The lock-on weapons find their targets in a sphere ahead of the ship.</summary>
        private static GameObject Bay(string name, GameObject ship)
        {
            GameObject bay = Build.Obj(name, ship);
            // RailGun, MIRVBay and TorpedoBay all get this same trigger, built with 80 and an
            // offset of 80 along z, so they share one reach.
            Build.Trigger(bay, 80, new Vector3(0, 0, 80));
            return bay;
        }

        private static void RailGun(GameObject ship, ShipController controller)
        {
            GameObject bay = Bay("RailGun", ship);
            // The bay object carries both the trigger and the RailGun script, and the cannon shape
            // hangs under it as a child.
            RailGun rail = bay.AddComponent<RailGun>();
            rail.controller = controller;
            rail.coolDown = 2;
            rail.missiles = 3;
            rail.cannon = Build.Shape("Rail Cannon", bay).gameObject;
        }

        private static void MIRVBay(GameObject ship, ShipController controller)
        {
            MIRVBay bay = Bay("MIRVBay", ship).AddComponent<MIRVBay>();
            bay.controller = controller;
            bay.coolDown = 3;
            bay.missiles = 4;
            bay.fragments = 6;
        }

        private static void TorpedoBay(GameObject ship, ShipController controller)
        {
            // The TorpedoBay carries no cooldown or missile count, only a charge ceiling and a
            // growth ratio.
            TorpedoBay bay = Bay("TorpedoBay", ship).AddComponent<TorpedoBay>();
            bay.controller = controller;
            bay.maxCharge = 4;
            bay.growthRatio = 1;
        }
    }
}
