/*
 * Abstract base for clickable, selectable list rows. A click goes first to the assigned
 * controller, then to the subclass hook, and is then marked used so it does not propagate further.
 * Controller must be assigned before any click arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lorrorio.GMF.Flow.RectTransformExtensions;

// Un seul script pour plusieurs listes d'items customisées.

namespace Lorrorio.GMF.Flow
{
    [DisallowMultipleComponent]
    public abstract class ListViewItemBase : Selectable, IPointerClickHandler
    {
        public Image _rowImage;

        private bool _isSelected;

        /// <summary>
        /// Read on each access from the row's RectTransform, so it follows layout changes.
        /// </summary>
        public float ItemHeight
        {
            get
            {
                return (transform as RectTransform).GetHeight();
            }
        }
        public int Index { get; set; }
        public IListViewController Controller { get; set; }

        public bool Selected
        {
            // Only stores the flag; nothing here changes the row's look.
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Controller.OnItemClicked(this, eventData);

            OnPointerClickCustom(eventData);

            eventData.Use();
        }

        /// <summary>
        /// Empty hook for subclasses; it runs after the controller is notified and before the event
        /// is consumed.
        /// </summary>
        protected virtual void OnPointerClickCustom(PointerEventData eventData)
        {
        }
    }
}
