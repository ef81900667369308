// Unity engine stand-in (not the engine): the base of the game's scripts.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A script; its coroutines are run by the frame loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;

        public void StartCoroutine(IEnumerator routine) => EngineLoop.Resume(this, routine);

        public void StopCoroutine(IEnumerator routine) => EngineLoop.s_waiting.RemoveAll(w => w.routine == routine);
    }
}
