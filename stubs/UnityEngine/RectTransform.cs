// Unity engine stand-in (not the engine): the transform of a UI element.
namespace UnityEngine
{
    /// <summary>
    /// The transform of a UI element; nothing is laid out.
    /// </summary>
    public class RectTransform : Transform
    {
    }
}
