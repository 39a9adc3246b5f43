// Stand-in for the Unity engine: only the members the mod calls, over a plain static world
// whose frames Engine.Frame plays in place of the engine's own loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Removes the component at once and accepts only components, unlike Unity, which destroys at
    /// the end of the frame and also takes whole GameObjects.
    /// </summary>
    public class Object
    {
        public static void Destroy(Object obj)
        {
            Component component = (Component)obj;
            component.gameObject.Components.Remove(component);
        }

        /// <summary>
        /// Empty here; Unity keeps the object across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.Objects.SelectMany(o => o.Components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Starts as null on a new GameObject, unlike Unity, which names it "New Game Object".
        /// </summary>
        public string name { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;
    }

    public class ConfigurableJoint : Component
    {
        public Vector3 targetPosition;
    }

    public class GameObject : Object
    {
        internal List<Component> Components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            Components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.transform.name == name);
        }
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
    }

    public enum KeyCode
    {
        None,
        Space
    }

    public static class Time
    {
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode[] Held = new KeyCode[0];
        internal static KeyCode[] HeldBefore = new KeyCode[0];

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Held.Contains(key) && !HeldBefore.Contains(key);
        }
    }

    // No engine member: the world's objects and its frame loop, for the example and the tests.
    public static class Engine
    {
        internal static List<GameObject> Objects = new List<GameObject>();

        // Empties the world and sets the clock and keys back, for a fresh start.
        public static void Reset()
        {
            Objects.Clear();
            Time.realtimeSinceStartup = 0f;
            Input.Held = Input.HeldBefore = new KeyCode[0];
        }

        // Plays one frame of the given length with the given keys held.
        public static void Frame(float length, params KeyCode[] held)
        {
            Time.realtimeSinceStartup += length;
            Input.HeldBefore = Input.Held;
            Input.Held = held;
            MonoBehaviour[] alive = Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in alive)
            {
                if (behaviour.gameObject.Components.Contains(behaviour))
                {
                    if (!behaviour.Started)
                    {
                        behaviour.Started = true;
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, "Update");
                }
            }
        }

        internal static void Call(Component component, string method)
        {
            // Finds only public methods, so a private Awake, Start or Update is never called,
            // unlike Unity.
            component.GetType().GetMethod(method)?.Invoke(component, null);
        }
    }
}
