using System.Linq;
using UnityEngine;
using Xunit;

// Engine objects, the game's instances and time are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh match scene, as the example loads it, after its first frame.
/// </summary>
public abstract class SceneTest
{
    protected readonly MatchScene Scene;
    protected Hero Hero1 => Scene.MyGameRoot.Hero1;
    protected Hero Hero2 => Scene.MyGameRoot.Hero2;

    protected SceneTest()
    {
        GameData.SfxEnabled = GameData.BgmEnabled = true;
        Time.timeScale = 1;
        Scene = new MatchScene();
        Run("wait 0");
    }

    /// <summary>
    /// Each line as the example runs it: the command, then one frame.
    /// </summary>
    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.True(Scene.Command(line), line);
            EngineLoop.Advance(EngineLoop.FrameTime);
        }
    }

    protected static bool Playing(Hero hero, string source) => hero.m_sfx.First(s => s.name == source).isPlaying;

    protected static float SpeedX(Component part) => part.GetComponent<Rigidbody>().velocity.x;
}
