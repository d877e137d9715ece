using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.GMF.Flow
{
  public class DelayedAction : MonoBehaviour
  {
    [Serializable]
    public class DelayedEvent : UnityEvent { }

    [SerializeField]
    [Tooltip("The amount of time, in seconds, before invoking the event.")]
    float _delay;
    [SerializeField]
    DelayedEvent _action;

    /// <summary>
    /// The setter clamps negative values to 0, so the delay is never negative once set through the
    /// property.
    /// </summary>
    public float Delay { get { return _delay; } set { _delay = Mathf.Max(value, 0); } }
    public DelayedEvent Action { get { return _action; } set { _action = value; } }

    /// <summary>
    /// Invokes the delayed event after the specified waiting time, in seconds.
    /// </summary>
    /// <param name="delay">Specified waiting time, in seconds.</param>
    public void InvokeIn(float delay)
    {
      delay = Mathf.Max(delay, 0);
      // The event is bound when this runs. If _action is null, the method-group conversion throws
      // right away.
      TweenManager.DelayedAction(delay, _action.Invoke);
    }

    /// <summary>
    /// Invokes the delayed event after the waiting time specified by this delayed event.
    /// </summary>
    public void Invoke()
    {
      InvokeIn(_delay);
    }

    /// <summary>
    /// Routing the field through the property applies the same 0 lower limit to values edited in
    /// the Inspector.
    /// </summary>
    void OnValidate()
    {
      // Make sure the delay is at least 0 seconds
      Delay = _delay;
    }

    /// <summary>
    /// Immediately invokes the action this delayed event points to.
    /// </summary>
    public void InvokeImmediately()
    {
      _action.Invoke();
    }
  }
}
