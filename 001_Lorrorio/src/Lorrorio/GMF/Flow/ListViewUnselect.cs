/*
 * Invokes the assignable _OnClick event on a pointer click, then marks the event used so it stops
 * propagating.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Lorrorio.GMF.Flow
{
    public class ListViewUnselect : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent _OnClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_OnClick != null)
                _OnClick.Invoke();

            eventData.Use();
        }
    }
}
