/*
 * Shows a list of deck cards. Show fills the selection list with the given cards and enables
 * fullscreen on each card view, then refreshes every card view after a short delay on the shared
 * coroutine runner. Hide reverses this: it disables fullscreen, stops a pending refresh and
 * deactivates the object. When the list destroys an item, its card content and game object are
 * torn down too.
 */
using Lorrorio.Core;
using Lorrorio.UI;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UGUIBaseDeckListView : MonoBehaviour
{
	[SerializeField] protected UISelectionList _selectionList;

	private Coroutine _loadListRoutine;

	void Start()
	{
		// Hooked up in Start, so destroy notifications are handled only after Unity has run Start
		// for this object.
		_selectionList.OnItemDestroyed.AddListener(OnItemDestroyed);
	}

	public virtual void Show(List<CollectionCard> cards)
	{
		_selectionList.Hide();
		gameObject.SetActive(true);
		_selectionList.Replace(cards);
		_loadListRoutine = CoroutineHelper.Instance.StartCoroutine(LoadListContent());
		DisableFullscreen(false);
	}

	public virtual void Hide()
	{
		DisableFullscreen(true);
		if (_loadListRoutine != null)
		{
			CoroutineHelper.Instance.StopCoroutine(_loadListRoutine);
			_loadListRoutine = null;
		}
		_selectionList.Hide();
		gameObject.SetActive(false);
	}

	protected virtual IEnumerator LoadListContent()
	{
		// The refresh waits a tenth of a second after Replace rather than running in the same
		// frame.
		yield return new WaitForSeconds(0.1f);
		foreach (var ChildItem in _selectionList.GetItems())
		{
			var cardView = ChildItem.gameObject.GetComponent<UGUIBaseDeckCardView>();
			if (cardView != null)
			{
				cardView.RefreshData();
			} 
		}
	}

	public void DisableFullscreen(bool isDisabled)
	{
		// Does nothing if the list reports no item collection.
		if (_selectionList.GetItems() == null) return;
		foreach (var ChildItem in _selectionList.GetItems())
		{
			var cardView = ChildItem.gameObject.GetComponent<UGUIBaseDeckCardView>();
			if (cardView != null)
			{
				cardView.DisableFullScreen(isDisabled);
			}
		}
	}

	private void OnItemDestroyed(UISelectionListItem item)
	{
		if (item != null && item.gameObject != null)
		{
			var cardView = item.gameObject.GetComponent<UGUIBaseDeckCardView>();
			if (cardView != null)
			{
				cardView.DestroyContent();
				// The card's content is released before its whole game object is destroyed.
				GameObject.Destroy(cardView.gameObject);
			}
		}
	}
}
