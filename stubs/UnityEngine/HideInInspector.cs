// Unity engine stand-in (not the engine): an editor hint; there is no editor.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a field out of the editor.
    /// </summary>
    public class HideInInspector : Attribute
    {
    }
}
