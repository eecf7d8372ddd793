// Plain stand-in of a view: a collection card shown fullscreen in the card carousel (BaseCardView's texts, colours and layout); no prefab, art or animation here.
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;
using UnityEngine.UI;

public class FullscreenCardView : BaseCardView
{
	[SerializeField] private Text m_textCount;
	[SerializeField] private GameObject m_pProfileCustomizationDescription;

	private CollectionCard m_pCollectionCard;

	// The card's art
	public RawImage CardImage
	{
		get
		{
			return imageBackground;
		}
	}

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
		return m_pCollectionCard != null ? m_pCollectionCard.Data : null;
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
		return m_pCollectionCard != null ? m_pCollectionCard.CardArtData : null;
	}

	public void SetCardData(CollectionCard pCollectionCard, bool bShowMastery, bool bShowCount)
	{
		m_pCollectionCard = pCollectionCard;

		CardData pCardData = pCollectionCard.Data;
		SetTitle(DescriptionGenerator.GetTitleLocalized(pCardData));
		SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(pCardData));
		SetDescription(DescriptionGenerator.GetDescriptionLocalized(pCardData));
		SetRarity(pCardData.Series, pCardData.Rarity);
		SetColor(pCollectionCard.ManaData);
		SetMana(pCollectionCard.ManaData);
		SetLayout(pCollectionCard.CardArtData.TextureSizeRefType, IsVanguard());
		SetExpContentVisible(bShowMastery);

		if (m_textCount != null)
		{
			m_textCount.gameObject.SetActive(bShowCount);
			m_textCount.text = pCollectionCard.Quantity.ToString();
		}
	}

	// The description of an avatar's or title's card shows on the card in the centre only
	public void ShowProfileCustomizationDescription()
	{
		if (m_pProfileCustomizationDescription != null)
		{
			m_pProfileCustomizationDescription.SetActive(true);
		}
	}

	public void HideProfileCustomizationDescription()
	{
		if (m_pProfileCustomizationDescription != null)
		{
			m_pProfileCustomizationDescription.SetActive(false);
		}
	}
}
