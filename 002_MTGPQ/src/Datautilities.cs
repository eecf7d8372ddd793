/*
 * Static helpers that convert between Unity Rect values and the float-free RectData type, copy
 * RectData, and pick a reference texture size for a texture size type. Each method stands alone,
 * and none of them keeps state.
 */
using MTGPQ;
using MTGPQ.Data;
using UnityEngine;

public class DataUtilities
{	
	/**
	 * Transforms Data.RectData into Rect
	 */
	public static Rect CreateRectFromData(RectData data)
	{
		// A null input gives an empty Rect rather than an exception.
		if (data == null)
		{
			return new Rect();
		}
		
		return new Rect(data.X, data.Y, data.W, data.H);
	}
	
	/**
	 * Transforms Rect into Data.RectData
	 */
	public static RectData CreateDataRectFromRect(Rect rect)
	{
		// Each float is cast to int, which truncates toward zero, so an x of 2.7 becomes 2 and an
		// x of -1.5 becomes -1.
		return new RectData()
		{
			X = (int)rect.x,
			Y = (int)rect.y,
			W = (int)rect.width,
			H = (int)rect.height
		};
	}

	public static RectData CloneRectData(RectData pRectData)
	{
		// A null source gives a fresh RectData, so callers always get a non-null result.
		if (pRectData == null)
		{
			return new RectData();
		}
		else
		{
			return new RectData ()
			{
				X = pRectData.X,
				Y = pRectData.Y,
				W = pRectData.W,
				H = pRectData.H
			};
		}		
	}

	public static Vector2 GetTextureSize(TextureSizeType eSizeType)
	{
		Vector2 pSize;

		switch (eSizeType)
		{
			case TextureSizeType.Saga:
				pSize = Constants.kTextureSizeReferenceTall; break;
			case TextureSizeType.SplashScreen:
				pSize = Constants.kTextureDoubleSizeReference;
				break;
			case TextureSizeType.FullArt:
				pSize = Constants.kTextureFullArtSizeReference;
				break;
            // Any size type without its own case, including values added later, falls back to the
            // standard reference size.
            default:
				pSize = Constants.kTextureSizeReference;	break;

        }

		return pSize;
	}
}
