/*
 * Tests the network lobby and the arena through the Harness. Host commands such as "room" add
 * rooms made by other players, while "gui" and "field" press the lobby's buttons and fill its text
 * fields. PhotonNetwork, the room list and Library's network state are then read directly. Arena
 * tests add a target bot or instantiate shots by hand and check the shooter ids and damage carried
 * over RPC.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LobbyTests
    {
        private const string Lobby = "00_NetworkLobby";

        private static int[] ButtonIds()
        {
            // The ids are sorted, so the check does not depend on the order FindObjectsOfType
            // returns.
            return UnityEngine.Object.FindObjectsOfType<RoomButton>().Select(b => b.id).OrderBy(i => i).ToArray();
        }

        /// <summary>This client opens a room and, as its master, takes it into the arena.</summary>
        private static void ToArena(Harness h)
        {
            // Leaves the name fields as they are. The two frames after each button let the room be
            // made and then the arena scene load.
            h.Run("frames 1\ngui Create Room\nframes 2\ngui Go To Game\nframes 2");
        }

        /// <summary>The shooter's id a shot keeps, private or public.</summary>
        private static int ShotId(string ammo)
        {
            // Takes the first script on the shot that is not its PhotonView. Each ammo type keeps
            // its id in its own class, so the id is read by reflection whether it is public or
            // not. This throws if no clone of that name exists.
            MonoBehaviour shot = GameObject.Find(ammo + "(Clone)").GetComponents<MonoBehaviour>().First(s => !(s is PhotonView));
            return (int)shot.GetType().GetField("id", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(shot);
        }

        [Fact]
        public void LobbyConnectsAndListsOtherPlayersRooms()
        {
            using (var h = new Harness(Lobby))
            {
                h.Run("frames 2\nroom Alpha 4\nroom Beta 2\nframes 1");
                string shown = h.Show();
                Assert.Contains("gui labels: JoinedLobby | Rooms Available : 2 | Alpha 1/4 | Beta 1/2 | Players Online : 2", shown);
                Assert.Contains("gui buttons: Create Room | Join Game | Gamepad", shown);
                Assert.Contains("gui fields: Player Name | Room Name", shown);
                Assert.Contains("text Back To Main Menu: \"Back To Main Menu\" yellow", shown);
            }
        }

        [Fact]
        public void LobbyWorksAgainAfterTheMenuAndTheLeftRoomCountsOnePlayerFewer()
        {
            using (var h = new Harness("00_MainMenu"))
            {
                // Joining Alpha and then going back to the menu leaves the room, so on return
                // Alpha shows 1/4 again and not 2/4.
                h.Run("frames 1\nclick \"Death Match\"\nframes 2\nroom Alpha 4\nfield 1 Alpha\ngui Join Game\nframes 2\nclick \"Back To Main Menu\"\nframes 2\nclick \"Death Match\"\nframes 2");
                string shown = h.Show();
                Assert.Contains("gui labels: JoinedLobby | Rooms Available : 1 | Alpha 1/4", shown);
                Assert.Contains("gui buttons: Create Room | Join Game", shown);
            }
        }

        [Fact]
        public void CreatedRoomMakesThisClientMasterWhoStartsTheArena()
        {
            using (var h = new Harness(Lobby))
            {
                // Field 0 is the player name and field 1 the room name.
                h.Run("frames 1\nfield 0 Ann\nfield 1 Mine\ngui Create Room\nframes 2");
                string shown = h.Show();
                Assert.Contains("gui labels: Joined | Current Players : 1", shown);
                Assert.Contains("gui buttons: Go To Game", shown);
                // The room's creator gets player id 1 and network mode on.
                Assert.Equal(1, Library.playerID);
                Assert.Equal("Ann", Library.playerName);
                Assert.True(Library.network);

                h.Run("gui Go To Game\nframes 2");
                Assert.Contains("scene 04_Arena", h.Show());
                // Starting the arena closes the room to further joins.
                Assert.False(PhotonNetwork.room.open);
                Assert.Equal("Mine", Library.roomName);
            }
        }

        [Fact]
        public void ArenaAfterALevelFliesAndRespawnsWithAFullHullWhateverLivesTheLevelLeft()
        {
            using (var h = new Harness("01_Arcade_01_01"))
            {
                // Two deaths in the level leave it with one life before the menus lead on to the
                // arena.
                h.Run("frames 2\ncall Player Damage 100\nframes 720\ncall Player Damage 100\nframes 720");
                h.Run("key Escape 1\nframes 1\nkey Escape 0\nframes 1\nclick \"Return To Main Menu\"\nframes 1\nclick Confirm\nframes 3");
                h.Run("click \"Play Online\"\nframes 2\nclick \"Death Match\"\nframes 3");
                ToArena(h);
                h.Run("key W 1\nframes 60\nkey W 0");
                // The arena ship flies with a full hull of 100, whatever the level left.
                Assert.Contains("player: hp 100/100 speed 25", h.Show());

                h.Run("call Player Damage 100\nframes 720\ncall Player Damage 5\nframes 1");
                string shown = h.Show();
                Assert.Contains("scene 04_Arena", shown);
                Assert.Contains("player: hp 95/100", shown);
                // A third death, with no lives left, still respawns the ship in the arena: 5
                // damage after the respawn leaves 95/100.
                Assert.Contains("lives 0 deaths 3", shown);
            }
        }

        [Fact]
        public void JoiningAnotherPlayersRoomWaitsForItsMaster()
        {
            using (var h = new Harness(Lobby))
            {
                h.Run("frames 1\nroom Alpha 4\nfield 1 Alpha\ngui Join Game\nframes 2");
                string shown = h.Show();
                Assert.Contains("gui labels: Joined | Current Players : 2 | Waiting for Master", shown);
                Assert.DoesNotContain("Go To Game", shown);
                // A joiner gets player id 2 and no start button, since starting belongs to the
                // master.
                Assert.Equal(2, Library.playerID);
            }
        }

        [Fact]
        public void JoinIsRefusedForAFullRoom()
        {
            using (var h = new Harness(Lobby))
            {
                h.Run("frames 1\nroom Full 1\nfield 1 Full\ngui Join Game\nframes 2");
                string shown = h.Show();
                Assert.Contains("gui labels: JoinedLobby | Could not join room, try to create one first | Rooms Available : 1", shown);
                Assert.Contains("gui buttons: Create Room | Join Game | Gamepad", shown);
                // A refused join leaves network mode off and no room set.
                Assert.False(Library.network);
                Assert.Null(PhotonNetwork.room);
            }
        }

        [Fact]
        public void ControlButtonNamesAndSwitchesToTheOtherScheme()
        {
            using (var h = new Harness(Lobby))
            {
                h.Run("frames 1\ngui Gamepad\nframes 2");
                Assert.Equal(Library.Control.XBOX, Library.control);
                Assert.Contains("gui buttons: Create Room | Join Game | Mouse", h.Show());

                h.Run("gui Mouse\nframes 1");
                Assert.Equal(Library.Control.KEYS, Library.control);
            }
        }

        [Fact]
        public void RoomButtonsFollowTheRoomsOfTheGameType()
        {
            using (var h = new Harness(Lobby))
            {
                h.Run("frames 1\nroom Alpha 4\nroom Beta 4\nframes 1");
                // There is one button for each room, with ids 0 and 1.
                Assert.Equal(new[] { 0, 1 }, ButtonIds());
                Assert.Equal(2, h.Show().Split('\n').Count(l => l.StartsWith("renderer MenuRoomButton(Clone)")));

                Library.gamemode = "Race";
                h.Run("room Delta 4\nframes 1");
                // After the game type changes, no room button is left, including for the room
                // added since.
                Assert.Empty(ButtonIds());
            }
        }
    
        [Theory]
        [InlineData(1, "AmmoTorpedo")]
        [InlineData(2, "AmmoRailGun")]
        [InlineData(3, "AmmoMIRV")]
        public void ArenaWeaponsSpawnNetworkedShotsCarryingTheShootersId(int ship, string ammo)
        {
            using (var h = new Harness(Lobby))
            {
                // The ship index is chosen before the arena loads, and it decides the weapon and
                // so the ammo fired.
                Library.ship = ship;
                ToArena(h);
                Assert.Contains("scene 04_Arena", h.Show());
                // A bot with a collider is placed 150 units ahead for the held fire button to
                // shoot at.
                GameHost.Build.Obj("Target", null, new Vector3(0, 0, 150), "Bot").AddComponent<Bot>().gameObject.AddComponent<SphereCollider>().radius = 2;
                h.Run("key Mouse1 1\nframes 70\nkey Mouse1 0\nframes 1");
                Assert.True(Library.network);
                // The shot carries id 1, this client's player id as room master.
                Assert.Equal(1, ShotId(ammo));
            }
        }

        [Fact]
        public void AnotherPlayersShotDamagesOurShipByRpc()
        {
            using (var h = new Harness(Lobby))
            {
                ToArena(h);
                GameObject shot = PhotonNetwork.Instantiate("AmmoVulcan", Vector3.zero, Quaternion.identity, 0);
                // SetID 2 marks the shot as another player's, and AllBuffered sends it to every
                // copy.
                shot.GetComponent<PhotonView>().RPC("SetID", PhotonTargets.AllBuffered, 2);
                h.Run("frames 1");
                // The shot, instantiated where the ship starts, hits it for 5.
                Assert.Contains("player: hp 95/100", h.Show());

                // A copy of another player's missile leaves the bot it passes to its owner's copy.
                Bot bot = GameHost.Build.Obj("Target", null, new Vector3(0, 0, 150), "Bot").AddComponent<Bot>();
                bot.gameObject.AddComponent<SphereCollider>().radius = 2;
                PhotonNetwork.Instantiate("AmmoMIRV", new Vector3(0, 0, 150), Quaternion.identity, 0).GetComponent<PhotonView>().RPC("SetID", PhotonTargets.AllBuffered, 2);
                h.Run("frames 1");
                // The bot still has its full 100 hp after the other player's missile passes.
                Assert.Equal(100, bot.hp);
            }
        }
    }
}
