// A plain stand-in for the Unity engine, not the engine itself: only the members that src/ and the
// start call. The scene is a list of objects; Engine.Frame runs one frame at a fixed step of 0.02 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum ForceMode2D { Force, Impulse }

    public enum KeyCode { A, D, Space }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        // The keys held down; the start sets them.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj, float t = 0)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).destroyAt = Time.time + t;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, while Unity adds "(Clone)". It also starts
            // active whatever the original's state, while Unity's clone takes the original's
            // active state. Each component is a shallow MemberwiseClone, so reference fields stay
            // shared with the original.
            var copy = new GameObject(original.name) { tag = original.tag };
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() =>
            Engine.Active().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal float destroyAt = float.MaxValue;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Only the flag changes, while Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1 / mass : Time.deltaTime / mass);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // The engine's part: the loaded objects and the frame loop that calls the scripts by name.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeSelf);

        public static void Frame()
        {
            Pass("FixedUpdate");
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity += Vector2.down * (9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
            }
            var colliders = Object.FindObjectsOfType<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            // Each overlapping pair of active boxes gets enter calls once, when the overlap
            // starts, even with no Rigidbody2D on either, which Unity requires. Boxes are never
            // pushed apart, and no stay or exit calls are made.
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Touch(a, b);
                    Touch(b, a);
                }
            touching = now;
            Pass("Update");
            objects.RemoveAll(o => o.destroyAt <= Time.time);
            Time.frameCount++;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        static void Touch(Collider2D self, Collider2D other)
        {
            foreach (var script in self.gameObject.components.OfType<MonoBehaviour>())
                if (self.isTrigger || other.isTrigger) Call(script, "OnTriggerEnter2D", other);
                else Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
        }

        static void Pass(string method)
        {
            foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                Call(script, method);
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: each scene's name and the code that builds it; the start fills it.
        public static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            if (!buildSettings.TryGetValue(sceneName, out var build))
                throw new ArgumentException($"Scene '{sceneName}' is not in the build settings");
            // The old objects go and the new ones are built at once, while Unity completes
            // LoadScene in the next frame.
            Engine.objects.Clear();
            build();
        }
    }
}
