/*
 * Defines serializable settings for three phases of a UI state: in, loop and out. Each phase names
 * a target RectTransform and holds separate position, rotation, scale and alpha tween settings. A
 * snapshot type records and restores a transform's local values and a CanvasGroup alpha. The tween
 * setting classes all share TweenBase timing and easing and differ by generic value type and
 * marker interfaces. One-shot transitions carry a single value and a Space, loops carry From/To
 * values plus LoopData, and fades carry a float.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Lorrorio.GMF.Flow.Internal;

namespace Lorrorio.GMF.Flow
{
    [Serializable]
    public sealed class StateIn
    {
        public bool                 Enabled   = default;
        public RectTransform        Target    = default;
        public FromPosition         Position  = default;
        public FromRotation         Rotation  = default;
        public FromScale            Scale     = default;
        public FromAlpha            Alpha     = default;
        public float                MinimalTotalTime = default;
    }

    [Serializable]
    public sealed class StateLoop
    {
        public bool                 Enabled   = default;
        public RectTransform        Target    = default;
        public LoopPosition         Position  = default;
        public LoopRotation         Rotation  = default;
        public LoopScale            Scale     = default;
        public LoopAlpha            Alpha     = default;
    }

    [Serializable]
    public sealed class StateOut
    {
        public bool                 Enabled   = default;
        public RectTransform        Target    = default;
        public ToPosition           Position  = default;
        public ToRotation           Rotation  = default;
        public ToScale              Scale     = default;
        public ToAlpha              Alpha     = default;
        public float                MinimalTotalTime = default;
    }

    /// <summary>
    /// The defaults describe an untouched transform: zero position and rotation, unit scale and
    /// full alpha. A snapshot that was never filled in therefore restores those identity values.
    /// </summary>
    [Serializable]
    public sealed class TransformSnapshot
    {
        public Vector3 LocalPosition = Vector3.zero;
        public Vector3 LocalRotation = Vector3.zero;
        public Vector3 LocalScale = Vector3.one;
        public float Alpha = 1;

        /// <summary>
        /// Captures local-space values only, so restoring under a different parent gives a
        /// different world placement. Alpha keeps its previous value.
        /// </summary>
        public void SetFrom(Transform transform)
        {
            LocalPosition = transform.localPosition;
            // Rotation is stored as Euler angles, which Unity may report as equivalent but
            // different numbers, e.g. -90 read back as 270.
            LocalRotation = transform.localEulerAngles;
            LocalScale = transform.localScale;
        }

        /// <summary>
        /// The group's alpha is read directly, so the group must not be null.
        /// </summary>
        public void SetFrom(Transform transform, CanvasGroup group)
        {
            SetFrom(transform);
            Alpha = group.alpha;
        }

        /// <summary>
        /// The inverse of SetFrom: it writes back the stored local position, Euler rotation and
        /// scale and leaves alpha untouched.
        /// </summary>
        public void Sync(Transform transform)
        {
            transform.localPosition = LocalPosition;
            transform.localEulerAngles = LocalRotation;
            transform.localScale = LocalScale;
        }

        /// <summary>
        /// Pairing this overload with SetFrom(transform, group) round-trips all four values.
        /// </summary>
        public void Sync(Transform transform, CanvasGroup group)
        {
            Sync(transform);
            group.alpha = Alpha;
        }
    }
}

namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Base for one-shot fade settings: a single Value plus TweenBase timing and easing.
    /// </summary>
    public abstract class FadeTweenBase<T> : TweenBase, IEase, IFadeTag, ITransitionTag
    {
        /// <summary>
        /// For the float subclasses, Range(0, 1) limits the inspector slider to the valid alpha
        /// range.
        /// </summary>
        [SerializeField, Range(0, 1)]
        T _value = default;

        public T Value { get { return _value; } set { _value = value; } }
    }

    [Serializable]
    public sealed class FromAlpha : FadeTweenBase<float> { }

    [Serializable]
    public sealed class ToAlpha : FadeTweenBase<float> { }

    /// <summary>
    /// Fade loop settings, where From and To bound the alpha. The loop properties read and write
    /// the fields of the serialized LoopData instead of holding their own values.
    /// </summary>
    public abstract class FadeLoopTweenBase<T> : TweenBase, ILoop, IEase, ILoopTag, IFadeTag
    {
        [SerializeField]
        LoopData _loop = default;
        [SerializeField]
        T _from = default;
        [SerializeField]
        T _to = default;

        public T From { get { return _from; } set { _from = value; } }
        public T To { get { return _to; } set { _to = value; } }
        public LoopType Loop { get { return _loop.Loop; } set { _loop.Loop = value; } }
        public bool Infinite { get { return _loop.Infinite; } set { _loop.Infinite = value; } }
        public int LoopIterations { get { return _loop.LoopIterations; } set { _loop.LoopIterations = value; } }
    }

    [Serializable]
    public sealed class LoopAlpha : FadeLoopTweenBase<float> { }
}

namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Base for one-shot transform settings. The Value type selects position, scale or rotation
    /// data, and Space defaults to Local.
    /// </summary>
    public abstract class TransitionBase<T> : TweenBase, IEase, ISpace, ITransitionTag
    {
        [SerializeField]
        T _value = default;
        [SerializeField]
        Space _space = Space.Local;

        public T Value { get { return _value; } set { _value = value; } }
        public Space Space { get { return _space; } set { _space = value; } }
    }

    [Serializable]
    public sealed class FromPosition : TransitionBase<PositionData> { }

    [Serializable]
    public sealed class ToPosition : TransitionBase<PositionData> { }

    [Serializable]
    public sealed class FromScale : TransitionBase<ScaleData> { }

    [Serializable]
    public sealed class ToScale : TransitionBase<ScaleData> { }

    [Serializable]
    public sealed class FromRotation : TransitionBase<RotationData> { }

    [Serializable]
    public sealed class ToRotation : TransitionBase<RotationData> { }
}

namespace Lorrorio.GMF.Flow.Internal
{
    /// <summary>
    /// Transform loop settings. Unlike TransitionBase, Space defaults to Additive, and From/To are
    /// plain Vector3 values shared by position, rotation and scale loops.
    /// </summary>
    public abstract class LoopTweenBase<T> : TweenBase, ILoop, IEase, ISpace, ILoopTag
    {
        [SerializeField]
        private LoopData _loop = default;
        [SerializeField]
        private T _from = default;
        [SerializeField]
        private T _to = default;
        [SerializeField]
        private Space _space = Lorrorio.GMF.Flow.Space.Additive;

        public T From { get { return _from; } set { _from = value; } }
        public T To { get { return _to; } set { _to = value; } }
        public Space Space { get { return _space; } set { _space = value; } }
        public LoopType Loop { get { return _loop.Loop; } set { _loop.Loop = value; } }
        public bool Infinite { get { return _loop.Infinite; } set { _loop.Infinite = value; } }
        public int LoopIterations { get { return _loop.LoopIterations; } set { _loop.LoopIterations = value; } }
    }

    [Serializable]
    public sealed class LoopPosition : LoopTweenBase<Vector3> { }

    [Serializable]
    public sealed class LoopRotation : LoopTweenBase<Vector3> { }

    [Serializable]
    public sealed class LoopScale : LoopTweenBase<Vector3> { }
}
