using System;
using DG.Tweening;

namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Plain data of the tween settings; TweenBase and the loop tweens write through these fields.
    /// </summary>
    [Serializable]
    public struct TimeData
    {
        public float Time;
        public float Delay;
    }

    [Serializable]
    public struct EaseData
    {
        public Ease EaseFunc;
        public float Overshoot;
        public float Amplitude;
        public float Period;
        public float NumberOfFlashes;
    }

    [Serializable]
    public struct LoopData
    {
        public LoopType Loop;
        public bool Infinite;
        public int LoopIterations;
    }

    [Serializable]
    public struct PositionData
    {
    }

    [Serializable]
    public struct ScaleData
    {
    }

    [Serializable]
    public struct RotationData
    {
    }
}
