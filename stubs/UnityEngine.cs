// A plain stand-in for the Unity engine: only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Component
    {
        private static readonly List<Component> created = new();
        private Transform own;

        public Transform transform => this as Transform ?? (own ??= new Transform());

        public T GetComponent<T>() where T : Component
        {
            return transform as T;
        }

        public static T Instantiate<T>(T original) where T : Component
        {
            T copy = (T)original.MemberwiseClone();
            copy.own = new Transform { position = original.transform.position };
            created.Add(copy);
            return copy;
        }

        /// <summary>
        /// Finds only objects made by Instantiate, in creation order; Unity finds every loaded
        /// active object.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            return created.OfType<T>().ToArray();
        }

        public void SendMessage(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Time
    {
        /// <summary>
        /// Settable here, unlike Unity's read-only Time.deltaTime.
        /// </summary>
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
