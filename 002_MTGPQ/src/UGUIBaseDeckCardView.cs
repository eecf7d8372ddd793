// Plain stand-in of a view: a collection card's item in the deck and collection lists (found by the effect help popup in its parents), holding the card's detailed view; no prefab, art or tween is written: its button and tweens are what a prefab gives it, nothing is animated here.
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class UGUIBaseDeckCardView : MonoBehaviour, IUISelectionListShowDataCallbackReceiver<CollectionCard>
{
	[SerializeField]
	protected UGUIDetailedCardView _cardView;

	[SerializeField] private Button _fullscreenButton;
	[SerializeField] private TweenGroup _fullscreenTween;
	[SerializeField] private TweenGroup _childFullscreenInTween;
	[SerializeField] private TweenGroup _childFullscreenOutTween;

	private bool _isContentLoaded;
	private bool _isHidden;

	public UGUIDetailedCardView CardView
	{
		get
		{
			return _cardView;
		}
	}

	public CollectionCard CollectionCard { get; private set; }

	public Button FullscreenButton { get { return _fullscreenButton; } }
	public TweenGroup FullscreenTween { get { return _fullscreenTween; } }
	public TweenGroup ChildFullscreenInTween { get { return _childFullscreenInTween; } }
	public TweenGroup ChildFullscreenOutTween { get { return _childFullscreenOutTween; } }

	public bool IsContentLoaded { get { return _isContentLoaded; } }

	// Hidden while its detail is hidden or it is dismissed
	public bool GetHidden { get { return _isHidden; } }

	// The list gives the item its card
	public void ShowData(CollectionCard collectionCard)
	{
		CollectionCard = collectionCard;
		LoadContent();
	}

	protected virtual void LoadContent()
	{
		_cardView.CollectionCard = CollectionCard;
		_cardView.RefreshData();
		_isContentLoaded = true;
	}

	public void DestroyContent()
	{
		_isContentLoaded = false;
	}

	public void RefreshData()
	{
		_cardView.RefreshData();
	}

	// The card's button that shows it fullscreen
	public void DisableFullScreen(bool isDisabled)
	{
		if (_fullscreenButton != null)
		{
			_fullscreenButton.interactable = !isDisabled;
		}
	}

	public void EnableInputs(bool isEnabled)
	{
		UIHoldAndDrag holdAndDrag = GetComponent<UIHoldAndDrag>();
		if (holdAndDrag != null)
		{
			holdAndDrag.enabled = isEnabled;
		}
	}

	public UGUIBaseDeckCardView CloneView()
	{
		UGUIBaseDeckCardView clone = Instantiate(this);
		clone._cardView.CollectionCard = CollectionCard;
		clone._isContentLoaded = _isContentLoaded;
		return clone;
	}

	public UGUIBaseDeckCardView CloneView(CollectionCard collectionCard)
	{
		UGUIBaseDeckCardView clone = Instantiate(this);
		clone.ShowData(collectionCard);
		return clone;
	}

	// Nothing is resized over time here: the card takes its final size
	public IEnumerator AnimateSizeChange(Rect from, Rect to, float duration, Vector2 fromSize, Vector2 toSize, List<TweenGroup> tweens)
	{
		RectTransform rect = transform as RectTransform;
		if (rect != null)
		{
			rect.sizeDelta = toSize;
		}
		yield break;
	}

	public void HideDetail()
	{
		_isHidden = true;
	}

	public void Dismiss()
	{
		_isHidden = true;
		Destroy(gameObject);
	}

	public void SetShowCount(bool isShown)
	{
		_cardView.SetShowCount(isShown);
	}

	public void ShowNewCardTag()
	{
		_cardView.ShowNewCardTag();
	}

	public void HideInformation()
	{
		_cardView.HideInformation();
	}
}
