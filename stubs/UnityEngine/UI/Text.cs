// Unity engine stand-in (not the engine): a UI label; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>
    /// A line of text on the screen.
    /// </summary>
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
