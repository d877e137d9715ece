/*
 * Holds the timing and easing settings shared by every tween setting class: an enabled flag plus
 * serialized TimeData and EaseData. The scalar properties read and write fields of those two
 * objects directly. Time, Delay and the individual ease parameters can therefore be changed one at
 * a time without replacing a whole data object.
 */
using DG.Tweening;
using UnityEngine;
using Lorrorio.GMF.Flow.Internal;

namespace Lorrorio.GMF.Flow
{
  namespace Internal
  {
    public abstract class TweenBase : ITween
    {
      /// <summary>
      /// Defaults to false, so a newly serialized tween setting starts disabled.
      /// </summary>
      [SerializeField]
      bool _enabled = default;
      [SerializeField]
      TimeData _timing = default;
      [SerializeField]
      EaseData _ease = default;

      public bool Enabled { get { return _enabled; } set { _enabled = value; } }
      public TimeData Timing { get { return _timing; } set { _timing = value; } }
      public float Time { get { return _timing.Time; } set { _timing.Time = value; } }
      public float Delay { get { return _timing.Delay; } set { _timing.Delay = value; } }
      public EaseData Ease { get { return _ease; } set { _ease = value; } }
      public Ease EaseFunc { get { return _ease.EaseFunc; } set { _ease.EaseFunc = value; } }
      public float Overshoot { get { return _ease.Overshoot; } set { _ease.Overshoot = value; } }
      public float Amplitude { get { return _ease.Amplitude; } set { _ease.Amplitude = value; } }
      public float Period { get { return _ease.Period; } set { _ease.Period = value; } }
      public float Power { get { return _ease.Period; } set { _ease.Period = value; } }
      public float NumberOfFlashes { get { return _ease.NumberOfFlashes; } set { _ease.NumberOfFlashes = value; } }
    }
  }
}
