using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

// One booster to open: the product it comes from and its cards; a salvage booster also names its rarity and format
public class BoosterOpeningDefinition
{
	public BoosterOpeningDefinition(Product product, List<BoosterCard> cards)
	{
		Product = product;
		Cards = cards;
	}

	public Product Product { get; private set; }
	public List<BoosterCard> Cards { get; private set; }
	public Color BoosterColor { get; set; }

	public Rarity m_eRarity;
	public FormatType m_eFormatType;
}
