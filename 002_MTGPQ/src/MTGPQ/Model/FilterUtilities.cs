using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public static class FilterUtilities
	{
		public static readonly List<CardType> CreatureCategoryTypes = new List<CardType> { CardType.Creature };
		public static readonly List<CardType> SpellCategoryTypes = new List<CardType> { CardType.Spell, CardType.Instant, CardType.Sorcery };
		public static readonly List<CardType> SupportCategoryTypes = new List<CardType> { CardType.Support, CardType.Artifact, CardType.Enchantment };

		public static List<CardType> GetCategoryFromType(CardType eType)
		{
			if (CreatureCategoryTypes.Contains(eType))
			{
				return new List<CardType>(CreatureCategoryTypes);
			}
			if (SpellCategoryTypes.Contains(eType))
			{
				return new List<CardType>(SpellCategoryTypes);
			}
			if (SupportCategoryTypes.Contains(eType))
			{
				return new List<CardType>(SupportCategoryTypes);
			}
			if (eType == CardType.Card)
			{
				List<CardType> lAll = new List<CardType>(CreatureCategoryTypes);
				lAll.AddRange(SpellCategoryTypes);
				lAll.AddRange(SupportCategoryTypes);
				return lAll;
			}
			return new List<CardType> { eType };
		}
	

		// The cards a salvage booster can give: those of the format's series, of the rarity and of the colour
		// (None: any; Colorless: no colour; Multicolor: several colours), and among them those the player doesn't own
		public static void FilterCardsForSalvageBooster(ref List<CollectionCard> lBooster, ref List<CollectionCard> lUnownedBooster, Collection pCollection, List<SeriesType> lSeries, Rarity eRarity, ManaColor eColor)
		{
			lBooster = lBooster.FindAll(c => lSeries.Contains(c.Data.Series) && c.Data.Rarity == eRarity && HasColor(c, eColor));
			lUnownedBooster = lBooster.FindAll(c => !pCollection.GetCardByStaticId(c.StaticId).Owned);
		}

		private static bool HasColor(CollectionCard pCard, ManaColor eColor)
		{
			int iColors = 0;
			foreach (ManaColor eBasic in Mana.BasicColors)
			{
				if (Mana.GetManaAmount(pCard.ManaData, eBasic) > 0)
				{
					iColors++;
				}
			}
			switch (eColor)
			{
				case ManaColor.None:
					return true;
				case ManaColor.Colorless:
					return iColors == 0;
				case ManaColor.Multicolor:
					return iColors > 1;
				default:
					return Mana.GetManaAmount(pCard.ManaData, eColor) > 0;
			}
		}

		// The cards the filter keeps (see CollectionCardFilter), the others removed from the list
		public static void ApplyFilterOnCollectionCards(List<CollectionCard> lCards, CollectionCardFilter pFilter)
		{
			lCards.RemoveAll(c => !IsKept(c, pFilter));
		}

		private static bool IsKept(CollectionCard pCard, CollectionCardFilter pFilter)
		{
			if (pFilter.CardTypes.Count > 0 && !pCard.Data.Types.Exists(pFilter.CardTypes.Contains))
			{
				return false;
			}
			if (!string.IsNullOrEmpty(pFilter.Search) && !DescriptionGenerator.GetTitleLocalized(pCard.Data).ToLower().Contains(pFilter.Search.ToLower()))
			{
				return false;
			}
			if (pFilter.Colors == null || (pFilter.Colors.Colorless == 0 && System.Array.TrueForAll(Mana.BasicColors, eColor => Mana.GetManaAmount(pFilter.Colors, eColor) == 0)))
			{
				return true;
			}
			if (HasColor(pCard, ManaColor.Colorless))
			{
				return pFilter.Colors.Colorless > 0;
			}
			return System.Array.TrueForAll(Mana.BasicColors, eColor => Mana.GetManaAmount(pCard.ManaData, eColor) == 0 || Mana.GetManaAmount(pFilter.Colors, eColor) > 0);
		}

		// The categories (creatures, spells, supports) of the types
		public static List<CardType> GetCategoryTypesFromTypes(List<CardType> lTypes)
		{
			List<CardType> lCategories = new List<CardType>();
			foreach (CardType eType in lTypes)
			{
				lCategories.AddRange(GetCategoryFromType(eType).FindAll(t => !lCategories.Contains(t)));
			}
			return lCategories;
		}
	}
}
