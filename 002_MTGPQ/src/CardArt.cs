/*
 * Card-art data model that adds a serialized background texture, read and written directly.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;

public class CardArt : DataModelBase<CardArtData>
{
	[SerializeField]
	private Texture2D _backgroundTexture;
	
	public Texture2D BackgroundTexture
	{
		get { return _backgroundTexture; }
		set { _backgroundTexture = value; }
	}
}
