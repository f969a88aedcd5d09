// Stand-in for the Unity engine: the frame loop that runs the game's scripts, the keyboard and the
// log. The host (the example program, the tests) lays out the scene and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of one physics step.</summary>
        public const float fixedDeltaTime = 0.02f;

        /// <summary>Seconds of one frame: each frame runs as many physics steps as the time passed holds.</summary>
        public static float frameTime = fixedDeltaTime;
        private static float unstepped;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>The scene's objects that have no parent.</summary>
        public static IEnumerable<GameObject> roots => scene.Where(g => g.transform.parent == null);

        /// <summary>Takes the object and its children out of the scene: a prefab is never started, updated, moved or found.</summary>
        public static void MakePrefab(GameObject prefab) => TakeOut(prefab);

        /// <summary>Empties the scene and lets go of every key.</summary>
        public static void Clear()
        {
            scene.Clear();
            destroyed.Clear();
            frameTime = fixedDeltaTime;
            unstepped = 0;
            Input.Hold();
        }

        /// <summary>
        /// Runs one frame with these keys held: Start on the scripts not yet started, Update on the
        /// started ones, the physics steps that the frame's time holds (FixedUpdate on the started
        /// scripts, then the step), then the frame's Destroys. Only enabled scripts of objects active
        /// in the hierarchy run; an object made during the frame starts in the next one.
        /// </summary>
        public static void RunFrame(params KeyCode[] held)
        {
            Input.Hold(held);
            List<MonoBehaviour> scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Runs(s)))
                Call(script, "Update");
            for (unstepped += frameTime; unstepped >= fixedDeltaTime; unstepped -= fixedDeltaTime)
            {
                foreach (MonoBehaviour script in scripts.Where(s => s.started && Runs(s)))
                    Call(script, "FixedUpdate");
                foreach (Component component in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
                    component.Step(fixedDeltaTime);
            }
            foreach (GameObject gone in destroyed)
            {
                gone.transform.parent = null;
                TakeOut(gone);
            }
            destroyed.Clear();
        }

        private static void TakeOut(GameObject obj)
        {
            scene.Remove(obj);
            foreach (Transform child in obj.transform.children)
                TakeOut(child.gameObject);
        }

        private static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        private static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>A key goes down in the first frame that it is held.</summary>
        internal static void Hold(params KeyCode[] keys)
        {
            down = new HashSet<KeyCode>(keys.Except(held));
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool anyKeyDown => down.Count > 0;
    }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
        public static float fixedDeltaTime => Engine.fixedDeltaTime;
    }

    public enum KeyCode { A, S, D, F, G, H, J, K, L, Period, Comma, M, N, B, V, C, X, Z, Semicolon, Slash, Quote, Space }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
