// Plain stand-in of the game's icon factory: its icons and colors were assets of the scenes, not written here.
using Lorrorio.Core;
using MTGPQ.Data;
using UnityEngine;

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
}
