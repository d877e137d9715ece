/*
 * Keeps one persistent controller for the game clock, covering pause, resume and rescaled physics
 * steps. Every change raises the shared time-scale event.
 */
using UnityEngine;
using DG.Tweening;
using Lorrorio.Core;

public class TimeManager : IndestructibleSingletonBehaviour<TimeManager>
{
    float _fixedDeltaTime;
    float _timeScale;
    public bool IsPaused { get { return Time.timeScale == 0f; } }

    /// <summary>
    /// Records the startup values so that later scaling is relative to the original physics step
    /// and does not compound.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        _fixedDeltaTime = Time.fixedDeltaTime;
        _timeScale = Time.timeScale;
    }

    public void SetTimeScale(float scale)
    {
        Time.timeScale = scale;
        // Scales the physics step with time. For example, a base step of 0.02 at scale 0.5 becomes
        // 0.01.
        Time.fixedDeltaTime = _fixedDeltaTime * scale;
        _timeScale = scale;
        SystemEvents.TriggerOnTimeScale();
    }

    public void Pause()
    {
        if (!IsPaused)
        {
            // Pause leaves _timeScale untouched, so UnPause returns to the last value set by
            // SetTimeScale.
            Time.timeScale = 0f;
            SystemEvents.TriggerOnTimeScale();
        }
    }

    public void UnPause()
    {
        if (IsPaused)
        {
            Time.timeScale = _timeScale;
            SystemEvents.TriggerOnTimeScale();
        }
    }
}
