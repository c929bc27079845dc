// Stand-in for Unity's Instantiate copy (Unity's engine is not available here): clones a whole
// hierarchy the way Unity serializes it, pointing references into the hierarchy at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, null, map);
            clone.name = original.name + "(Clone)";
            if (position.HasValue)
            {
                clone.transform.localPos = position.Value;
                clone.transform.localRot = rotation.Value;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            if (clone.activeInHierarchy)
            {
                Engine.AwakeTree(clone);
            }
            return clone;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(original.name);
            clone.tag = original.tag;
            clone.active = original.active;
            map[original] = clone;
            map[original.transform] = clone.transform;
            Transform t = clone.transform;
            t.localPos = original.transform.localPos;
            t.localRot = original.transform.localRot;
            t.localScl = original.transform.localScl;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (Component component in original.components)
            {
                if (component is Transform || component.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, t, map);
            }
            return clone;
        }

        private static bool IsEngineType(Type type)
        {
            return type.Assembly == typeof(Object).Assembly;
        }

        /// <summary>
        /// Engine components copy their state; scripts copy their public
        /// fields, while other private fields keep their initialisers.
        /// </summary>
        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour))
                {
                    continue;
                }
                foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsNotSerialized || field.IsInitOnly && !IsEngineType(t))
                    {
                        continue;
                    }
                    if (IsEngineType(t))
                    {
                        if (field.IsInitOnly || field.Name == "uid")
                        {
                            continue;
                        }
                        object value = field.GetValue(from);
                        field.SetValue(to, value is Material ? new Material((Material)value) : Convert(value, field.FieldType, map, 0));
                    }
                    else if (field.IsPublic && Serializable(field.FieldType))
                    {
                        field.SetValue(to, Convert(field.GetValue(from), field.FieldType, map, 0));
                    }
                }
            }
        }

        private static bool Serializable(Type type)
        {
            // Arrays and List<T> are unwrapped to any depth, so a list of lists or a jagged array
            // counts as serializable here, though Unity copies neither.
            if (type.IsArray)
            {
                return Serializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(type.GetGenericArguments()[0]);
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || type.IsValueType && IsEngineType(type) || type.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type);
        }

        private static object Convert(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (type.IsArray)
            {
                Array source = value as Array;
                Array copy = Array.CreateInstance(type.GetElementType(), source == null ? 0 : source.Length);
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Convert(source.GetValue(i), type.GetElementType(), map, depth), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                if (value != null)
                {
                    foreach (object item in (IList)value)
                    {
                        copy.Add(Convert(item, type.GetGenericArguments()[0], map, depth));
                    }
                }
                return copy;
            }
            Object reference = value as Object;
            if (!ReferenceEquals(reference, null))
            {
                Object mapped;
                return map.TryGetValue(reference, out mapped) ? mapped : reference;
            }
            // A null field of a serializable class stays null in the clone, while Unity gives such
            // a field a fresh instance.
            if (value == null || type.IsValueType || type == typeof(string) || depth > 7 || typeof(Object).IsAssignableFrom(type) || IsEngineType(type))
            {
                return value;
            }
            object nested = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, nested, value.GetType(), map);
            return nested;
        }
    }
}
