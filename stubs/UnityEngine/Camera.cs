// Unity engine stand-in (not the engine): a camera; nothing is drawn.
namespace UnityEngine
{
    /// <summary>
    /// A camera; the first one in the scene is the main one.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => EngineLoop.s_objects.ConvertAll(o => o.GetComponent<Camera>()).Find(c => c != null);
    }
}
