// Unity engine stand-in (not the engine): a component that can be switched off.
namespace UnityEngine
{
    /// <summary>
    /// A component that gets messages only while enabled.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
