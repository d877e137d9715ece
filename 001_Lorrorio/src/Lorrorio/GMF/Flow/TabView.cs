using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// A view whose pages are the children of its content; each page takes the view's own size.
    /// </summary>
    public class TabView : MonoBehaviour
    {
        public enum LayoutDirection
        {
            HorizontalLayout,
            VerticalLayout
        }

        #region Fields

        [SerializeField]
        private RectTransform _content;

        [SerializeField]
        private LayoutDirection _contentDirection;

        #endregion

        #region Public properties

        public RectTransform Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public LayoutDirection ContentDirection
        {
            get { return _contentDirection; }
            set { _contentDirection = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sizes each page to the view's own size.
        /// </summary>
        public void UpdateLayout()
        {
            var size = ((RectTransform)transform).sizeDelta;
            for (int i = 0; i < _content.childCount; ++i)
            {
                ((RectTransform)_content.GetChild(i)).sizeDelta = size;
            }
        }

        /// <summary>
        /// Puts the content back at its origin.
        /// </summary>
        public void ResetPosition()
        {
            _content.anchoredPosition = Vector2.zero;
        }

        #endregion
    }
}
