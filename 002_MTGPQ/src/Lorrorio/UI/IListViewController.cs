/*
 * Contract for a list view controller that receives item clicks with their pointer event data and
 * exposes an array of custom Unity objects.
 */
using UnityEngine.EventSystems;

namespace Lorrorio.UI
{
	public interface IListViewController
	{
		void OnItemClicked (ListViewItemBase index, PointerEventData eventData);

		UnityEngine.Object[] CustomData { get; }
	}
}
