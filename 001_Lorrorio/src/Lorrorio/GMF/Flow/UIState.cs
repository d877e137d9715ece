/*
 * Component that switches one screen and notifies inspector-wired listeners around each change.
 * The UIStateReference field only labels which state this is; nothing in this class reads it.
 * Start can hide the screen at once, through the same Hide path that callers use.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Shown or hidden state of a screen. Show raises OnWillShow then OnShown, Hide raises OnWillHide
    /// then OnHidden; with DisabledWhenHidden the object is disabled while hidden.
    /// </summary>
    public class UIState : MonoBehaviour
    {
        public enum ActionOnStart
        {
            None,
            HideImmediate
        }

        #region Fields

        [SerializeField]
        private UIStateReference _stateReference;

        [SerializeField]
        private ActionOnStart _onStart;

        [SerializeField]
        private bool _disabledWhenHidden;

        [SerializeField]
        private UnityEvent _onWillShow;

        [SerializeField]
        private UnityEvent _onShown;

        [SerializeField]
        private UnityEvent _onWillHide;

        [SerializeField]
        private UnityEvent _onHidden;

        #endregion

        #region Public properties

        public UIStateReference StateReference
        {
            get { return _stateReference; }
            set { _stateReference = value; }
        }

        public ActionOnStart OnStart
        {
            get { return _onStart; }
            set { _onStart = value; }
        }

        public bool DisabledWhenHidden
        {
            get { return _disabledWhenHidden; }
            set { _disabledWhenHidden = value; }
        }

        public UnityEvent OnWillShow { get { return _onWillShow; } }
        public UnityEvent OnShown { get { return _onShown; } }
        public UnityEvent OnWillHide { get { return _onWillHide; } }
        public UnityEvent OnHidden { get { return _onHidden; } }

        #endregion

        #region Methods

        public void Show()
        {
            // Activation comes first, so objects under this one are live when the listeners run;
            // OnWillShow and OnShown then fire back to back in this same call.
            gameObject.SetActive(true);
            _onWillShow.Invoke();
            _onShown.Invoke();
        }

        public void Hide()
        {
            _onWillHide.Invoke();
            _onHidden.Invoke();

            // Deactivation comes last, so hide listeners still find the object active. Without
            // DisabledWhenHidden the object stays active after Hide.
            if (_disabledWhenHidden)
                gameObject.SetActive(false);
        }

        private void Start()
        {
            // Start runs once, before the component's first frame. HideImmediate therefore hides a
            // screen that begins visible, raises both hide events and, with DisabledWhenHidden,
            // deactivates it.
            if (_onStart == ActionOnStart.HideImmediate)
                Hide();
        }

        #endregion
    }
}
