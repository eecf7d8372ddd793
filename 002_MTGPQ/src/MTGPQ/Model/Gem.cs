using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Gem
	{
		private static readonly GemType[] s_vColorGemTypes = { GemType.White, GemType.Blue, GemType.Black, GemType.Red, GemType.Green };

		public Gem(GemType eType)
		{
			Type = eType;
		}

		public GemType Type { get; set; }

		public ActivatedAbility ActivatedAbility { get; set; }

		public Support Support { get; set; }

		public bool Energized { get; set; }

		public bool IsGraveyardGem { get; set; }

		public string GraveyardOwnerId { get; set; }

		public object CardHelpView { get; set; }

		public bool IsBasic
		{
			get { return ActivatedAbility == null && Support == null && !Energized && !IsGraveyardGem; }
		}

		public bool IsMatchable
		{
			get { return Type != GemType.None && Type != GemType.Void; }
		}

		public Gem Clone()
		{
			Gem pGem = new Gem(Type);
			pGem.ActivatedAbility = ActivatedAbility;
			pGem.Support = Support;
			pGem.Energized = Energized;
			pGem.IsGraveyardGem = IsGraveyardGem;
			pGem.GraveyardOwnerId = GraveyardOwnerId;
			return pGem;
		}

		public static ManaColor GemTypeToManaColor(GemType eType)
		{
			switch (eType)
			{
			case GemType.Colorless:
				return ManaColor.Colorless;
			case GemType.White:
				return ManaColor.White;
			case GemType.Blue:
				return ManaColor.Blue;
			case GemType.Black:
				return ManaColor.Black;
			case GemType.Red:
				return ManaColor.Red;
			case GemType.Green:
				return ManaColor.Green;
			case GemType.Planeswalker:
				return ManaColor.Multicolor;
			case GemType.Void:
				return ManaColor.Void;
			}
			return ManaColor.None;
		}

		public static GemType ManaColorToGemType(ManaColor eColor)
		{
			switch (eColor)
			{
			case ManaColor.Colorless:
				return GemType.Colorless;
			case ManaColor.White:
				return GemType.White;
			case ManaColor.Blue:
				return GemType.Blue;
			case ManaColor.Black:
				return GemType.Black;
			case ManaColor.Red:
				return GemType.Red;
			case ManaColor.Green:
				return GemType.Green;
			case ManaColor.Multicolor:
				return GemType.Planeswalker;
			case ManaColor.Void:
				return GemType.Void;
			}
			return GemType.None;
		}

		// A guild or shard colour (e.g. Azorius = White | Blue) gives each of its gem colours; Multicolor gives the planeswalker gem
		public static List<GemType> ManaColorToGemTypesList(List<ManaColor> lColors, bool bIncludePlaneswalker = true)
		{
			List<GemType> lGemTypes = new List<GemType>();
			if (lColors == null)
			{
				return lGemTypes;
			}
			for (int i = 0; i < lColors.Count; i++)
			{
				ManaColor eColor = lColors[i];
				GemType eSingle = ManaColorToGemType(eColor);
				if (eSingle != GemType.None)
				{
					if ((eSingle != GemType.Planeswalker || bIncludePlaneswalker) && !lGemTypes.Contains(eSingle))
					{
						lGemTypes.Add(eSingle);
					}
					continue;
				}
				for (int j = 0; j < s_vColorGemTypes.Length; j++)
				{
					ManaColor eFlag = GemTypeToManaColor(s_vColorGemTypes[j]);
					if (((int)eColor & (int)eFlag) != 0 && !lGemTypes.Contains(s_vColorGemTypes[j]))
					{
						lGemTypes.Add(s_vColorGemTypes[j]);
					}
				}
			}
			return lGemTypes;
		}
	}
}
