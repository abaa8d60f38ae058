// Stand-in for the Unity engine's MonoBehaviour, coroutines and the host's frame loop (Engine, not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            if (c.Next()) Engine.coroutines.Add(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        float until;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Next()
        {
            if (!routine.MoveNext()) return false;
            frame = Engine.frame;
            until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }

        /// <summary>False once the coroutine is over or its owner is gone or inactive.</summary>
        internal bool Step()
        {
            if (!owner || !owner.gameObject.activeInHierarchy) return false;
            if (Engine.frame == frame || Time.time + 0.0001f < until) return true;
            return Next();
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>The host's side of the engine: the frame loop, key presses and a fresh start.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Advances engine time by the given seconds, in frames of at most FrameTime (one frame at least).</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 0.001f));
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.deltaTime = seconds / frames;
                Time.time += Time.deltaTime;
                var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
                foreach (var b in live.Where(b => b.enabled && !b.started && b.awoken && b.gameObject.activeInHierarchy).ToList())
                {
                    b.started = true;
                    Send(b, "Start");
                }
                foreach (var b in live.Where(b => b && b.enabled && b.started && b.gameObject.activeInHierarchy).ToList()) Send(b, "Update");
                foreach (var c in coroutines.ToList())
                {
                    if (!c.Step()) coroutines.Remove(c);
                }
                Input.down.Clear();
            }
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>Destroys every object and clears time, saved prefs and the loaded scene.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToList()) o.DestroyTree();
            coroutines.Clear();
            Time.time = 0;
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.LoadScene(string.Empty);
        }

        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToList())
            {
                if (c.awoken || !c) continue;
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>Calls the named message of the component, private ones included, as Unity does.</summary>
        internal static void Send(Component c, string message)
        {
            if (!messages.TryGetValue((c.GetType(), message), out MethodInfo method))
            {
                for (Type t = c.GetType(); method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(c.GetType(), message)] = method;
            }
            if (method != null) ((Action)Delegate.CreateDelegate(typeof(Action), c, method))();
        }
    }
}
