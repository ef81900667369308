// Small working replacement for DOTween (DG.Tweening), written from the game's calls.
namespace DG.Tweening
{
    /// <summary>
    /// What a tween does at the end of a loop: start over, or go back.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
