using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Lorrorio.UI
{
	// A row of a list view: tells its controller when it is clicked.
	public abstract class ListViewItemBase : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		protected Image m_pRowImage;

		public IListViewController Controller { get; set; }

		protected virtual void Awake()
		{
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (Controller != null)
			{
				Controller.OnItemClicked(this, eventData);
			}
			OnPointerClickCustom(eventData);
		}

		protected virtual void OnPointerClickCustom(PointerEventData eventData)
		{
		}
	}
}
