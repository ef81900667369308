// Unity engine stand-in (not the engine): a sound asset; nothing is heard.
namespace UnityEngine
{
    /// <summary>
    /// A named sound of some length.
    /// </summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }
}
