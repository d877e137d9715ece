/*
 * Contract for a container that moves between indexed elements, with each move offered both
 * animated and immediate, by one step or by an offset.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

namespace Lorrorio.GMF.Flow
{
    public interface IContainer
    {
        Vector2 Direction { get; set; }

        UIContainerDisplayMode DisplayMode { get; set; }

        UIDragMode Drag { get; }

        void GoToElement(int index);
        void GoToElementImmediate(int index);
        void Previous();
        void PreviousImmediate();
        void Previous(int offset);
        void PreviousImmediate(int offset);
        void Next();
        void NextImmediate();
        void Next(int offset);
        void NextImmediate(int offset);

        void Invalidate(bool forceAssign);

		/// <summary>
		/// Receives clicks from ItemBase items together with the Unity pointer event data.
		/// </summary>
		void OnItemClicked(ItemBase item, PointerEventData eventData);
    }
}
