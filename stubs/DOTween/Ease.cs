// Small working replacement for DOTween (DG.Tweening), written from the game's calls.
namespace DG.Tweening
{
    /// <summary>
    /// How a tween moves between its ends.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutBack
    }
}
