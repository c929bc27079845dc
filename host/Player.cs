// The host's player: boots the game with a persistent SteamManager, runs the typed commands of
// the README (frames, axis, key, click, call, value, gui, field, room, show) and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    public class Player
    {
        /// <summary>
        /// Receives every line written by Show, plus the unknown-command message.
        /// </summary>
        private readonly TextWriter output;

        public Player(TextWriter output)
        {
            this.output = output;
        }

        public bool Quit
        {
            // Frames checks this to stop running frames.
            get { return Application.quitRequested; }
        }

        /// <summary>A fresh engine with every scene and prefab, a kept SteamManager, then the first scene.</summary>
        public void Boot(string scene)
        {
            // Reset comes first so the scenes and prefabs are registered into a fresh engine.
            Engine.Reset();
            Scenes.Register();
            GameObject steam = new GameObject("SteamManager");
            steam.AddComponent<SteamManager>();
            // Falls back to 00_Splash when LoadScene reports false for the requested name.
            if (!Engine.LoadScene(scene))
            {
                Engine.LoadScene("00_Splash");
            }
        }

        /// <summary>Runs one command line; '#' starts a comment.</summary>
        public void Execute(string line)
        {
            // The line is cut at the first '#' before splitting, so a '#' inside quotes also
            // starts a comment.
            int hash = line.IndexOf('#');
            if (hash >= 0)
            {
                line = line.Substring(0, hash);
            }
            List<string> words = Split(line);
            if (words.Count == 0)
            {
                return;
            }
            // The words after the command are rejoined with single spaces for commands that take a
            // name, so 'click "Main Logo"' and 'click Main   Logo' both give "Main Logo".
            string rest = words.Count > 1 ? string.Join(" ", words.GetRange(1, words.Count - 1)) : string.Empty;
            switch (words[0])
            {
                case "frames":
                    Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "axis":
                    // Every word but the last forms the axis name and the last word is the value,
                    // so "axis Mouse X 0.5" sets "Mouse X" to 0.5.
                    Input.SetAxis(string.Join(" ", words.GetRange(1, words.Count - 2)), Number(words[words.Count - 1]));
                    break;
                case "key":
                    // The key name is matched ignoring case; a state of "1" presses the key and
                    // anything else releases it.
                    Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true), words[2] == "1");
                    break;
                case "click":
                    Click(rest);
                    break;
                case "call":
                    // Takes the object name, then the method name, then the arguments, matched by
                    // position.
                    Call(words[1], words[2], words.GetRange(3, words.Count - 3));
                    break;
                case "value":
                    // Sets the Slider on the named active object.
                    Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
                    break;
                case "gui":
                    GUI.Press(rest);
                    break;
                case "field":
                    // A field index, then the rest of the line as its text, or empty text if
                    // nothing follows.
                    GUI.Type(int.Parse(words[1], CultureInfo.InvariantCulture), words.Count > 2 ? string.Join(" ", words.GetRange(2, words.Count - 2)) : string.Empty);
                    break;
                case "room":
                    PhotonNetwork.OpenRoomAsOtherPlayer(words[1], int.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        public void Frames(int count)
        {
            // Stops early once a quit is requested, so no frames run after it.
            for (int i = 0; i < count && !Quit; i++)
            {
                Engine.Frame();
            }
        }

        /// <summary>
        /// Splits on whitespace outside double quotes. Quotes are dropped, toggle quoting, and can
        /// sit inside a word, so a"b c"d gives "ab cd".
        /// </summary>
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    // Starting a word here keeps an empty quoted string ("") as a word of its own.
                    word = word ?? new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word != null)
                    {
                        words.Add(word.ToString());
                    }
                    word = null;
                }
                else
                {
                    word = (word ?? new StringBuilder()).Append(c);
                }
            }
            if (word != null)
            {
                words.Add(word.ToString());
            }
            return words;
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        private GameObject Find(string name)
        {
            // GameObject.Find returns only active objects, so an inactive one is reported as
            // missing.
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                throw new ArgumentException("no active object named " + name);
            }
            return go;
        }

        private void Click(string name)
        {
            // OnMouseDown goes to every MonoBehaviour on the object, in GetComponents order.
            foreach (MonoBehaviour script in Find(name).GetComponents<MonoBehaviour>())
            {
                Engine.Send(script, "OnMouseDown");
            }
        }

        /// <summary>A UI event: the public method of a script on the object, its arguments converted.</summary>
        private void Call(string name, string methodName, List<string> args)
        {
            foreach (MonoBehaviour script in Find(name).GetComponents<MonoBehaviour>())
            {
                // The first script with a public instance method of that name and argument count
                // gets the call; later scripts are not tried.
                MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
                if (method == null || method.GetParameters().Length != args.Count)
                {
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[args.Count];
                for (int i = 0; i < args.Count; i++)
                {
                    values[i] = Argument(args[i], parameters[i].ParameterType);
                }
                method.Invoke(script, values);
                return;
            }
            throw new ArgumentException("no public method " + methodName + " on " + name);
        }

        private object Argument(string text, Type type)
        {
            if (type == typeof(bool))
            {
                // bool.Parse accepts "true" or "false" in any letter case.
                return bool.Parse(text);
            }
            if (type.IsPrimitive || type.IsEnum)
            {
                // Enums parse by name, case-sensitively. Other primitives convert with the
                // invariant culture, so "0.5" reads as one half under any locale.
                return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(string))
            {
                return text;
            }
            // Any other type names an active object. It is passed as the GameObject itself, or
            // else as its component of that type, which is null when the object has none.
            GameObject go = Find(text);
            return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
        }

        /// <summary>Prints the scene, the texts, the renderers, the last OnGUI and the game's state.</summary>
        public void Show()
        {
            output.WriteLine("scene " + Application.loadedLevelName + " frame " + Time.frameCount);
            // Objects inactive in the hierarchy are skipped. A TextMesh prints whether or not it
            // is enabled, while GUIText and UI Text print only when enabled.
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                TextMesh mesh = go.GetComponent<TextMesh>();
                GUIText guiText = go.GetComponent<GUIText>();
                Text uiText = go.GetComponent<Text>();
                if (mesh != null)
                {
                    output.WriteLine("text " + go.name + ": \"" + Escape(mesh.text) + "\" " + ColorName(mesh.color));
                }
                if (guiText != null && guiText.enabled)
                {
                    output.WriteLine("text " + go.name + ": \"" + Escape(guiText.text) + "\" " + ColorName(guiText.color));
                }
                if (uiText != null && uiText.enabled)
                {
                    output.WriteLine("text " + go.name + ": \"" + Escape(uiText.text) + "\" " + ColorName(uiText.color));
                }
                Image image = go.GetComponent<Image>();
                if (image != null && image.enabled)
                {
                    output.WriteLine("image " + go.name + ": on");
                }
                Renderer renderer = go.GetComponent<Renderer>();
                if (renderer != null)
                {
                    StringBuilder line = new StringBuilder("renderer " + go.name + ": " + (renderer.enabled ? "on " : "off ") + ColorName(renderer.material.color));
                    foreach (KeyValuePair<string, float> value in renderer.material.floats)
                    {
                        // Material floats print with up to three decimals, so 0.12345 prints as
                        // 0.123 and 2 as 2.
                        line.Append(" " + value.Key + "=" + value.Value.ToString("0.###", CultureInfo.InvariantCulture));
                    }
                    output.WriteLine(line);
                }
            }
            // The GUI lists from the last OnGUI, each joined with " | ".
            output.WriteLine("gui labels: " + string.Join(" | ", GUI.Labels));
            output.WriteLine("gui buttons: " + string.Join(" | ", GUI.Buttons));
            output.WriteLine("gui fields: " + string.Join(" | ", GUI.Fields));
            // The game's state is printed after the screen.
            Status.Print(output);
        }

        private static string Escape(string text)
        {
            // Null becomes empty text and newlines become a literal \n, so each text stays on one
            // output line.
            return (text ?? string.Empty).Replace("\n", "\\n");
        }

        /// <summary>
        /// ColorName scans this table in order and takes the first equal entry, so both yellow
        /// entries print as "yellow".
        /// </summary>
        private static readonly KeyValuePair<string, Color>[] names = new KeyValuePair<string, Color>[]
        {
            new KeyValuePair<string, Color>("white", Color.white),
            new KeyValuePair<string, Color>("yellow", new Color(1, 1, 0)),
            new KeyValuePair<string, Color>("yellow", Color.yellow),
            new KeyValuePair<string, Color>("green", Color.green),
            new KeyValuePair<string, Color>("red", Color.red),
            new KeyValuePair<string, Color>("gray", Color.gray),
            new KeyValuePair<string, Color>("clear", new Color(0, 0, 0, 0))
        };

        public static string ColorName(Color color)
        {
            foreach (KeyValuePair<string, Color> name in names)
            {
                if (name.Value == color)
                {
                    return name.Key;
                }
            }
            // Colours not in the table print with Color.ToString.
            return color.ToString();
        }
    }
}
