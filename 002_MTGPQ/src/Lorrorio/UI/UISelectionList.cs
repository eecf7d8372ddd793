using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.UI
{
	// A list of items shown for data: each item added is a copy of the sample item put under the list's root; the item pressed is the selected one.
	public class UISelectionList : MonoBehaviour
	{
		[Serializable]
		public class ItemSelectedEvent : UnityEvent<object> { }

		[Serializable]
		public class ItemDestroyedEvent : UnityEvent<UISelectionListItem> { }

		[SerializeField]
		protected Transform m_tSampleItem;

		[SerializeField]
		protected Transform m_tListRoot;

		[SerializeField]
		private UICarousel m_pCarousel;

		protected readonly Dictionary<object, Transform> m_dItems = new Dictionary<object, Transform>();

		private readonly List<object> m_lKeys = new List<object>();

		private object m_pSelectedData;

		public ItemSelectedEvent OnItemSelected = new ItemSelectedEvent();

		public ItemDestroyedEvent OnItemDestroyed = new ItemDestroyedEvent();

		public Transform ListRoot
		{
			get { return m_tListRoot != null ? m_tListRoot : transform; }
		}

		public UICarousel Carousel
		{
			get { return m_pCarousel; }
		}

		// A datum has one item: adding it again replaces its item
		public Transform AddItem(object pData)
		{
			RemoveItem(pData);
			Transform tItem = Instantiate(m_tSampleItem, ListRoot);
			tItem.gameObject.SetActive(true);
			m_dItems[pData] = tItem;
			m_lKeys.Add(pData);
			UISelectionListItem pItem = tItem.GetComponent<UISelectionListItem>();
			if (pItem != null)
			{
				pItem.data = pData;
				pItem.List = this;
			}
			return tItem;
		}

		// Shows the data, each item told its datum
		public void Show<T>(IEnumerable<T> vData)
		{
			Replace(vData);
			gameObject.SetActive(true);
		}

		public void Replace<T>(IEnumerable<T> vData)
		{
			Clear();
			foreach (T pData in vData)
			{
				Transform tItem = AddItem(pData);
				foreach (IUISelectionListShowDataCallbackReceiver<T> pReceiver in tItem.GetComponentsInChildren<IUISelectionListShowDataCallbackReceiver<T>>(true))
				{
					pReceiver.ShowData(pData);
				}
			}
		}

		// The list shows nothing
		public void Hide()
		{
			Clear();
		}

		public void Clear()
		{
			foreach (object pData in new List<object>(m_lKeys))
			{
				RemoveItem(pData);
			}
		}

		public void RemoveItem(object pData)
		{
			Transform tItem;
			if (!m_dItems.TryGetValue(pData, out tItem))
			{
				return;
			}
			m_dItems.Remove(pData);
			m_lKeys.Remove(pData);
			if (Equals(m_pSelectedData, pData))
			{
				m_pSelectedData = null;
			}
			OnItemDestroyed.Invoke(tItem.GetComponent<UISelectionListItem>());
			Destroy(tItem.gameObject);
		}

		public List<object> GetKeys()
		{
			return new List<object>(m_lKeys);
		}

		public List<UISelectionListItem> GetItems()
		{
			List<UISelectionListItem> lItems = new List<UISelectionListItem>();
			foreach (object pData in m_lKeys)
			{
				lItems.Add(m_dItems[pData].GetComponent<UISelectionListItem>());
			}
			return lItems;
		}

		public UISelectionListItem GetItem(object pData)
		{
			Transform tItem;
			return m_dItems.TryGetValue(pData, out tItem) ? tItem.GetComponent<UISelectionListItem>() : null;
		}

		public Transform GetSelectedItem()
		{
			return m_pSelectedData != null ? m_dItems[m_pSelectedData] : null;
		}

		public object GetSelectedData()
		{
			return m_pSelectedData;
		}

		public void SelectItem(UISelectionListItem pItem)
		{
			m_pSelectedData = pItem.data;
			OnItemSelected.Invoke(pItem.data);
		}
	}
}
