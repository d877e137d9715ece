/*
 * Handles list item clicks and exposes Unity objects as custom data.
 */
using UnityEngine.EventSystems;

namespace Lorrorio.GMF.Flow
{
	public interface IListViewController
	{
		void OnItemClicked(ListViewItemBase item, PointerEventData eventData);

		UnityEngine.Object[] CustomData { get; }
	}
}
