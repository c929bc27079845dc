// Small builders the host's scenes and prefabs share: objects with their components and values,
// the way a Unity scene file would hold them.
using UnityEngine;

namespace GameHost
{
    public static class Build
    {
        /// <summary>
        /// Creates a named object, optionally parented. The position is applied as localPosition
        /// after parenting, so it is relative to the parent when one is given and in world space
        /// otherwise.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3), string tag = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // Passing false keeps the new object's local transform as it is instead of
                // adjusting it to hold a world pose; localPosition is set right after either way.
                go.transform.SetParent(parent.transform, false);
            }
            go.transform.localPosition = position;
            // A null tag leaves the object with its default tag.
            if (tag != null)
            {
                go.tag = tag;
            }
            return go;
        }

        public static TextMesh Label(string name, string text, GameObject parent = null, Vector3 position = default(Vector3))
        {
            TextMesh mesh = Obj(name, parent, position).AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }

        public static Renderer Shape(string name, GameObject parent = null, Vector3 position = default(Vector3))
        {
            return Obj(name, parent, position).AddComponent<Renderer>();
        }

        public static Camera MainCamera(GameObject parent = null, Vector3 position = default(Vector3))
        {
            // The "MainCamera" tag is what Unity's Camera.main looks up, so scripts that reach the
            // camera that way find this one.
            return Obj("Main Camera", parent, position, "MainCamera").AddComponent<Camera>();
        }

        public static SphereCollider Trigger(GameObject go, float radius, Vector3 center = default(Vector3))
        {
            SphereCollider trigger = go.AddComponent<SphereCollider>();
            // As a trigger the sphere reports overlaps to scripts instead of physically blocking
            // other colliders.
            trigger.isTrigger = true;
            trigger.radius = radius;
            trigger.center = center;
            return trigger;
        }

        /// <summary>Registers the object as a prefab for Resources.Load; it leaves the scene.</summary>
        public static GameObject Prefab(string name, GameObject go)
        {
            Resources.Register(name, go);
            // Returns the same object so a caller can keep configuring it.
            return go;
        }
    }
}
