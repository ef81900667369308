// Unity engine stand-in (not the engine): a component that another needs beside it.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Adding the marked component adds this one first, if the object lacks it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type m_type;

        public RequireComponent(Type type)
        {
            m_type = type;
        }
    }
}
