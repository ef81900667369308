// Unity engine stand-in (not the engine): how a force is applied.
namespace UnityEngine
{
    /// <summary>
    /// Force: a push over one physics step, scaled by mass.
    /// </summary>
    public enum ForceMode
    {
        Force
    }
}
