/*
 * Keeps vault items under one root. AddItem reparents an item without keeping its world position,
 * and Clear destroys every child under that root. Unity defers Destroy until the end of the frame.
 */
using UnityEngine;

using MTGPQ.Events;

namespace MTGPQ.View
{
	public class UGUIPlaneswalkerVaultListView : MonoBehaviour 
	{
		#region methods

		public void AddItem(GameObject item)
		{
			item.transform.SetParent(_listRoot, false);
		}

		public void Clear()
		{
			foreach (Transform child in _listRoot)
			{
				Destroy(child.gameObject);
			}
		}

		#endregion

		#region Properties

		[SerializeField]
		private RectTransform _listRoot;

		private UpgradeVaultEventDispatcher _eventDispatcher;
		public UpgradeVaultEventDispatcher EventDispatcher
		{
			set { _eventDispatcher = value; }
			get { return _eventDispatcher; }
		}

		#endregion
	}
}
