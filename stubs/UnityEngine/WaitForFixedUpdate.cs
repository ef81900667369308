// Unity engine stand-in (not the engine): a coroutine's wait for the physics step.
namespace UnityEngine
{
    /// <summary>
    /// Resumes a coroutine after the next physics step.
    /// </summary>
    public class WaitForFixedUpdate
    {
    }
}
