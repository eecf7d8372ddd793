// Plain stand-in of the game's icon factory: its icons and colors were assets of the scenes, not written here.
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

public class IconFactory : SingletonBehaviour<IconFactory>
{
	public Color GetBoosterColor(ProductVaultType vaultType)
	{
		return Color.white;
	}

	public Sprite GetCurrencyIcon(CurrencyType currencyType)
	{
		return null;
	}

	public Texture GetRawRewardIcon(RewardType rewardType, out Rect uvRect)
	{
		uvRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
		return null;
	}

	public Sprite CustomDeckIcon { get; }
	public Sprite ThemedDeckIcon { get; }
	public Sprite EventDeckIcon { get; }
	public Sprite GetDisplayListIcon { get; }
	public Sprite GetDisplayStandardIcon { get; }
	public Sprite CardFinderStory { get; }
	public Sprite CardFinderEvent { get; }
	public Sprite CardFinderPromo { get; }
	public Texture[] TopGuildIcons { get; }

	public Color GetRarityColor(Rarity rarity)
	{
		return Color.white;
	}

	public Color GetCurrencyColor(CurrencyType currencyType)
	{
		return Color.white;
	}

	public Sprite GetCardTypeIcon(List<CardType> types, Rarity rarity)
	{
		return null;
	}

	public Sprite GetNoTargetIcon(List<CardType> types)
	{
		return null;
	}

	public Sprite GetRewardIcon(RewardType rewardType)
	{
		return null;
	}

	public Sprite GetSpriteForSerie(SeriesType serie)
	{
		return null;
	}

	public Sprite GetMasterpieceIconForSerie(SeriesType serie)
	{
		return null;
	}

	public Texture GetLogoForSerie(SeriesType serie)
	{
		return null;
	}

	public void LoadMasterpieceBorderForSerie(SeriesType serie, RawImage border)
	{
	}
}
