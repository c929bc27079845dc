// The start-up and menu scenes: 00_Splash, 00_SelectControlScreen, 00_MainMenu (every column of
// MainMenuButton.Activate, the volume sliders and the resolution overlay) and 00_SetControlLayout;
// with the prefabs they load: UIMouseControl, UICustomizeControlsMenu and GUILoadingScreen.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameHost
{
    public static class MenuScenes
    {
        /// <summary>
        /// The default layouts' keys: "Command key key, ...", in the order of SetControlLayout's
        /// slots; MenuUp, MenuDown and Accept have two.
        /// </summary>
        private const string MouseKeys = "Fire1 Mouse0, Fire2 Mouse1, ThrottleUp W, ThrottleDown S, CycleTargets Tab, Pause Escape, MenuUp UpArrow W, MenuDown DownArrow S, Accept Return Space";
        /// <summary>
        /// Uses the same command order as MouseKeys, so slot i names the same command in every
        /// layout. MouseKeys yields 12 slots: six commands with one key and three with two.
        /// </summary>
        private const string GamepadKeys = "Fire1 JoystickButton5, Fire2 JoystickButton4, ThrottleUp JoystickButton0, ThrottleDown JoystickButton1, CycleTargets JoystickButton3, Pause JoystickButton7, MenuUp UpArrow W, MenuDown DownArrow S, Accept JoystickButton0 Return";
        /// <summary>
        /// Different joystick buttons, but the same nine commands in the same order with the same
        /// key counts.
        /// </summary>
        private const string FlightstickKeys = "Fire1 JoystickButton0, Fire2 JoystickButton1, ThrottleUp JoystickButton2, ThrottleDown JoystickButton3, CycleTargets JoystickButton4, Pause JoystickButton9, MenuUp UpArrow W, MenuDown DownArrow S, Accept JoystickButton0 Return";

        /// <summary>
        /// The main menu's columns: where the camera looks at each, and its entries from the top as
        /// "option English-label"; a submenu's first entry is the one Activate selects.
        /// </summary>
        private static readonly KeyValuePair<Vector3, string[]>[] MainMenu =
        {
            Column(0, 0, "0 Single Player", "1 Play Online", "2 Options Menu", "3 Credits", "12 Ship Gallery", "-1 Exit"),
            Column(80, 0, "6 Challenge Mode", "4 Arcade Mode", "5 Survival Mode", "7 Boss Mode", "8 Tutorial", "96 Back"),
            Column(-80, 0, "11 Death Match", "10 Racing (Coming Soon)", "97 Back"),
            Column(0, -60, "24 CONTROL LAYOUT", "20 Customize Controls", "21 Invert Y Axis", "22 Sensitivity", "23 Resolution", "26 Language", "25 Save Options", "98 Back"),
            Column(160, 0, "401 Symmetry", "402 Entropy", "596 Back"),
            Column(160, -50, Enumerable.Range(1, 20).Select(n => (300 + n) + " Level" + n).Concat(new[] { "597 Back" }).ToArray()),
            Column(90, 40, "501 Symmetry", "502 Entropy", "598 Back")
        };

        /// <summary>
        /// The three prefabs are built once here, outside any scene builder.
        /// </summary>
        public static void Register()
        {
            // The UIMouseControl prefab is a mouse-and-keyboard ControlLayout built from
            // MouseKeys.
            Build.Prefab("UIMouseControl", Layout("Mouse & Keyboard", true, MouseKeys).gameObject);
            CustomizeControlsMenu controls = Build.Obj("UICustomizeControlsMenu").AddComponent<CustomizeControlsMenu>();
            // The customize menu's canvas is a child shape of the prefab.
            controls.canvas = Build.Shape("Canvas", controls.gameObject).gameObject;
            Build.Prefab("UICustomizeControlsMenu", controls.gameObject);
            GUIText loading = Build.Obj("GUILoadingScreen").AddComponent<GUIText>();
            loading.text = "Loading...";
            Build.Prefab("GUILoadingScreen", loading.gameObject);

            Engine.AddScene("00_Splash", Splash);
            // The screen is chosen with the mouse: MenuCamera.Start leaves the highlight on 0, which
            // neither entry has.
            Engine.AddScene("00_SelectControlScreen", () => Entries(Viewer(), Vector3.zero, new[] { "1001 Mouse & Keyboard", "1002 X-input Gamepad" }, new HashSet<string>()));
            Engine.AddScene("00_MainMenu", MainMenuScene);
            Engine.AddScene("00_SetControlLayout", SetControlLayoutScene);
        }

        private static void Splash()
        {
            Splash splash = Build.Obj("Splash").AddComponent<Splash>();
            splash.timer = 30;
            splash.mainLogo = Build.Shape("Main Logo").gameObject;
            splash.mainIso = Build.Shape("Main Iso").gameObject;
            splash.gameLogo = Build.Shape("Game Logo").gameObject;
            splash.gameName = Build.Shape("Game Name").gameObject;
        }

        private static void MainMenuScene()
        {
            // One MenuCamera is shared by the buttons of every column.
            MenuCamera camera = Viewer();
            Build.Obj("MainMenuController").AddComponent<MainMenuController>();
            // An entry is named by its label, with its option added where the label repeats.
            HashSet<string> repeated = new HashSet<string>(MainMenu.SelectMany(c => c.Value).Select(Label).GroupBy(l => l).Where(g => g.Count() > 1).Select(g => g.Key));
            // Entries are collected across every column so the Resolution button can be found
            // below. "Symmetry" (401, 501) and "Back" (96, 97, 98, 596, 597, 598) repeat, giving
            // objects such as "Symmetry 401" and "Back 96", while "Single Player" keeps its bare
            // name.
            List<MainMenuButton> entries = new List<MainMenuButton>();
            foreach (KeyValuePair<Vector3, string[]> column in MainMenu)
            {
                entries.AddRange(Entries(camera, column.Key, column.Value, repeated));
            }

            // The Music slider sits at the volume object's origin and the Sfx slider two units
            // below it.
            VolumeControl volume = Build.Obj("Volume", null, new Vector3(8, -60, 10)).AddComponent<VolumeControl>();
            volume.musicVolSlider = Build.Obj("Music", volume.gameObject).AddComponent<Slider>();
            volume.sfxVolSlider = Build.Obj("Sfx", volume.gameObject, new Vector3(0, -2, 0)).AddComponent<Slider>();

            // Resolution (23) opens the overlay and hands the selection to its event system.
            MainMenuButton resolution = entries.Find(e => e.option == 23);
            // Find returns null when no entry has option 23; the options column holds it, and the
            // overlay is placed near that column's height of -60.
            resolution.overlay = Build.Obj("Resolution Overlay", null, new Vector3(0, -60, 5));
            resolution.overlay.AddComponent<Image>();
            GameObject close = Build.Obj("Resolution Back", resolution.overlay);
            close.AddComponent<Button>();
            close.AddComponent<Text>().text = "Back";
            close.AddComponent<UITextTranslator>();
            // The overlay starts hidden.
            resolution.overlay.SetActive(false);
            resolution.eventSystem = Build.Obj("EventSystem").AddComponent<EventSystem>();
            // The overlay's Back button is the first selection its event system gets.
            resolution.eventSystem.firstSelectedGameObject = close;
        }

        private static void SetControlLayoutScene()
        {
            SetControlLayout screen = Build.Obj("SetControlLayout").AddComponent<SetControlLayout>();
            screen.defaultMouse = Layout("Mouse & Keyboard", true, MouseKeys);
            screen.customMouse = Layout("Custom Mouse & KB", true, MouseKeys);
            screen.defaultGamepad = Layout("X-input Gamepad", false, GamepadKeys);
            screen.alternativeGamepad = Layout("Flightstick Direct Input", false, FlightstickKeys);
            screen.customGamepad = Layout("Custom Gamepad", false, GamepadKeys);
            // One label and one button per slot, named by command, "2" for a second key.
            List<string> slots = new List<string>();
            // Slot names come from MouseKeys only. The other tables have the same per-command key
            // counts, so one set of slots fits all five layouts.
            foreach (ControlLayout.Command command in Commands(MouseKeys))
            {
                // One slot per key: MenuUp's UpArrow and W give "MenuUp" and "MenuUp 2", and any
                // further key would also be suffixed " 2".
                slots.AddRange(command.keys.Select((k, slot) => command.name + (slot > 0 ? " 2" : string.Empty)));
            }
            screen.labels = new Text[slots.Count];
            screen.buttons = new Button[slots.Count];
            for (int i = 0; i < slots.Count; i++)
            {
                // Slots stack one unit apart downward, in command order. Label and button share an
                // object, so labels[i] and buttons[i] belong to the same slot.
                GameObject slot = Build.Obj(slots[i], screen.gameObject, new Vector3(0, -i, 0));
                screen.labels[i] = slot.AddComponent<Text>();
                screen.buttons[i] = slot.AddComponent<Button>();
            }
        }

        private static KeyValuePair<Vector3, string[]> Column(float x, float y, params string[] entries)
        {
            // Columns lie in the z = 0 plane; Entries adds the depth offset.
            return new KeyValuePair<Vector3, string[]>(new Vector3(x, y, 0), entries);
        }

        private static int Option(string entry)
        {
            // Parses the text before the first space, so "-1 Exit" gives -1. An entry with no
            // space makes Substring(0, -1) throw.
            return int.Parse(entry.Substring(0, entry.IndexOf(' ')));
        }

        private static string Label(string entry)
        {
            // Everything after the first space, so "10 Racing (Coming Soon)" is labelled "Racing
            // (Coming Soon)".
            return entry.Substring(entry.IndexOf(' ') + 1);
        }

        /// <summary>The main camera carrying the MenuCamera that glides it between columns.</summary>
        private static MenuCamera Viewer()
        {
            Camera camera = Build.MainCamera();
            MenuCamera menu = camera.gameObject.AddComponent<MenuCamera>();
            // The MenuCamera is pointed at the Camera on its own object.
            menu.camera = camera;
            return menu;
        }

        /// <summary>A column of entries, each its label and MainMenuButton on one object, linked prev/next.</summary>
        private static List<MainMenuButton> Entries(MenuCamera camera, Vector3 position, string[] column, HashSet<string> repeated)
        {
            List<MainMenuButton> entries = new List<MainMenuButton>();
            // The generated level column supplies entries "301 Level1" through "320 Level20",
            // labelled "Level1" to "Level20", followed by "597 Back".
            foreach (string entry in column)
            {
                string label = Label(entry);
                // The control-screen scene passes an empty set, so its objects are named by their
                // bare labels.
                string name = repeated.Contains(label) ? label + " " + Option(entry) : label;
                // Entries step down 2 units from 10 above the column's y and sit 20 units ahead in
                // z. Column (80, 0) puts "6 Challenge Mode" at (80, 10, 20) and "4 Arcade Mode" at
                // (80, 8, 20).
                TextMesh text = Build.Label(name, label, null, position + new Vector3(0, 10 - 2 * entries.Count, 20));
                MainMenuButton button = text.gameObject.AddComponent<MainMenuButton>();
                button.option = Option(entry);
                button.text = text;
                button.camera = camera;
                // Links each entry to the one above it, so a column forms a doubly linked list
                // from top to bottom.
                if (entries.Count > 0)
                {
                    button.prev = entries[entries.Count - 1];
                    button.prev.next = button;
                }
                entries.Add(button);
            }
            return entries;
        }

        /// <summary>A ControlLayout on its own object, with fresh commands from a key table.</summary>
        private static ControlLayout Layout(string name, bool mouse, string keys)
        {
            ControlLayout layout = Build.Obj(name).AddComponent<ControlLayout>();
            layout.name = name;
            layout.mouse = mouse;
            // Each call builds new Command objects, so the default and custom layouts made from
            // the same table share no commands.
            layout.commands = Commands(keys);
            return layout;
        }

        private static ControlLayout.Command[] Commands(string keys)
        {
            return keys.Split(',').Select(binding =>
            {
                string[] words = binding.Trim().Split(' ');
                ControlLayout.Command command = new ControlLayout.Command();
                command.name = words[0];
                // Enum.Parse here is case-sensitive, so each key word must match a KeyCode name
                // exactly; every word after the command becomes a key, in order.
                command.keys = words.Skip(1).Select(k => (KeyCode)System.Enum.Parse(typeof(KeyCode), k)).ToArray();
                return command;
            }).ToArray();
        }
    }
}
