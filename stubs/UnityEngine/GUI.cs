// Stand-in for Unity's immediate-mode GUI (Unity's engine is not available here): each OnGUI pass
// records its labels, buttons and text fields for the host's screen; the host answers a button
// press or a field's text for the next pass.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static List<string> labels = new List<string>();
        private static List<string> buttons = new List<string>();
        private static List<string> fields = new List<string>();
        private static readonly HashSet<string> pressed = new HashSet<string>();
        private static readonly Dictionary<int, string> typed = new Dictionary<int, string>();

        public static IList<string> Labels { get; private set; } = new List<string>();
        public static IList<string> Buttons { get; private set; } = new List<string>();
        public static IList<string> Fields { get; private set; } = new List<string>();

        /// <summary>Stand-in only: the next pass's button with this label reports a press.</summary>
        public static void Press(string label)
        {
            pressed.Add(label);
        }

        /// <summary>Stand-in only: the next pass's index-th text field returns text.</summary>
        public static void Type(int index, string text)
        {
            typed[index] = text;
        }

        internal static void BeginFrame()
        {
            labels = new List<string>();
            buttons = new List<string>();
            fields = new List<string>();
        }

        internal static void EndFrame()
        {
            if (labels.Count + buttons.Count + fields.Count > 0 || pressed.Count + typed.Count == 0)
            {
                Labels = labels;
                Buttons = buttons;
                Fields = fields;
                pressed.Clear();
                typed.Clear();
            }
        }

        internal static void Reset()
        {
            BeginFrame();
            EndFrame();
        }

        public static void Label(Rect position, string text)
        {
            labels.Add(text);
        }

        public static bool Button(Rect position, string text)
        {
            buttons.Add(text);
            return pressed.Remove(text);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            string value;
            if (typed.TryGetValue(fields.Count, out value))
            {
                text = value.Length > maxLength ? value.Substring(0, maxLength) : value;
            }
            fields.Add(text);
            return text;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            GUI.Label(new Rect(), text);
        }
    }
}
