// Stand-ins for Unity's built-in components (Unity's engine is not available here): renderers
// and materials keep their state for the host's screen, colliders feed Engine's trigger pass,
// CharacterController moves and reports what it runs into, Camera projects to the viewport.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material()
        {
            colors["_Color"] = Color.white;
        }

        public Material(Material source)
        {
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string propertyName)
        {
            Color value;
            return colors.TryGetValue(propertyName, out value) ? value : new Color(0, 0, 0, 0);
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal Material ownMaterial = new Material();

        /// <summary>
        /// Each renderer has its own material from construction, and the getter returns it as is;
        /// Unity's getter instead copies the shared material on first access.
        /// </summary>
        public Material material
        {
            get { return ownMaterial; }
            set { ownMaterial = value; }
        }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];

        public void SetPosition(int index, Vector3 position)
        {
            // An index past the end grows the array here, while Unity logs an out-of-bounds error
            // unless the position count was set first.
            if (index >= positions.Length)
            {
                System.Array.Resize(ref positions, index + 1);
            }
            positions[index] = position;
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startSpeed = 5f;
        public float startLifetime = 5f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true until Stop, while in Unity it turns false once the clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 16f / 9f;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects)
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled)
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>Viewport x and y run 0..1 across the view; z is the distance in front.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
            if (halfHeight == 0f)
            {
                return new Vector3(0.5f, 0.5f, 0f);
            }
            return new Vector3(0.5f + local.x / (2f * halfHeight * aspect), 0.5f + local.y / (2f * halfHeight), local.z);
        }
    }

    /// <summary>Both kinds the game uses, SphereCollider and CharacterController, are spheres.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public float radius = 0.5f;
        internal readonly int uid = Engine.NextId();

        internal Vector3 WorldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
    }

    public enum CollisionFlags
    {
        None = 0,
        Sides = 1
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 normal;
    }

    public class CharacterController : Collider
    {

        /// <summary>
        /// Moves by motion, then stops short of each solid collider it overlaps and reports it with
        /// OnControllerColliderHit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            // The motion is applied at once and overlaps are pushed apart afterwards, so unlike
            // Unity's swept move, a long enough step passes through a collider with no hit.
            transform.position += motion;
            if (!enabled)
            {
                return CollisionFlags.None;
            }
            return Engine.ResolveMove(this, motion);
        }
    }
}
