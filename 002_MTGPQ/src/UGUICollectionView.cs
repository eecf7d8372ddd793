/*
 * Collection screen built on the inventory view. It adds deck and inventory tabs, clear and
 * auto-fill buttons, and a background color for each tab. Tab switches go out through the
 * dispatcher's show-deck event, and cancel and back go out as deck events. After a list load, each
 * collection card view gets the force-enable flag, a data refresh and its new-card tag.
 */
using Lorrorio.UI;
using Lorrorio.Tween;
using MTGPQ;
using MTGPQ.Analytics;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UGUICollectionView : UGUIInventoryView
{

	[SerializeField] private Toggle _deckTab;
	[SerializeField] private Toggle _inventoryTab;

	[SerializeField] private Button _clearDeckButton;
	[SerializeField] private Button _autoFillButton;

	[SerializeField] private bool _forceEnabled;

	[SerializeField] private Image _background;
	[SerializeField] private Color _deckBackgroundColor;
	[SerializeField] private Color _inventoryBackgroundColor;

	[ShowName]
	[SerializeField] private TweenGroup _deckTabFocusedTween;

	[ShowName]
	[SerializeField] private TweenGroup _deckTabUnfocusedTween;

	[SerializeField] private TweenData _whiteTweenData;
	[SerializeField] private TweenData _redTweenData;

	protected override IEnumerator LoadListContent()
	{
		// The flag is read here at load time, so ForceEnableCards only affects cards from the next
		// load on.
		yield return new WaitForSeconds(0.1f);
		foreach (var ChildItem in _currentInventoryListView.SelectionList.GetItems())
		{
			var cardView = ChildItem.gameObject.GetComponent<UGUICollectionCardView>();
			if (cardView != null)
			{
				if (_forceEnabled)
				{
					cardView.ForceEnable(true);
				}
				else
				{
					cardView.ForceEnable(false);
				}
				cardView.RefreshData();
				cardView.ShowNewCardTag();
			}
		}
	}

	public void UpdateDeckTabTweenData(bool deckValid)
	{
		if(deckValid)
		{
			// Only the first tween parameter is retargeted, on both tab tweens, to white data for
			// a valid deck and red data otherwise.
			_deckTabFocusedTween.tweenParameter[0].data = _whiteTweenData;
			_deckTabUnfocusedTween.tweenParameter[0].data = _whiteTweenData;
		}
		else
		{
			_deckTabFocusedTween.tweenParameter[0].data = _redTweenData;
			_deckTabUnfocusedTween.tweenParameter[0].data = _redTweenData;
		}
	}

	public void RefreshDeckCount(int i)
	{
		// With 0 cards only auto-fill is shown; with any other count, such as 12, only clear is
		// shown.
		_clearDeckButton.gameObject.SetActive(i != 0);
		_autoFillButton.gameObject.SetActive(i == 0);
	}

	public void ShowDeck(bool isShown)
	{
		_eventDispatcher.OnShowDeckEvent.Invoke(isShown);
		// The active tab is made non-interactable, so only the other tab can be picked.
		_deckTab.interactable = false;
		_inventoryTab.interactable = true;
		_background.color = _deckBackgroundColor;
	}

	public void ShowInventory(bool isShown)
	{
		// The flag is inverted, so showing the inventory reports the deck as hidden.
		_eventDispatcher.OnShowDeckEvent.Invoke(!isShown);
		_deckTab.interactable = true;
		_inventoryTab.interactable = false;
		_background.color = _inventoryBackgroundColor;
	}

	public void OnSaveDeck()
	{
		EffectController.ShowEffectHelpPopup(false);
	}

	public void OnCancelDeck()
	{
		EffectController.ShowEffectHelpPopup(false);
		_eventDispatcher.TriggerEvent(DeckEvents.CancelDeck);
	}

	public void OnBackFromDeck()
	{
		EffectController.ShowEffectHelpPopup(false);
		_eventDispatcher.TriggerEvent(DeckEvents.BackFromDeck);
	}

	public void OnClearDeck()
	{
		EffectController.ShowEffectHelpPopup(false);
		// Swaps the buttons directly, matching what RefreshDeckCount(0) would set.
		_clearDeckButton.gameObject.SetActive(false);
		_autoFillButton.gameObject.SetActive(true);
	}

	public void OnAutoFillDeck()
	{
		EffectController.ShowEffectHelpPopup(false);
		// Matches what RefreshDeckCount sets for a nonzero count.
		_clearDeckButton.gameObject.SetActive(true);
		_autoFillButton.gameObject.SetActive(false);
	}

	public void ForceEnableCards(bool enabled)
	{
		_forceEnabled = enabled;
	}
}
