// Stand-in for Unity's GameObject: active state, and components added to it (Awake runs on add).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds the component to this GameObject and to the scene's live objects, then runs its
        /// Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.objects.Add(component);
            component.Call("Awake");
            return component;
        }
    }
}
