// Stand-in for the Unity engine (namespace UnityEngine): only the types and members that the
// game's scripts call, plus the few that the host in example/ needs to play the engine's part.
// It keeps the live objects and their components; there is no physics simulation, drawing or
// sound. The host calls the scripts' messages, reports contacts and sets Time.deltaTime.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone();
        }

        /// <summary>
        /// Removes an object from the live ones, or a component from its object, at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                GameObject.live.Remove(gameObject);
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject gameObject)
                gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.live.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The live objects of the loaded scenes, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        /// <summary>
        /// Set by DontDestroyOnLoad: the host keeps the object when it loads another scene.
        /// </summary>
        public bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// The first component that is a T, so asking for a base class finds a subclass.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component component in components)
            {
                Component copied = component.Copy();
                copied.gameObject = copy;
                copy.components.Add(copied);
            }
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return null;
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
        private Vector3 angles;

        /// <summary>
        /// Each angle is kept from 0 to 360, as the engine reports it.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            set { eulerAngles = value.eulerAngles; }
        }

        private static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => Mathf.Sqrt(x * x + y * y);

        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator /(Vector3 v, float d) => new Vector3(v.x / d, v.y / d, v.z / d);
        /// <summary>
        /// Equal within a hundred-thousandth of a unit, as the engine compares vectors.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        /// <summary>
        /// Moves current at most maxDistanceDelta toward target, and gives the target itself once
        /// it is within that step.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            return current + toTarget / distance * maxDistanceDelta;
        }
    }

    /// <summary>
    /// Holds a rotation as its Euler angles; the scripts only assign identity.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The length of the current step in seconds, set by the host.
        /// </summary>
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// The saved values, for the host to print.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, int>> all => ints.OrderBy(pair => pair.Key);

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { A, E, Q, V, Space, LeftArrow, RightArrow }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        /// <summary>
        /// The host's keyboard: a key goes down or up.
        /// </summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
                pressed.Add(key);
            else if (!down)
                held.Remove(key);
        }

        /// <summary>
        /// Called by the host after each step: GetKeyDown holds only in the step the key went down.
        /// </summary>
        public static void EndStep()
        {
            pressed.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host: a phone, or a desktop with a keyboard.
        /// </summary>
        public static bool isMobilePlatform;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }
}
