// A plain stand-in for the Unity engine, which no registry serves: the members the project calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() { return $"({x}, {y}, {z})"; }
    }

    public enum KeyCode { None, Keypad4, Keypad6 }

    public static class Input
    {
        // Set by the start and the tests.
        public static KeyCode key_held;

        /// <summary>
        /// A key counts as pressed on every call while it equals key_held, unlike Unity, where
        /// GetKeyDown is true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == key_held; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Random
    {
        public static float Range(float min, float max) { return min + System.Random.Shared.NextSingle() * (max - min); }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public Vector3 position, velocity;
    }

    public class GameObject
    {
        public Transform transform = new Transform();
        List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string method_name)
        {
            foreach (var component in components)
            {
                component.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }
}
