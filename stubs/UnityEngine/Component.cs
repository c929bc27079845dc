// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity's engine is not available
// here): the script base classes, coroutines with WaitForSeconds, and the attributes scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Marks a method that PhotonView.RPC may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPCAttribute : Attribute
    {
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return ReferenceEquals(owner, null) ? null : owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal float resumeAt;
        internal int steppedAt;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>Runs the routine to its next yield; returns false once it has ended.</summary>
        internal bool Step()
        {
            steppedAt = Time.frameCount;
            if (!routine.MoveNext())
            {
                done = true;
                return false;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays the routine; any other yielded value, a Coroutine
            // included, resumes it on the next frame, whereas Unity waits until a yielded
            // Coroutine has finished.
            resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
            return true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            // The first step runs even on an inactive object, where Unity refuses to start the
            // coroutine.
            if (coroutine.Step())
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }
}
