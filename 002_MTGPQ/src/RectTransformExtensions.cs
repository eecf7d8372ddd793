using UnityEngine;

public static class RectTransformExtensions
{
	public static RectTransform AsRectTransform(this Transform pTransform)
	{
		return pTransform as RectTransform;
	}

	public static Vector2 GetSize(this RectTransform pTransform)
	{
		return pTransform.rect.size;
	}

	public static void SetSize(this RectTransform pTransform, Vector2 vSize)
	{
		pTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, vSize.x);
		pTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, vSize.y);
	}

	public static float GetWidth(this RectTransform pTransform)
	{
		return pTransform.rect.width;
	}

	public static float GetHeight(this RectTransform pTransform)
	{
		return pTransform.rect.height;
	}

	public static void SetWidth(this RectTransform pTransform, float fWidth)
	{
		pTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fWidth);
	}

	public static void SetHeight(this RectTransform pTransform, float fHeight)
	{
		pTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, fHeight);
	}
}
