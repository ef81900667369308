// Unity engine stand-in (not the engine): a reported contact.
namespace UnityEngine
{
    /// <summary>
    /// What was touched, and where.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject { get; set; }
        public ContactPoint[] contacts { get; set; }
    }
}
