// Unity engine stand-in (not the engine): one point of a contact.
namespace UnityEngine
{
    /// <summary>
    /// Where two shapes touch.
    /// </summary>
    public struct ContactPoint
    {
        public Vector3 point { get; set; }
    }
}
