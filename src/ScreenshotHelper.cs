using UnityEngine;

/// <summary>
/// Used in screenshot scenes to pause the game for good looking screenshots.
/// </summary>
public class ScreenshotHelper : MonoBehaviour
{
    /// <summary>
    /// A timeScale of 0 freezes physics and scaled time; unscaled UI keeps running.
    /// </summary>
    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
}
