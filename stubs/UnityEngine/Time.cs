// Unity engine stand-in (not the engine): the clocks the frame loop keeps.
namespace UnityEngine
{
    /// <summary>
    /// Scaled and real time; a timeScale of 0 freezes physics and scaled time.
    /// </summary>
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => EngineLoop.FrameTime;
        public static float realtimeSinceStartup { get; internal set; }
    }
}
