// Unity engine stand-in (not the engine): a particle effect; nothing is drawn.
namespace UnityEngine
{
    /// <summary>
    /// An effect that plays where its transform is.
    /// </summary>
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }
}
