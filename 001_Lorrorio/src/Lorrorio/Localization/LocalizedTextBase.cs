using UnityEngine;

namespace Lorrorio.Localization
{
    /// <summary>
    /// Shows the text of its key from the localization file. Subclasses say where the text goes.
    /// </summary>
    public abstract class LocalizedTextBase : MonoBehaviour
    {
        #region Fields

        [SerializeField]
        private string _textKey;

        #endregion

        #region Public properties

        public string TextKey
        {
            get { return _textKey; }
            set { _textKey = value; }
        }

        #endregion

        #region Methods

        protected abstract string Text { get; set; }

        /// <summary>
        /// With autoSetTextKey and no key, the current text becomes the key; then the key's text is shown.
        /// </summary>
        protected virtual void Init(bool autoSetTextKey)
        {
            if (autoSetTextKey && string.IsNullOrEmpty(_textKey))
                _textKey = Text;

            Text = LocalizationManager.GetText(_textKey);
        }

        /// <summary>
        /// Start runs after the scene load registered the UI connectors.
        /// </summary>
        private void Start()
        {
            Init(true);
        }

        #endregion
    }
}
