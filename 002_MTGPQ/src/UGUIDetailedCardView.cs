// Plain stand-in of a view: a collection card shown large with its experience bar and mastery badge (BaseCardView's); no prefab, art or animation here.
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

public class UGUIDetailedCardView : BaseCardView
{
	protected CollectionCard m_pCollectionCard;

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
}
