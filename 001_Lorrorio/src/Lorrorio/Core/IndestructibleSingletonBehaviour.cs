using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// Keeps one instance of T that survives scene loads: Instance finds or creates it, and a later
    /// duplicate destroys itself in Awake.
    /// </summary>
    public abstract class IndestructibleSingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        #region Fields

        private static T _instance;

        #endregion

        #region Public properties

        public static T Instance
        {
            get
            {
                // Awake of the new component sets _instance.
                if (_instance == null)
                    new GameObject(typeof(T).Name).AddComponent<T>();

                return _instance;
            }
        }

        #endregion

        #region Methods

        protected virtual void Awake()
        {
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = this as T;
            DontDestroyOnLoad(gameObject);
            OnSingletonAwake();
        }

        /// <summary>
        /// Runs once, from Awake of the kept instance.
        /// </summary>
        protected virtual void OnSingletonAwake()
        {
        }

        #endregion
    }
}
