// Stands in for DOTween: delayed calls with loops and ids, advanced by the host's frame loop.
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum Ease { Unset, Linear }

    public class Tween
    {
        internal float Delay;
        internal bool IgnoreTimeScale;
        internal TweenCallback Callback;
        internal int LoopsLeft = 1;
        internal float Elapsed;
        internal object Id;

        // -1 repeats forever; a count of n fires n times, one delay apart.
        public Tween SetLoops(int loops, LoopType loopType)
        {
            LoopsLeft = loops < 0 ? -1 : System.Math.Max(loops, 1);
            return this;
        }

        public Tween SetRecyclable(bool recyclable) { return this; }

        public Tween SetId(object id)
        {
            Id = id;
            return this;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var tween = new Tween { Delay = delay, Callback = callback, IgnoreTimeScale = ignoreTimeScale };
            TweenRunner.Add(tween);
            return tween;
        }
    }

    public static class DOTween
    {
        public static int Kill(object targetOrId) { return TweenRunner.Kill(targetOrId); }
    }
}

namespace DG.Tweening.Core
{
    public static class TweenRunner
    {
        private static readonly List<Tween> Tweens = new List<Tween>();

        internal static void Add(Tween tween) { Tweens.Add(tween); }

        internal static int Kill(object id) { return Tweens.RemoveAll(t => Equals(t.Id, id)); }

        public static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in Tweens.ToList())
            {
                tween.Elapsed += tween.IgnoreTimeScale ? unscaledDeltaTime : deltaTime;
                while (tween.LoopsLeft != 0 && tween.Elapsed >= tween.Delay && Tweens.Contains(tween))
                {
                    tween.Elapsed -= tween.Delay;
                    if (tween.LoopsLeft > 0) tween.LoopsLeft--;
                    tween.Callback();
                    if (tween.Delay <= 0 && tween.LoopsLeft < 0) break;
                }
                if (tween.LoopsLeft == 0) Tweens.Remove(tween);
            }
        }

        public static void Clear() { Tweens.Clear(); }
    }
}
