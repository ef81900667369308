// Unity engine stand-in (not the engine): the base of scene objects and assets.
namespace UnityEngine
{
    /// <summary>
    /// A scene object or asset; once destroyed it compares equal to null, as in the engine.
    /// </summary>
    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            obj.m_destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.m_components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            EngineLoop.s_objects.Remove(gameObject);
            foreach (Component c in gameObject.m_components)
                c.m_destroyed = true;
            foreach (GameObject child in EngineLoop.s_objects.ToArray())
                if (ReferenceEquals(child.transform.parent, gameObject.transform))
                    Destroy(child);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
                return (a is null || a.m_destroyed) && (b is null || b.m_destroyed);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();
    }
}
