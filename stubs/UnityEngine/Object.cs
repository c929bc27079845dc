// Stand-in for UnityEngine.Object (Unity's engine is not available here): names, Instantiate,
// Destroy at the end of the frame, DontDestroyOnLoad and Unity's null for destroyed objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = string.Empty;

        public string name
        {
            get
            {
                Component component = this as Component;
                return component != null && !ReferenceEquals(component.gameObject, null) ? component.gameObject.name : objectName;
            }
            set
            {
                Component component = this as Component;
                if (component != null && !ReferenceEquals(component.gameObject, null))
                {
                    component.gameObject.name = value;
                }
                else
                {
                    objectName = value;
                }
            }
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null && !(other is Object))
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // In this stub the type part is the short class name, as in "Player (Transform)",
            // while Unity prints the full name, as in "Player (UnityEngine.Transform)".
            return name + " (" + GetType().Name + ")";
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        private static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component component = original as Component;
            if (go == null && component != null)
            {
                go = component.gameObject;
            }
            // In this stub any other kind of Object, such as a Material or a ScriptableObject,
            // throws ArgumentException, while Unity clones it.
            if (go == null)
            {
                throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            }
            Dictionary<Object, Object> map;
            GameObject clone = Cloner.Clone(go, position, rotation, out map);
            return component != null ? map[component] : clone;
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                Transform root = go.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                root.gameObject.keep = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T)
                {
                    found.Add(go as T);
                }
                foreach (Component c in go.components)
                {
                    if (c is T && !c.destroyed)
                    {
                        found.Add(c as T);
                    }
                }
            }
            return found.ToArray();
        }
    }
}
