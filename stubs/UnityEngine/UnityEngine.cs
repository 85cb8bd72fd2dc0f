// A plain stand-in for the Unity engine: only what the scripts in src/ and the start in example/ call.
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

        public static Vector2 one => new Vector2(1, 1);

        public Vector2 normalized {
            // A zero vector gives NaN parts in this stub, unlike Unity, which returns a zero
            // vector.
            get { float length = MathF.Sqrt(x * x + y * y); return new Vector2(x / length, y / length); }
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public enum KeyCode { W, S, UpArrow, DownArrow, Escape }

    public static class Time
    {
        public static float timeScale = 1;
        //One fixed frame of 1/60 s, scaled, so a pause stops all movement
        public static float deltaTime => timeScale / 60;
    }

    public static class Input
    {
        //Set by the start: the keys held in this frame, and those that went down in it
        public static readonly HashSet<KeyCode> held = new(), pressed = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Application
    {
        //Read by the start, which then ends
        public static bool quitCalled;

        public static void Quit() => quitCalled = true;
    }

    public class Transform
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        //No parents here, so the position is the local one
        public Vector3 position { get => localPosition; set => localPosition = value; }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        private readonly List<Component> components = new();

        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        //Calls the method of that name, private ones too, on each component, as Unity calls Start or Update
        public void SendMessage(string methodName, object value = null) {
            foreach (var component in components) {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A name that no component has is skipped silently in this stub, unlike Unity,
                // which by default logs an error for a missing receiver.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //Loaded by the start after the frame
        public static int? sceneToLoad;

        public static void LoadScene(int sceneBuildIndex) => sceneToLoad = sceneBuildIndex;
    }
}
