using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Lorrorio.UI
{
	// A list view: one row made from the row prefab for each data item, the clicked row's item raised by OnClick.
	public abstract class ListViewController<T> : MonoBehaviour, IListViewController
	{
		[System.Serializable]
		public class ItemClickedEvent : UnityEvent<T, int> { }

		[SerializeField]
		private ListViewItemBase _itemPrefab;
		[SerializeField]
		private Transform _content;
		[SerializeField]
		private Object[] _customData;

		public ItemClickedEvent OnClick = new ItemClickedEvent();

		protected List<T> _data = new List<T>();
		private readonly List<ListViewItemBase> _items = new List<ListViewItemBase>();

		public Object[] CustomData { get { return _customData; } }

		public int SelectedIndex { get; private set; } = -1;

		public void SetData(List<T> data)
		{
			_data = data != null ? data : new List<T>();
			OnDataChanged(false);
			Refresh();
		}

		public void SetRangeData(IEnumerable<T> range)
		{
			SetData(range != null ? new List<T>(range) : null);
		}

		public void ClearSelection()
		{
			SelectedIndex = -1;
		}

		public void OnItemClicked(ListViewItemBase item, PointerEventData eventData)
		{
			int index = _items.IndexOf(item);
			if (index >= 0 && index < _data.Count)
			{
				SelectedIndex = index;
				OnClick.Invoke(_data[index], index);
			}
		}

		protected abstract void Assign(ListViewItemBase item, int index);

		protected virtual void OnDataChanged(bool dataWasAdded)
		{
		}

		private void Refresh()
		{
			SelectedIndex = -1;
			foreach (ListViewItemBase item in _items)
			{
				Destroy(item.gameObject);
			}
			_items.Clear();
			if (_itemPrefab == null)
			{
				return;
			}
			for (int i = 0; i < _data.Count; i++)
			{
				ListViewItemBase item = Instantiate(_itemPrefab, _content != null ? _content : transform);
				item.Controller = this;
				_items.Add(item);
				Assign(item, i);
			}
		}
	}
}
