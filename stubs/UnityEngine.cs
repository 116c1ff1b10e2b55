// Stand-in for the Unity engine, which is not here: only the members the scripts call, plus the few
// that the host (example and tests) needs to play the engine's part. No physics, rendering or real mouse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2 { public static Vector2 zero => default; }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => default;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion { public static Quaternion identity => default; }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

    // In screen pixels; the host moves the mouse by setting it.
    public static class Input { public static Vector3 mousePosition; }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static bool quitting;
        public static void Quit() => quitting = true;
    }

    public class Transform { public Vector3 position, localScale; }

    public class GameObject
    {
        // The objects of the loaded scene; a new one joins it, as in the engine.
        public static List<GameObject> live = new List<GameObject>();
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            foreach (var type in components) Add((Component)Activator.CreateInstance(type));
            live.Add(this);
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => live.Find(g => g.name == name);

        // Calls the named callback, private ones too, on each of the object's components, as the engine does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components)
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(c, value == null ? null : new[] { value });
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A live copy named like the original plus "(Clone)", with copies of its components and their fields.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
            return copy;
        }

        public static void Destroy(GameObject obj) => GameObject.live.Remove(obj);
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1, mass = 1;
        public Vector2 velocity, centerOfMass;

        public void WakeUp() { } // nothing sleeps without physics
    }

    public class Collision2D { public GameObject gameObject; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene index asked for and not yet built by the host, null when none is.
        public static int? pending;

        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.live.Clear();
            pending = sceneBuildIndex;
        }
    }
}
