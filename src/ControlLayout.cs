using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// A set of named commands, each bound to one or more keys. The active layout is the static
/// <c>layout</c>; it may come from Instantiate of a prefab or from <c>new</c> (Options.LoadOptions),
/// so the name lookup is built lazily.
/// </summary>
public class ControlLayout : MonoBehaviour
{
    /// <summary>
    /// Stored in the options and layout files, so it holds only strings and KeyCodes; renaming or
    /// retyping a field stops existing files from loading.
    /// </summary>
    [System.Serializable]
    public class Command
    {
        public string name;
        public KeyCode[] keys;
    }

    /// <summary>
    /// Library.control's values for a mouse layout and a gamepad or keyboard one.
    /// </summary>
    public static class ControllerType
    {
        public const int MOUSE = Library.MOUSE;
        public const int KEYBOARD = Library.GAMEPAD;
    }

    public static ControlLayout layout;

    public Command[] commands;
    public bool mouse;
    public string name;

    private Dictionary<string, Command> dict;

    /// <summary>
    /// True while any key bound to the command in the active layout is held. ReferenceEquals is
    /// used so a layout made with <c>new</c> or left over from a destroyed object still answers.
    /// </summary>
    public static bool Pressed(string command)
    {
        if (ReferenceEquals(layout, null))
        {
            return false;
        }
        Command c = layout.Find(command);
        if (c == null || c.keys == null)
        {
            return false;
        }
        for (int i = 0; i < c.keys.Length; i++)
        {
            if (Input.GetKey(c.keys[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The name of the key in the given slot, e.g. "Mouse0"; an empty string when unbound.
    /// </summary>
    public string Get(string command, int slot)
    {
        Command c = Find(command);
        if (c == null || c.keys == null || slot < 0 || slot >= c.keys.Length || c.keys[slot] == KeyCode.None)
        {
            return string.Empty;
        }
        return c.keys[slot].ToString();
    }

    /// <summary>
    /// Binds the key to the slot of one of the layout's commands.
    /// </summary>
    public void Set(string command, int slot, KeyCode key)
    {
        Find(command).keys[slot] = key;
    }

    /// <summary>
    /// Rebuilds the name lookup from <c>commands</c>; call it after replacing them. A later command
    /// with the same name wins.
    /// </summary>
    public void UpdateDict()
    {
        dict = new Dictionary<string, Command>();
        if (commands == null)
        {
            return;
        }
        for (int i = 0; i < commands.Length; i++)
        {
            if (commands[i] != null && commands[i].name != null)
            {
                dict[commands[i].name] = commands[i];
            }
        }
    }

    public void SetDefault()
    {
        layout = this;
    }

    /// <summary>
    /// Saves only the commands; LoadLayout gives back a layout with them and the name.
    /// </summary>
    public void SaveLayout(string name)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any earlier layout saved under the same name.
        FileStream file = File.Create(LayoutPath(name));
        bf.Serialize(file, commands);
        file.Close();

        Debug.Log("Layout saved to: " + LayoutPath(name));
    }

    /// <summary>
    /// Null when no layout of that name was saved; a corrupt or rejected file throws from
    /// Deserialize instead.
    /// </summary>
    public static ControlLayout LoadLayout(string name)
    {
        if (File.Exists(LayoutPath(name)))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Without the binder the file could name any loadable type to be constructed.
            bf.Binder = new Options.OptionsBinder();
            Command[] saved;
            using (FileStream file = File.Open(LayoutPath(name), FileMode.Open))
            {
                saved = (Command[])bf.Deserialize(file);
            }

            ControlLayout loaded = new ControlLayout();
            loaded.commands = saved;
            loaded.name = name;
            loaded.UpdateDict();
            return loaded;
        }
        return null;
    }

    // The suffix keeps a layout's file apart from Options.vbo and Progress.vbo.
    private static string LayoutPath(string name)
    {
        return Application.persistentDataPath + "/" + name + "Layout.vbo";
    }

    private Command Find(string command)
    {
        if (dict == null)
        {
            UpdateDict();
        }
        Command c;
        if (command != null && dict.TryGetValue(command, out c))
        {
            return c;
        }
        return null;
    }
}
