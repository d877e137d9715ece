/*
 * Fires a serialized UnityEvent over and over at a fixed interval by using a DOTween delayed call.
 * The tween is tagged with the component's instance ID. StopLoop kills it by that ID, and
 * StartLoop kills any earlier loop before it creates a new one, so loops never stack. Start begins
 * the loop on its own when the auto-start flag is set.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.GMF.Flow
{
    public class CallbackLoop : MonoBehaviour
    {
        [Serializable]
        public class CallbackEvent : UnityEvent { }

        [SerializeField] private bool _autoStart;
        [SerializeField] private float _time;
        [SerializeField] private int _maxIteration;
        [SerializeField] private CallbackEvent _callback;

        public bool AutoStart { get { return _autoStart; } set { _autoStart = value; } }
        public float Time { get { return _time; } set { _time = value; } }
        public int MaxIterations { get { return _maxIteration; } set { _maxIteration = value; } }
        public CallbackEvent Callback { get { return _callback; } set { _callback = value; } }

        public void StartLoop()
        {
            StopLoop();
            // The true argument makes each wait ignore Time.timeScale. Each loop iteration waits
            // _time seconds and then invokes the callback, and _maxIteration is passed to SetLoops
            // as the iteration count.
            DOVirtual.DelayedCall(_time, () => { _callback.Invoke(); }, true)
                .SetLoops(_maxIteration, LoopType.Restart)
                .SetRecyclable(true)
                .SetId(GetInstanceID());
        }

        public void StopLoop()
        {
            DOTween.Kill(GetInstanceID());
        }

        public void Start()
        {
            if (_autoStart)
            {
                StartLoop();
            }
        }
    }
}
