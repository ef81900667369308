// Unity engine stand-in (not the engine): a body moved by the stand-in's physics step.
namespace UnityEngine
{
    /// <summary>
    /// Velocity, spin and mass; forces change the velocity at once, and the physics step moves the
    /// body. No gravity, joints or collisions.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public Vector3 centerOfMass { get; set; }

        public void ResetCenterOfMass() => centerOfMass = Vector3.zero;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (Time.fixedDeltaTime / mass);

        public void AddRelativeTorque(Vector3 torque, ForceMode mode) => angularVelocity += transform.rotation * torque * (Time.fixedDeltaTime / mass);
    }
}
