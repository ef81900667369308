// Unity engine stand-in (not the engine): a shape that contacts are reported for.
namespace UnityEngine
{
    /// <summary>
    /// A shape; contacts are sent to it as the physics engine would send them.
    /// </summary>
    public class Collider : Component
    {
    }
}
