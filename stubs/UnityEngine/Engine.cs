// Stand-in for the Unity player's engine loop (Unity's engine is not available here): the scene's
// objects, scene loading, Awake/Start/Update/coroutines/triggers/OnGUI each frame, messages found
// by name, and destruction at the end of the frame. The host drives it one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<string> sceneOrder = new List<string>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static HashSet<long> touching = new HashSet<long>();
        private static string pendingScene;
        private static bool building;
        private static int lastId;

        /// <summary>Exceptions thrown by scripts; like Unity, the frame logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return objects.ToArray(); }
        }

        internal static int NextId()
        {
            return ++lastId;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        /// <summary>Adds a scene the game can load by name; build makes its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name))
            {
                sceneOrder.Add(name);
            }
            scenes[name] = build;
        }

        /// <summary>Makes go and its children an asset: outside the scene, only for Instantiate.</summary>
        internal static void MakeAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform)
            {
                MakeAsset(child.gameObject);
            }
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>Drops every object, kept or not, and the pending scene: a fresh player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            touching.Clear();
            pendingScene = null;
            Exceptions.Clear();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Application.Reset();
        }

        /// <summary>Loads a scene at once: everything not kept goes, then the scene is built and woken.</summary>
        public static bool LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parent, null) && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            touching.Clear();
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            Application.loadedLevelName = name;
            Application.loadedLevel = sceneOrder.IndexOf(name);
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    AwakeTree(go);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Send(script, "OnLevelWasLoaded", Application.loadedLevel);
            }
            return true;
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || go.asset)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                AwakeComponent(component);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    AwakeTree(child.gameObject);
                }
            }
        }

        internal static void AwakeComponent(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (building || script == null || script.awoken || script.gameObject.asset)
            {
                return;
            }
            script.awoken = true;
            Send(script, "Awake");
        }

        private static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    if (script != null)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        private static bool Runs(MonoBehaviour script)
        {
            return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
        }

        /// <summary>One frame of the player loop, FrameTime long.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && !script.started)
                {
                    AwakeComponent(script);
                    script.started = true;
                    Send(script, "Start");
                }
            }
            // Triggers are checked once per frame, between the Start and Update calls, rather than
            // on Unity's fixed physics step, which may run zero or several times in a frame.
            Physics.Step();
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && script.started)
                {
                    Send(script, "Update");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.destroyed || !script.gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (Coroutine coroutine in script.coroutines.ToArray())
                {
                    if (coroutine.steppedAt < Time.frameCount && Time.time >= coroutine.resumeAt - 0.0001f)
                    {
                        Call(() => coroutine.Step());
                    }
                }
                script.coroutines.RemoveAll(c => c.done);
            }
            GUI.BeginFrame();
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && script.started)
                {
                    Send(script, "OnGUI");
                }
            }
            GUI.EndFrame();
            EndFrame();
        }

        internal static void QueueDestroy(Object obj)
        {
            destroyQueue.Add(obj);
        }

        private static void EndFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] queue = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in queue)
                {
                    GameObject go = obj as GameObject;
                    Component component = obj as Component;
                    if (go != null)
                    {
                        DestroyNow(go);
                    }
                    else if (component != null && !(component is Transform))
                    {
                        // A removed component gets no OnDestroy here, while Unity sends it to a
                        // destroyed script.
                        component.destroyed = true;
                        if (!ReferenceEquals(component.gameObject, null))
                        {
                            component.gameObject.components.Remove(component);
                        }
                    }
                }
            }
            objects.RemoveAll(go => go.destroyed);
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            // Only scripts on go itself hear OnDestroy, and its children are merely marked
            // destroyed, while Unity sends OnDestroy to scripts across the whole destroyed
            // hierarchy.
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
            {
                Send(script, "OnDestroy");
            }
            Transform parent = go.transform.parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Calls the named message on the most derived type of script that declares it, public or
        /// private; false when no type declares it. Exceptions are logged, as Unity does.
        /// </summary>
        public static bool Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = FindMethod(script.GetType(), message);
            if (method == null)
            {
                return false;
            }
            object[] parameters = method.GetParameters().Length == 0 ? null : args;
            Call(() => method.Invoke(script, parameters));
            return true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo method;
            if (methods.TryGetValue(key, out method))
            {
                return method;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    break;
                }
            }
            methods[key] = method;
            return method;
        }

        private static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Exceptions.Add(inner);
                Debug.LogException(inner);
            }
        }

        internal static CollisionFlags ResolveMove(CharacterController mover, Vector3 motion)
        {
            return Physics.ResolveMove(mover, motion);
        }

        /// <summary>The trigger pass and the character controller's solid contacts.</summary>
        private static class Physics
        {
            private static List<Collider> Colliders()
            {
                List<Collider> colliders = new List<Collider>();
                foreach (GameObject go in objects)
                {
                    if (go.destroyed || !go.activeInHierarchy)
                    {
                        continue;
                    }
                    foreach (Component component in go.components)
                    {
                        Collider collider = component as Collider;
                        if (collider != null && collider.enabled && !collider.destroyed)
                        {
                            colliders.Add(collider);
                        }
                    }
                }
                return colliders;
            }

            private static bool Overlap(Collider a, Collider b)
            {
                float reach = a.WorldRadius + b.WorldRadius;
                return (a.WorldCenter - b.WorldCenter).sqrMagnitude < reach * reach;
            }

            private static long Key(Collider a, Collider b)
            {
                return a.uid < b.uid ? ((long)a.uid << 32) | (uint)b.uid : ((long)b.uid << 32) | (uint)a.uid;
            }

            internal static void Step()
            {
                List<Collider> colliders = Colliders();
                Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();
                for (int i = 0; i < colliders.Count; i++)
                {
                    for (int j = i + 1; j < colliders.Count; j++)
                    {
                        Collider a = colliders[i];
                        Collider b = colliders[j];
                        // Any overlapping pair with a trigger fires here with no Rigidbody needed,
                        // unlike Unity, which sends trigger messages only when one side has a
                        // Rigidbody or a CharacterController.
                        if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
                        {
                            pairs[Key(a, b)] = new Collider[] { a, b };
                        }
                    }
                }
                HashSet<long> now = new HashSet<long>(pairs.Keys);
                foreach (KeyValuePair<long, Collider[]> pair in pairs)
                {
                    string message = touching.Contains(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                    Tell(pair.Value[0], message, pair.Value[1]);
                    Tell(pair.Value[1], message, pair.Value[0]);
                }
                foreach (long key in touching)
                {
                    if (!now.Contains(key))
                    {
                        Collider a = colliders.Find(c => c.uid == (int)(key >> 32));
                        Collider b = colliders.Find(c => c.uid == (int)(key & 0xffffffff));
                        if (a != null && b != null)
                        {
                            Tell(a, "OnTriggerExit", b);
                            Tell(b, "OnTriggerExit", a);
                        }
                    }
                }
                touching = now;
            }

            private static void Tell(Collider receiver, string message, Collider other)
            {
                if (receiver.destroyed || other.destroyed)
                {
                    return;
                }
                foreach (MonoBehaviour script in receiver.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (!script.destroyed)
                    {
                        Send(script, message, other);
                    }
                }
            }

            internal static CollisionFlags ResolveMove(CharacterController mover, Vector3 motion)
            {
                if (mover.destroyed || ReferenceEquals(mover.gameObject, null) || mover.gameObject.asset)
                {
                    return CollisionFlags.None;
                }
                CollisionFlags flags = CollisionFlags.None;
                Transform root = mover.transform.root;
                foreach (Collider other in Colliders())
                {
                    if (other == mover || other.isTrigger || other.transform.root == root || !Overlap(mover, other))
                    {
                        continue;
                    }
                    Vector3 away = mover.WorldCenter - other.WorldCenter;
                    Vector3 normal = away.sqrMagnitude > 0f ? away.normalized : -motion.normalized;
                    float depth = mover.WorldRadius + other.WorldRadius - away.magnitude;
                    mover.transform.position += normal * depth;
                    // Every contact reports Sides, even one underneath, where Unity would report
                    // Below for ground and Above for a ceiling.
                    flags = CollisionFlags.Sides;
                    ControllerColliderHit hit = new ControllerColliderHit();
                    hit.collider = other;
                    hit.normal = normal;
                    foreach (MonoBehaviour script in mover.gameObject.GetComponents<MonoBehaviour>())
                    {
                        Send(script, "OnControllerColliderHit", hit);
                    }
                }
                return flags;
            }
        }
    }
}
