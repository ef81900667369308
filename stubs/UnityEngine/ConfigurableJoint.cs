// Unity engine stand-in (not the engine): a joint; only its target is kept, nothing pulls.
namespace UnityEngine
{
    /// <summary>
    /// A joint's target position; the stand-in's physics has no joints.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class ConfigurableJoint : Component
    {
        public Vector3 targetPosition { get; set; }
    }
}
