// Stand-in for Unity's Component: its GameObject, its Transform, and SendMessage by method name.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        /// <summary>
        /// Calls the named method, public or private, on every component of this GameObject that
        /// has one, as Unity's SendMessage does.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                component.Call(methodName);
            }
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Sprite : Object
    {
    }
}
