// The player as the levels and the arena hold it: the Controller on "Player" with its five ships
// and its camera.
using UnityEngine;

namespace GameHost
{
    public static class PlayerRig
    {
        public static readonly string[] ShipNames = { "Taurus", "Orion", "Aries", "Gemini", "Pegasus" };

        public static Controller Make(Vector3 position = default(Vector3))
        {
            GameObject player = Build.Obj("Player", null, position, "Player");
            CharacterController cc = player.AddComponent<CharacterController>();
            cc.radius = 2f;
            Controller controller = player.AddComponent<Controller>();
            controller.cc = cc;
            controller.ships = new GameObject[ShipNames.Length];
            for (int i = 0; i < ShipNames.Length; i++)
            {
                GameObject ship = Build.Obj(ShipNames[i], player, Vector3.zero, "Avatar");
                ship.AddComponent<PhotonView>();
                ship.AddComponent<ShipController>();
                controller.ships[i] = ship;
            }
            Camera camera = Build.MainCamera(player, new Vector3(0, 2, -10));
            controller.camera = camera.gameObject.AddComponent<PlayerCamera>();
            return controller;
        }
    }
}
