using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

// One booster to open: the product it comes from and its cards; a salvage booster also names its rarity and format
public class BoosterOpeningDefinition
{
	public BoosterOpeningDefinition(Product product, List<BoosterCard> cards)
	{
		Product = product;
		Cards = cards;
	}

	// A booster shown, not opened: no cards
	public BoosterOpeningDefinition(Product product) : this(product, new List<BoosterCard>())
	{
	}

	public Product Product { get; private set; }
	public List<BoosterCard> Cards { get; private set; }
	public Color BoosterColor { get; set; }

	// Set for a salvage booster only
	public Rarity? m_eRarity;
	public FormatType m_eFormatType;

	public bool IsSalvage()
	{
		return m_eRarity.HasValue;
	}

	public Rarity GetRarity()
	{
		return m_eRarity.Value;
	}

	public FormatType GetFormatType()
	{
		return m_eFormatType;
	}

	// The product's booster art on the images given; none where the product names none
	public ArtManager.Texture2DRequest RequestBackground(RawImage pImage)
	{
		return RequestArt(Product.BoosterBackground, pImage);
	}

	public ArtManager.Texture2DRequest RequestIconTop(RawImage pImage)
	{
		return RequestArt(Product.IconTop, pImage);
	}

	public ArtManager.Texture2DRequest RequestIconMiddle(RawImage pImage)
	{
		return RequestArt(Product.IconMiddle, pImage);
	}

	private static ArtManager.Texture2DRequest RequestArt(string sArt, RawImage pImage)
	{
		return string.IsNullOrEmpty(sArt) ? null : ArtManager.RequestRawImageSprite(sArt, pImage, Constants.kBoosterIngredientsSubPath + sArt);
	}
}
