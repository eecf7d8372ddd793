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
	}
}
