/*
 * Component that drives a UIState as the reserved loading screen, with Show and Hide handing it to
 * UIManager. Awake binds the required UIState to the reserved loading-screen reference, makes it
 * hide immediately at start, and has it disabled while hidden. The inspector-assigned OnShow and
 * OnHide events are only stored here, and none of this code raises them.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    [RequireComponent(typeof(UIState))]
    public class LoadingScreen : MonoBehaviour, IReserved
    {
        [System.Serializable]
        public class LoadingScreenEvent : UnityEngine.Events.UnityEvent
        {
        }

        [SerializeField]
        private LoadingScreenEvent _onShow;
        [SerializeField]
        private LoadingScreenEvent _onHide;

        public LoadingScreenEvent OnShow
        {
            get
            {
                return _onShow;
            }
            set
            {
                _onShow = value;
            }
        }

        public LoadingScreenEvent OnHide
        {
            get
            {
                return _onHide;
            }
            set
            {
                _onHide = value;
            }
        }

        /// <summary>
        /// Assigned in Awake, so it is null before then.
        /// </summary>
        public UIState State { get; private set; }

        public void Show()
        {
            UIManager.ShowLoadingScreen(this);
        }

        public void Hide()
        {
            UIManager.HideLoadingScreen(this);
        }

        private void Awake()
        {
            State = GetComponent<UIState>();
            State.StateReference = UIManager.GetReservedState(UIReservedState.LoadingScreen);
            State.OnStart = UIState.ActionOnStart.HideImmediate;
            State.DisabledWhenHidden = true;
        }
    }
}
