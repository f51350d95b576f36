// Stand-in for the Unity engine, which is not here and is not rebuilt: only the members that the
// scripts in src/ and the example call, and a text frame loop (SceneManager.Run) in place of the
// engine's own: one line of keys a frame, and a line for every frame whose picture changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Return, Escape, F, R, Space, LeftArrow, RightArrow, UpArrow, DownArrow }

    public struct Vector2
    {
        public float x, y;

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class GameObject
    {
        // The objects of the loaded scene, in the order they were made.
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        public string name;
        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : MonoBehaviour => scripts.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T script = new T { gameObject = this };
            scripts.Add(script);
            return script;
        }

        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.activeSelf && o.tag == tag);
    }

    public class MonoBehaviour
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        // An active copy with the same name, tag, position and scripts (their field values copied).
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = original.transform.position;
            foreach (MonoBehaviour script in original.scripts)
            {
                MonoBehaviour clone = (MonoBehaviour)script.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.scripts.Add(clone);
            }
            return copy;
        }

        // Calls the script's own Start or Update; an exception is printed and the frame goes on.
        internal void Call(string method)
        {
            try
            {
                GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => timeScale / 60;
    }

    public static class Input
    {
        // The names of the keys pressed in this frame.
        internal static string[] keys = new string[0];

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString());

        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow)
            : Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow);

        static float Held(KeyCode key) => GetKeyDown(key) ? 1 : 0;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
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
        internal static bool quitting;

        public static void Quit()
        {
            quitting = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Action[] scenes;
        static int next;

        public static void LoadScene(int sceneBuildIndex)
        {
            next = sceneBuildIndex;
        }

        // The frame loop: builds scene 0, then runs one frame a line of keys until the keys end or
        // the game quits.
        public static void Run(TextReader keys, params Action[] builds)
        {
            scenes = builds;
            next = 0;
            Load();
            Time.timeScale = 1;
            Application.quitting = false;
            string line, drawn = null;
            for (int frame = 1; !Application.quitting && (line = keys.ReadLine()) != null; frame++)
            {
                Input.keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
                {
                    script.started = true;
                    script.Call("Start");
                }
                foreach (MonoBehaviour script in Scripts().Where(s => s.started))
                {
                    script.Call("Update");
                }
                if (next >= 0)
                {
                    Load();
                }
                string picture = string.Join(" ", GameObject.scene.Where(o => o.activeSelf).Select(o =>
                    string.Format(CultureInfo.InvariantCulture, "{0}({1:0.0},{2:0.0})", o.name, o.transform.position.x, o.transform.position.y)));
                if (picture != drawn)
                {
                    Console.WriteLine(frame + " " + (drawn = picture));
                }
            }
        }

        static void Load()
        {
            GameObject.scene.Clear();
            scenes[next]();
            next = -1;
        }

        // The scripts of the objects that are active now (made before this call).
        static IEnumerable<MonoBehaviour> Scripts() =>
            GameObject.scene.SelectMany(o => o.scripts).ToList().Where(s => s.gameObject.activeSelf);
    }
}
