// Stand-in for the Unity engine: the members the scripts call. It keeps the scene, its components,
// a frame loop and a clock for real; what a player would see or hear is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public override string ToString() => name;
        internal static void Say(Object o, string what) => Console.WriteLine(o.name + ": " + what);

        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            var g = new GameObject(original.name + "(Clone)");
            // Only this object's own components are copied, shallowly, without children. Unity's
            // Instantiate clones the whole hierarchy.
            foreach (var c in original.gameObject.GetComponents<Component>().Skip(1)) g.Add((Component)c.MemberwiseClone());
            g.transform.position = position;
            g.transform.rotation = rotation;
            Say(g, "Instantiate at " + position);
            return g.transform;
        }

        public static void Destroy(Object obj, float t) => Application.Step(Gone((GameObject)obj, t));

        static IEnumerator Gone(GameObject g, float t)
        {
            yield return new WaitForSeconds(t);
            Application.scene.Remove(g);
            Say(g, "Destroy");
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> parts = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Application.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Say(this, "SetActive " + value);
        }

        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => parts.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            parts.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Application.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName)
        {
            // A message that no component has a method for is skipped silently here. Unity by
            // default logs an error that the message had no receiver.
            foreach (var c in GetComponents<Component>()) c.Call(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Application.Step(routine);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Here any object holding a Camera counts, whichever comes first in the scene. In Unity,
        /// Camera.main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Application.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        // At the origin looking along +z, one world unit to a screen pixel.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        /// <summary>
        /// Both conversions return the point unchanged. Unity's project the point through the
        /// camera's position and lens.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Say(this, "Play " + animation);
        public void CrossFade(string animation, float fadeLength) => Say(this, "CrossFade " + animation);
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Say(this, "Play " + stateName);
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) => Say(this, "PlayOneShot " + clip);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public Vector3 size;

        // How far along the ray it meets the box's middle plane, or -1 where it passes by.
        internal float Hit(Ray r)
        {
            var p = transform.position;
            var t = (p.z - r.origin.z) / r.direction.z;
            return Math.Abs(r.origin.x + r.direction.x * t - p.x) <= size.x / 2
                && Math.Abs(r.origin.y + r.direction.y * t - p.y) <= size.y / 2 ? t : -1;
        }
    }

    public class AnimationClip : Object { }
    public class AudioClip : Object { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Quaternion { }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Touch
    {
        public Vector3 position;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit
            {
                collider = Application.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).Where(c => c != null)
                    .Select(c => (c, t: c.Hit(ray))).Where(h => h.t >= 0 && h.t <= maxDistance).OrderBy(h => h.t).FirstOrDefault().c
            };
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // Set by the host for each frame.
        public static Touch[] touches = { };
        public static Vector3 mousePosition;
        public static bool mouseButton;
        public static KeyCode? key;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public enum RuntimePlatform { WindowsPlayer, Android }

    public static class Application
    {
        public static string loadedLevelName;
        public static RuntimePlatform platform;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(double due, IEnumerator routine)> waits = new List<(double, IEnumerator)>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static double time;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void LoadLevel(string name)
        {
            // Loading here only empties the scene, the coroutines and the started set. Unity loads
            // the level's saved objects.
            scene.Clear();
            waits.Clear();
            started.Clear();
            loadedLevelName = name;
        }

        public static void Frame()
        {
            // Start, Update and OnGUI reach every component on an active object, whatever its
            // enabled flag. Unity skips disabled behaviours.
            var live = scene.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<Component>()).ToList();
            foreach (var c in live) if (started.Add(c)) c.Call("Start");
            foreach (var c in live) c.Call("Update");
            foreach (var c in live) c.Call("OnGUI");
            time += 0.1;
            foreach (var w in waits.Where(w => w.due <= time + 0.001).ToList())
            {
                waits.Remove(w);
                Step(w.routine);
            }
        }

        // Runs a coroutine to its next yield.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) waits.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only for this run. Unity's PlayerPrefs are saved between runs.
        /// </summary>
        static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key) => prefs.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 × 720. Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class GUI
    {
        // Measured from the top of the screen.
        public static bool Button(Rect r, string text)
        {
            var x = Input.mousePosition.x;
            var y = Screen.height - Input.mousePosition.y;
            return Input.mouseButton && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }
}
