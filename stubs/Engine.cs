// Stand-in for the Unity engine: the part of the host that runs the scripts (scenes, frames,
// input, time, messages) and the static services that src/ calls. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host hands it the build's scenes and plays frames; the scripts never call it.
    /// </summary>
    public static class Engine
    {
        public static Action[] scenes;
        public static int scene;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();

        /// <summary>
        /// An object outside the scene, for Instantiate: never updated, found or unloaded.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Awake for each behaviour added to the scene since the last call.
        /// </summary>
        internal static void Wake()
        {
            while (fresh.Count > 0)
            {
                MonoBehaviour b = fresh[0];
                fresh.RemoveAt(0);
                if (b != null)
                {
                    b.Call("Awake");
                }
            }
        }

        internal static void Load(int index)
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.kept)
                {
                    Object.Destroy(g);
                }
            }
            scene = index;
            scenes[index]();
            Wake();
        }

        /// <summary>
        /// One frame with these keys held: Start for new behaviours, then FixedUpdate, then Update.
        /// </summary>
        public static void Frame(ICollection<KeyCode> keys)
        {
            Input.previous = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour b in Live())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in Live())
                {
                    if (b.started)
                    {
                        b.Call(message);
                    }
                }
            }
        }

        /// <summary>
        /// The active behaviours at the call, each skipped once it is destroyed or deactivated.
        /// </summary>
        private static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (b != null && b.gameObject.activeSelf)
                {
                    yield return b;
                }
            }
        }
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        UpArrow,
        Space,
        R
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> previous = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color color;
    }
}
