// Unity engine stand-in (not the engine): a sound player; nothing is heard.
namespace UnityEngine
{
    /// <summary>
    /// Plays its clip: playing from Play until the clip's length has passed, or until paused.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private float m_endTime = -1;

        public AudioClip clip { get; set; }
        public bool isPlaying => clip != null && Time.realtimeSinceStartup < m_endTime;

        public void Play() => m_endTime = Time.realtimeSinceStartup + (clip == null ? 0 : clip.length);

        public void Pause() => m_endTime = -1;
    }
}
