/*
 * Saves the player's control layout, look sensitivity, Y inversion, locale and volumes from the
 * static ControlLayout and Library state into one binary file under
 * Application.persistentDataPath, and loads them back. SaveOptions copies the current values into
 * a new Options instance and serializes it with BinaryFormatter. LoadOptions deserializes through
 * OptionsBinder, rebuilds a ControlLayout and writes each value back into Library. LoadOptions
 * returns false and changes nothing when the file is absent.
 */
using UnityEngine;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

[System.Serializable]
public class Options
{
    public string controlLayoutName;
    public ControlLayout.Command[] commands;
    public bool isControlMouse;
    public float sensitivity;
    public float musicVol;
    public float sfxVol;
	public int invertedY;
    public Library.Locale locale;

    public static void SaveOptions() {
        Options options = new Options();
        // ControlLayout.layout must already be set here; its name, commands and mouse flag are
        // what LoadOptions later uses to rebuild a layout.
        options.controlLayoutName = ControlLayout.layout.name;
        options.commands = ControlLayout.layout.commands;
        options.isControlMouse = ControlLayout.layout.mouse;
        options.sensitivity = Library.sentitivity;
		options.invertedY = Library.invertY;
        options.locale = Library.locale;
        options.sfxVol = Library.sfxVolume;
        options.musicVol = Library.musicVolume;
        
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any earlier options file, so each save replaces the whole file.
        FileStream file = File.Create(Application.persistentDataPath + "/Options.vbo");
        bf.Serialize(file, options);
        file.Close();
        
        Debug.Log("Options saved to: " + Application.persistentDataPath + "/Options.vbo");
        
    }
    public static bool LoadOptions() {
        if (File.Exists(Application.persistentDataPath + "/Options.vbo")) {
            BinaryFormatter bf = new BinaryFormatter();
            // Any type the binder rejects makes Deserialize throw a SerializationException, which
            // LoadOptions lets propagate to its caller.
            bf.Binder = new OptionsBinder();
            Options options;
            using (FileStream file = File.Open(Application.persistentDataPath + "/Options.vbo", FileMode.Open)) {
                options = (Options)bf.Deserialize(file);
            }

            ControlLayout layout = new ControlLayout();
            layout.commands = options.commands;
            layout.name = options.controlLayoutName;
            layout.mouse = options.isControlMouse;
            // The layout's fields are filled before UpdateDict and SetDefault run, so both work
            // from the loaded values.
            layout.UpdateDict();
            layout.SetDefault();
            // The saved mouse flag picks the controller type: true gives MOUSE, false gives
            // KEYBOARD.
            if (options.isControlMouse) Library.control = ControlLayout.ControllerType.MOUSE;
            else Library.control = ControlLayout.ControllerType.KEYBOARD;
            Library.invertY = options.invertedY;
            Library.sentitivity = options.sensitivity;
            Library.locale = options.locale;
            Library.musicVolume = options.musicVol;
            Library.sfxVolume = options.sfxVol;

            return true;
        }
        return false;
    }

    // Only lets the options file resolve to the game's own types and plain values.
    internal sealed class OptionsBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName) {
            // If the name cannot be resolved, Type.GetType returns null and the type is rejected
            // just below.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type)) {
                throw new SerializationException("Unexpected type in options file: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(System.Type type) {
            while (type.IsArray) type = type.GetElementType();
            // Arrays are judged by their innermost element type, so int[][] passes because int
            // does.
            if (type.Assembly == typeof(Options).Assembly) return true;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
            // Beyond primitives, enums and strings, only structs from the assembly that defines
            // Vector3 are allowed.
            return type.IsValueType && type.Assembly == typeof(Vector3).Assembly;
        }
    }
}
