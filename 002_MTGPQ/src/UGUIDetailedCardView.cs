// Plain stand-in of a view: a collection card shown large with its experience bar and mastery badge (BaseCardView's), its count, its new tag and whether it is owned; no prefab, art or animation here.
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UGUIDetailedCardView : BaseCardView
{
	private const string kSeenPrefsKey = "CardSeen.";

	[SerializeField] private bool _slimVersion;
	[SerializeField] private Mask _cardMask;
	[SerializeField] private TextMeshProUGUI _textCount;
	[SerializeField] private GameObject _newCardTag;
	[SerializeField] private GameObject _notOwned;
	[SerializeField] private TextMeshProUGUI _textInventory;
	[SerializeField] private TextMeshProUGUI _textFullscreenInventory;

	private bool _showCount;

	// The card's button that takes it out of the deck
	public UnityEvent OnRemoveCard = new UnityEvent();

	public CollectionCard CollectionCard { get; set; }

	public bool GetSlimVersion { get { return _slimVersion; } }

	public Mask CardMask { get { return _cardMask; } }

	public RawImage CardBackground { get { return imageBackground; } }

	// A collection card has no fight card, nor its art component
	public override CardArt CardArt
	{
		get
		{
			return null;
		}
	}

	public override CardData GetCardData()
	{
		return CollectionCard != null ? CollectionCard.Data : null;
	}

	// A vanguard is a fight card's evergreen: a collection card holds no effects
	public override bool IsVanguard()
	{
		return false;
	}

	public override Card GetCard()
	{
		return null;
	}

	public override CardArtData GetCardArtData()
	{
		return CollectionCard != null ? CollectionCard.CardArtData : null;
	}

	// Shows its collection card: texts, rarity, colours, mana, layout and count
	public void RefreshData()
	{
		CardData pCardData = CollectionCard.Data;
		SetTitle(DescriptionGenerator.GetTitleLocalized(pCardData));
		SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(pCardData));
		SetDescription(DescriptionGenerator.GetDescriptionLocalized(pCardData));
		SetRarity(pCardData.Series, pCardData.Rarity);
		SetColor(CollectionCard.ManaData);
		SetMana(CollectionCard.ManaData);
		SetLayout(CollectionCard.CardArtData.TextureSizeRefType, IsVanguard());

		if (_textCount != null)
		{
			_textCount.gameObject.SetActive(_showCount);
			_textCount.text = CollectionCard.Quantity.ToString();
		}
	}

	public void SetShowCount(bool bShown)
	{
		_showCount = bShown;
	}

	// The new tag shows on a card the player has not looked at on this device
	public void ShowNewCardTag()
	{
		if (_newCardTag != null)
		{
			_newCardTag.SetActive(PlayerPrefs.GetInt(kSeenPrefsKey + CollectionCard.StaticId, 0) == 0);
		}
	}

	public void SetSeen()
	{
		PlayerPrefs.SetInt(kSeenPrefsKey + CollectionCard.StaticId, 1);

		if (_newCardTag != null)
		{
			_newCardTag.SetActive(false);
		}
	}

	// The count and the new tag hidden
	public void HideInformation()
	{
		_showCount = false;

		if (_textCount != null)
		{
			_textCount.gameObject.SetActive(false);
		}

		if (_newCardTag != null)
		{
			_newCardTag.SetActive(false);
		}
	}

	public void ShowNotOwned()
	{
		if (_notOwned != null)
		{
			_notOwned.SetActive(true);
		}
	}

	// How many of the card the player owns, in the list and fullscreen
	public void ShowInventoryString(CardData pCardData)
	{
		if (_textInventory != null)
		{
			_textInventory.text = GetOwnedCount(pCardData).ToString();
		}
	}

	public void ShowFullscreenInventoryString(CardData pCardData)
	{
		if (_textFullscreenInventory != null)
		{
			_textFullscreenInventory.text = GetOwnedCount(pCardData).ToString();
		}
	}

	private static int GetOwnedCount(CardData pCardData)
	{
		CollectionCard pOwned = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(pCardData.Id);
		return pOwned != null ? pOwned.Quantity : 0;
	}

	public void ActivateFullscreen()
	{
		SetSizeType(SizeType.Preview);
		SetFullscreenArtViewDisabled(false);
	}

	// No font asset is swapped for the fullscreen size here
	public void UpdateFontAsset()
	{
	}
}
