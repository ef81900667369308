// Unity engine stand-in (not the engine): a scene object with its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds components; adding one honours [RequireComponent] and calls its Awake at once.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();

        public Transform transform { get; private set; }
        public int layer { get; set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            EngineLoop.s_objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_type) == null)
                    AddComponent(required.m_type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, keeping its parent.
                t.parent = transform?.parent;
                m_components.Remove(transform);
                transform = t;
            }
            m_components.Add(component);
            component.Call("Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public Component GetComponent(Type type) => m_components.Find(type.IsInstanceOfType);

        public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        /// <summary>
        /// Calls the named method on every enabled behaviour of this object, while it is active.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in m_components.ToArray())
                if (c is Behaviour b && b.enabled && !b.m_destroyed)
                    b.Call(methodName, value);
        }
    }
}
