/*
 * A fullscreen card detail panel. Show activates its root, builds buttons from the card's state
 * and plays the enable tween. Hide and Dismiss tell child card views to close and then play the
 * disable tween. Add and Remove forward the card through the deck-building dispatcher before
 * closing.
 */
using System.Collections;
using Lorrorio.Localization;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.Tween;

public class UGUIFullscreenCardView : MenuViewSecondary
{
	[SerializeField] private DeckBuildingEventDispatcher _eventDispatcher;
	[ShowName][SerializeField] private TweenGroup _onDisable;
	[ShowName][SerializeField] private TweenGroup _onEnable;
	[SerializeField] private Transform _root;
	[SerializeField] private Transform _fullscreenNode;

	private bool _isDisabled;
	private CollectionCard _card;

	public Transform FullscreenNode
	{
		get { return _fullscreenNode; }
	}

	public Transform Root
	{
		get { return _root; }
	}

	public override void Show()
	{
		_root.gameObject.SetActive(true);
		base.Show();
	}

	public void Show(CollectionCard card, bool canBeAdded, bool cardInDeck, bool isInDeckEditor)
	{
		_root.gameObject.SetActive(true);
		base.Show();
		
		_card = card;
		// Unowned cards get only a close button. Owned cards get cancel, plus, in the deck editor,
		// Remove when the card is already in the deck or else Add when it can be added.
		if (!card.Owned)
		{
			CreateButton(Localization.GetString("General_Close"), true, Hide);
		}
		else
		{
			CreateButton(Localization.GetString("General_CancelButton"), true, Hide);
			if (isInDeckEditor)
			{
				if (cardInDeck)
				{
					CreateButton(Localization.GetString("General_Remove"), false, Remove);
				}
				else if (canBeAdded)
				{
					CreateButton(Localization.GetString("General_Add"), false, Add);
				}
			}
		}

		
		StartCoroutine(Enable());
	}

	public void HideRoot()
	{
		_root.gameObject.SetActive(false);
	}

	public override void Hide()
	{
		// The true argument includes inactive card views.
		var cardViews = GetComponentsInChildren<UGUIBaseDeckCardView>(true);
		foreach (var view in cardViews)
		{
			view.HideDetail();
		}

		StartCoroutine(Disable());
	}

	public void Dismiss()
	{
		var cardViews = GetComponentsInChildren<UGUIBaseDeckCardView>(true);
		foreach (var view in cardViews)
		{
			view.Dismiss();
		}
		StartCoroutine(Disable());

		// Hide starts a second Disable, but the first one has already set _isDisabled, so the
		// tween does not replay.
		Hide();
	}

	public void Add()
	{
		_eventDispatcher.OnAddCardToDeckEvent.Invoke(_card);
		Hide();
	}

	public void Remove()
	{
		_eventDispatcher.OnRemoveCardFromDeckEvent.Invoke(_card);
		Dismiss();
	}

	private IEnumerator Enable(UnityAction callback = null)
	{
		if (_onEnable.enabled)
		{
			// _isDisabled starts false, so the enable tween only plays once a Disable has run.
			// Each tween plays just on a state change, and the coroutine waits for it to finish
			// before the callback.
			if (_isDisabled)
			{
				if (_onEnable != null)
				{
					_onEnable.PlayGroup();
				}

				_isDisabled = false;
			}
			
			while (_onEnable.IsPlaying)
			{
				yield return null;
			}
		}
		
		if (callback != null)
		{
			callback();
		}
	}

	private IEnumerator Disable(UnityAction callback = null)
	{
		if (_onDisable.enabled)
		{
			if (_isDisabled == false)
			{
				if (_onDisable != null)
				{
					_onDisable.PlayGroup();
				}
				
				_isDisabled = true;
			}
			
			while (_onDisable.IsPlaying)
			{
				yield return null;
			}
		}

		if (callback != null)
		{
			callback();
		}
	}

}
