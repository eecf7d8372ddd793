using System.Collections.Generic;
using UnityEngine;

// A list of items shown for data: each item added is a copy of the sample item put under the list's root.
public class UISelectionList : MonoBehaviour
{
	[SerializeField]
	protected Transform m_tSampleItem;

	[SerializeField]
	protected Transform m_tListRoot;

	protected readonly Dictionary<object, Transform> m_dItems = new Dictionary<object, Transform>();

	public Transform AddItem(object pData)
	{
		Transform tItem = Instantiate(m_tSampleItem, m_tListRoot != null ? m_tListRoot : transform);
		tItem.gameObject.SetActive(true);
		m_dItems[pData] = tItem;
		return tItem;
	}
}
