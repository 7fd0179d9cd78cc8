// Stand-in for the Unity engine, which no registry serves: the frame loop's rules (scene loading,
// Awake, Start and Update, coroutines and Invoke in scaled time, keys), time, input and the
// engine's small static classes. Engine is the stand-in's own part, which the player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Real seconds that each frame lasts.
        /// </summary>
        public const float step = 1f / 64f;

        internal class Timer
        {
            internal Component owner;
            internal float due;
            internal int frame;
            internal Action action;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        static int frameCount;

        /// <summary>
        /// A pending scene load takes effect first; then each script gets Start before its first
        /// Update, and the coroutines, Invokes and clip events that are due run.
        /// </summary>
        public static void Frame()
        {
            if (SceneManager.next != null)
            {
                Load(SceneManager.next.Value);
            }
            frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> behaviours = Active().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.destroyed)
                {
                    Send(behaviour, "Update", null);
                }
            }
            foreach (Timer timer in timers.Where(timer => frameCount > timer.frame && Time.time >= timer.due).ToList())
            {
                if (timers.Remove(timer))
                {
                    timer.action();
                }
            }
            Input.down.Clear();
        }

        /// <summary>
        /// The key counts as down during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
        }

        /// <summary>
        /// Takes an object out of the scene: nothing finds or updates it, and Instantiate copies it.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            foreach (GameObject part in prefab.Tree())
            {
                objects.Remove(part);
            }
        }

        static void Load(Scene scene)
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
            SceneManager.next = null;
            SceneManager.active = scene;
            scene.create();
            foreach (GameObject go in objects.ToList())
            {
                go.SendMessage("Awake");
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(go => go.activeInHierarchy);
        }

        internal static object Send(Component target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method?.GetParameters().Length > 0 ? new[] { value } : null;
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>
        /// Runs the action in a later frame, once the scaled time has run on by delay seconds.
        /// </summary>
        internal static Timer Schedule(Component owner, float delay, Action action)
        {
            Timer timer = new Timer { owner = owner, due = Time.time + delay, frame = frameCount, action = action };
            timers.Add(timer);
            return timer;
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float delay = (routine.Current as WaitForSeconds)?.seconds ?? 0f;
                Schedule(owner, delay, () => Step(owner, routine));
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// The maximum is included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + random.Next(0x1000001) / (float)0x1000000 * (max - min);
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return MathF.Round(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
