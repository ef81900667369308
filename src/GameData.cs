/// <summary>
/// The player's sound settings; both are on at start.
/// </summary>
public static class GameData
{
    public static bool SfxEnabled = true;
    public static bool BgmEnabled = true;
}
