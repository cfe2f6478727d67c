// Stand-in for Unity's scripting API (assembly UnityEngine), not the engine: only the members that the
// scripts in src/ call, so that they run without Unity. Objects, components and the calls Unity makes
// to scripts are kept; there is no physics, rendering, sound output or animation playback. Positions
// have no rotation or scale, and both box colliders are a box in x and y. Host.cs does Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Host.destroying.Add(obj);
        }

        /// <summary>False for null or destroyed, as the scripts' <c>if (indicator)</c> expects.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !Host.loading) Host.Wake(behaviour, true);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.Activate(this, value);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>()) Host.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(obj => obj.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(obj => obj.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour behaviour && gameObject.activeInHierarchy && !Host.loading)
                    Host.Call(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Calls the method by name, private ones too, once the time has passed.</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        /// <summary>Runs the routine up to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        /// <summary>Keeps the world position, as Unity's parent setter does.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 world = position;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Input
    {
        internal static bool pressed;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    /// <summary>
    /// Orthographic, on a screen of 1280 x 720 pixels: 100 pixels a world unit, the screen's centre on
    /// the camera's x and y, and a screen point's z its distance in front of the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 point) =>
            transform.position + new Vector3((point.x - 640) / 100, (point.y - 360) / 100, point.z);
    }

    public class SpriteRenderer : Behaviour { }
    public class Animator : Behaviour { }

    /// <summary>No sound output: a source plays from PlayDelayed until Stop.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>The box of both colliders: size in x and y around the object's position plus offset.</summary>
    public class Collider : Behaviour
    {
        public Vector2 offset, size = new Vector2(1, 1);

        public bool OverlapPoint(Vector2 point)
        {
            Vector3 centre = transform.position + offset;
            return isActiveAndEnabled && Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public class BoxCollider : Collider { }
    public class BoxCollider2D : Collider { }
    public class Collision2D { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The current scene's objects go at the end of the frame; the host builds the next.</summary>
        public static void LoadScene(string sceneName) => Host.SceneToLoad = sceneName;
    }
}
