// Stand-ins for Unity's UI and event system components (Unity's engine is not available here):
// the values the scripts set, kept for the host's screen.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        private float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public GameObject firstSelectedGameObject;

        /// <summary>Nothing here reads the selection, so it is not kept.</summary>
        public void SetSelectedGameObject(GameObject selected)
        {
        }
    }
}
