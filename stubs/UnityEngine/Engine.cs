// A plain stand-in for the Unity engine: the frame loop, scene loading, time, input, saved
// preferences and what the game shows or plays, written out one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: the build list of scenes, the live objects and the frame.
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<(string name, Action build)> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static bool quit;
        internal static int scene, pending = -1, frame;
        static readonly List<Routine> routines = new();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float wait;
            public int frame;
        }

        // Starts the game afresh at a scene: every object and coroutine of an earlier run is gone.
        public static void Boot(int index)
        {
            foreach (var go in objects.ToArray())
                Object.Destroy(go);
            routines.Clear();
            Input.Clear();
            Time.timeScale = 1;
            quit = false;
            Load(index);
        }

        public static void Frame()
        {
            frame++;
            // deltaTime is always 0.02 times timeScale, a fixed frame length, whereas Unity
            // measures the real time of each frame.
            Time.deltaTime = step * Time.timeScale;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.started))
                Call(behaviour, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.owner == null || !r.owner.gameObject.activeSelf)
                    routines.Remove(r);
                else if (r.frame != frame && (r.wait -= Time.deltaTime) <= 0.0001f)
                    Step(r);
            }
            // Bodies move after Update and coroutines, by velocity alone, with no gravity or
            // collisions, whereas Unity steps physics before Update.
            foreach (var go in objects.ToArray())
            {
                var body = go.GetComponent<Rigidbody2D>();
                if (body != null && go.activeSelf)
                    go.transform.position = go.transform.position + (Vector3)body.velocity * Time.deltaTime;
            }
            if (pending >= 0)
                Load(pending);
            Input.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in objects.ToArray())
                foreach (var behaviour in go.GetComponents<MonoBehaviour>())
                    if (behaviour != null && behaviour.enabled && go.activeSelf)
                        yield return behaviour;
        }

        // Every object not kept goes, the builder makes the scene, then its behaviours wake.
        static void Load(int index)
        {
            pending = -1;
            foreach (var go in objects.Where(o => !o.keep).ToArray())
                Object.Destroy(go);
            scene = index;
            Console.WriteLine("Loaded scene " + scenes[index].name + " (" + index + ")");
            scenes[index].build();
            Wake();
        }

        internal static void Wake()
        {
            foreach (var go in objects.ToArray())
            {
                foreach (var behaviour in go.GetComponents<MonoBehaviour>())
                {
                    if (behaviour != null && !behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
                }
            }
        }

        internal static bool Call(MonoBehaviour behaviour, string method, object value = null)
        {
            var m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return false;
            try
            {
                m.Invoke(behaviour, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (r.routine.MoveNext())
                {
                    r.wait = (r.routine.Current as WaitForSeconds)?.seconds ?? 0;
                    r.frame = frame;
                    if (!routines.Contains(r))
                        routines.Add(r);
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
            routines.Remove(r);
        }

        static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseDown, mouseUp;
        static readonly HashSet<KeyCode> keysDown = new();

        /// <summary>
        /// Only the left button, 0, is tracked; every other button reads false, whereas Unity
        /// reports each.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // The host's side: a press or release of the left button, a key press, for the next frame.
        public static void SetMouseButton(bool down)
        {
            mouseDown |= down;
            mouseUp |= !down;
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void Clear()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.scene;

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Console.WriteLine("Scene '" + name + "' is not in the build list");
            else
                LoadLevel(index);
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL; Unity opens it.
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>
    /// Values live in memory for the run only, whereas Unity keeps them on disk between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.scenes[Engine.scene].name };
    }
}
