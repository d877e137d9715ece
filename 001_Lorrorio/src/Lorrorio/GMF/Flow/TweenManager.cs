using DG.Tweening;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Timed calls through DOTween.
    /// </summary>
    public static class TweenManager
    {
        /// <summary>
        /// Calls back after delay seconds.
        /// </summary>
        public static Tween DelayedAction(float delay, TweenCallback callback)
        {
            return DOVirtual.DelayedCall(delay, callback);
        }
    }
}
